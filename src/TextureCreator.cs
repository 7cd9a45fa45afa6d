/*
 * Builds a 512x512 texture of random gray 8x8 blocks. Each of the 64x64 blocks gets one brightness
 * between 0.05 and 1, written into all 64 of its pixels, and Apply uploads the pixels.
 */
using UnityEngine;

public class TextureCreator : MonoBehaviour
{
    public Texture2D Create()
    {
        var width = 512;
        var height = 512;
        var pixelate = 8;

        // Example: 512/8 gives 64 blocks per side, and block (2,3) covers pixels x 16 to 23 and y
        // 24 to 31.
        var widthPixelNum = width/pixelate;
        var heightPixelNum = height/pixelate;


        //Texture2Dの作成
        Texture2D tex = new Texture2D(widthPixelNum*pixelate, heightPixelNum*pixelate, TextureFormat.ARGB32, false);

        for (int x = 0; x < widthPixelNum; x+=1)
        {
            for (int y = 0; y < heightPixelNum; y++)
            {
                var value = UnityEngine.Random.Range(0.05f, 1.0f);
                Color color = new Color(value, value, value);

                for (int h = 0; h < pixelate; h++)
                {
                    for (int t = 0; t < pixelate; t++)
                    {
                        tex.SetPixel(x*pixelate+h, y*pixelate+t, color);
                    }
                }
            }
        }

        //ピクセル情報をThexture2Dに反映させる。
        tex.Apply();

        return tex;
    }
}
