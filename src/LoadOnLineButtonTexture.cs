/*
 * Loads an image file from disk into a texture on this object's renderer. It then sizes the object
 * and its parent's box collider to the image's aspect ratio and hands an original and an enlarged
 * scale to an OnlineButton. The texture is destroyed along with the object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;

public class LoadOnLineButtonTexture : MonoBehaviour
{
    Texture2D selfTexture;

    void Start()
    {

    }

    void OnDestroy()
    {
        DestroyMemory();
    }

    public IEnumerator LoadTexture(string imagePath, int buttonType, OnlineButton onlineButton)
    {
        // For any button type other than 1, the first child is removed before loading, even if the
        // file then turns out to be missing.
        if (buttonType != 1)
        {
            if (transform.childCount > 0)
            {
                GameObject child = transform.GetChild(0).gameObject;
                Destroy(child);
            }
        }
        if (File.Exists(imagePath))
        {
            imagePath = "file://" + imagePath;
            WWW wwwTexture = new WWW(imagePath);

            yield return wwwTexture;

            Texture2D texture = new Texture2D(1024, 1024, TextureFormat.ARGB32, false);
            wwwTexture.LoadImageIntoTexture(texture);
            wwwTexture.Dispose();
            selfTexture = texture;
            GetComponent<Renderer>().material.mainTexture = texture;

            ResetSelfScaleAndColliderScale(texture.width, texture.height, onlineButton);
        }
    }

    void ResetSelfScaleAndColliderScale(int width, int height, OnlineButton onlineButton)
    {
        float btnWidth = 0.4f;
        // Width is fixed at 0.4 and height keeps the aspect ratio. A 512×256 image gives a scale
        // of 0.4 × 0.2 × 1, and the final scale is 0.48 × 0.24 × 1.2.
        float btnHeight = btnWidth * height / width;
        transform.localScale = new Vector3(btnWidth, btnHeight, 1f);

        Vector3 tempScaleOriginal = transform.localScale;
        Vector3 tempScaleFinal = transform.localScale * 1.2f;

        Debug.Log("==set tempScaleOriginal==" + tempScaleOriginal);
        Debug.Log("==set tempScaleFinal==" + tempScaleFinal);

        GameObject parent = transform.parent.gameObject;
        BoxCollider collider = parent.GetComponent<BoxCollider>();
        collider.size = new Vector3(btnWidth, btnHeight, btnHeight);

        onlineButton.SetOriginalScale(tempScaleOriginal);
        onlineButton.SetFinalScale(tempScaleFinal);
    }

    void DestroyMemory()
    {
        if (selfTexture != null)
        {
            Destroy(selfTexture);
            selfTexture = null;
        }
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }
}
