/*
 * Keeps named FlipAnimation clips on one object and plays one at a time. CreateClip adds a looping
 * FlipAnimation for each key and registers it. Play stops the current clip and starts the
 * requested one, but leaves a clip that is already running untouched.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SpriteAnimator : MonoBehaviour
{
    FlipAnimation _currentFlipAnimation;
    Dictionary<string,FlipAnimation> _flipAnimationDict = new Dictionary<string, FlipAnimation>();
    public bool IsPlaying 
    { 
        get 
        {
            if(_currentFlipAnimation == null)
            {
                return false;
            }
            return _currentFlipAnimation.IsPlaying; 
        } 
    }

    public void Clean()
    {
        // Only the lookup is emptied; the added FlipAnimation components stay on the object.
        _flipAnimationDict.Clear();
    }

    public void CreateClip(string key,string spritNameFormat, int spriteNoMin, int spriteNoMax, bool isFlipX = false, bool isFlipY = false, float frameInterval = 0.1666f)
    {
        if (_flipAnimationDict.ContainsKey(key))
        {
            // This only logs, and the new clip then replaces the entry for the key.
            Debug.LogError(key + "が重複しています！");
        }

        var flipAnimation = gameObject.AddComponent<FlipAnimation>();
        flipAnimation.Init(key, spritNameFormat, spriteNoMin, spriteNoMax, isFlipX, isFlipY, frameInterval);
        _flipAnimationDict[key] = flipAnimation;
    }

    public void Play(string key)
    {
        if (!_flipAnimationDict.ContainsKey(key))
        {
            Debug.LogError(gameObject.name + "に" + key + "というkeyのアニメーションはありません");
        }

        if (IsPlaying)
        {
            if(_currentFlipAnimation.Key == key)
            {
                return;
            }
        }

        if (_currentFlipAnimation != null)
        {
            _currentFlipAnimation.Stop();
        }

        // An unknown key still reaches this lookup after the log, and the lookup throws.
        _currentFlipAnimation = _flipAnimationDict[key];
        _currentFlipAnimation.Play();
    }

    public void Stop()
    {
        // Stop needs a prior Play; with no current clip it throws.
        _currentFlipAnimation.Stop();
    }
}
