/*
 * Builds a sprite at startup from the raw bytes of a TextAsset and assigns it to the Image on the
 * same object. It first tries a float RGBA texture; if that throws, it retries with an 8-bit BGRA
 * sRGB texture. A failure in either attempt is logged as a warning, and if both fail the Image
 * keeps whatever sprite it already had.
 */
using System;
using Outfit7.Sdk.NativeInterface;
using UnityEngine;
using UnityEngine.Experimental.Rendering;
using UnityEngine.UI;

public class ImageLoader : MonoBehaviour
{
    public TextAsset imageAsset;
    public int imageWidth;
    public int imageHeight;

    public ImageLoader()
    {
    }

    // Start is called before the first frame update
    public void Start()
    {
        var sucess = false;
        try
        {
            var texture2D = new Texture2D(imageWidth, imageHeight, TextureFormat.RGBAFloat, false);
            // LoadImage resizes the texture to the decoded image, so imageWidth and imageHeight
            // only set the first allocation, and the Rect below reads the real size.
            texture2D.LoadImage(imageAsset.bytes);
            texture2D.filterMode = FilterMode.Point;
            // The pivot is at the bottom-left corner, with 100 pixels per world unit.
            var sprite = Sprite.Create(texture2D, new Rect(0, 0, texture2D.width, texture2D.height), new Vector2(0, 0), 100);
            GetComponent<Image>().sprite = sprite;
            sucess = true;
        }
        catch (Exception ex)
        {
            O7Logger.Log("ImageLoader - Regular failed - Image loading: " + GetComponent<Image>().name + " - ERROR:" + ex.Message, O7LogType.Warn);
        }

        // sucess is still false only when the first block threw before reaching its last line.
        if (!sucess)
        {
            try
            {
                Texture2D texture2D = new Texture2D(imageWidth, imageHeight, GraphicsFormat.B8G8R8A8_SRGB, TextureCreationFlags.None);
                texture2D.LoadImage(imageAsset.bytes);
                texture2D.filterMode = FilterMode.Point;

                Sprite sprite = Sprite.Create(texture2D, new Rect(0, 0, texture2D.width, texture2D.height), new Vector2(0, 0), 100);
                GetComponent<Image>().sprite = sprite;
                sucess = true;
            }
            catch(Exception ex)
            {
                O7Logger.Log("ImageLoader - BACKUP FAILED - Image loading: " + GetComponent<Image>().name+" - ERROR:"+ex.Message, O7LogType.Warn);
            }

        }
    }
}
