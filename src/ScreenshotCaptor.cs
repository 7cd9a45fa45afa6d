/*
 * Coroutine that requests a screenshot under persistent data and waits up to two seconds of frame
 * time for the file before calling the callback.
 */
using System;
using System.Collections;
using System.IO;
using UnityEngine;

public static class ScreenshotCaptor
{
    public static IEnumerator Capture(string imageName = "image.png", Action callback = null)
    {
        string imagePath = Path.Combine(Application.persistentDataPath, imageName);

        // The old file is deleted first so File.Exists only sees the new capture. The callback
        // still runs after a timeout.
        File.Delete(imagePath);
        Application.CaptureScreenshot(imageName);

        float latency = 0f;
        float latencyLimit = 2f;

        while (latency < latencyLimit)
        {
            if (File.Exists(imagePath))
                break;

            latency += Time.deltaTime;
            yield return null;
        }

        if (latency >= latencyLimit)
        {
            Debug.LogWarning("待機時間が上限に達しました！正常にスクリーンショットが保存できていません！");
        }

        if (callback != null)
            callback();
    }
}
