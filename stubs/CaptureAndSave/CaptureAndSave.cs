// Stand-in for the CaptureAndSave plug-in: writes a texture as a PNG into the Gallery folder of the
// data folder and raises CaptureAndSaveEventListener.onSuccess with its path, or onError with the reason.
using System;
using System.IO;
using UnityEngine;

public class CaptureAndSave : MonoBehaviour
{
    public void SaveTextureToGallery(Texture2D texture)
    {
        try
        {
            string folder = Path.Combine(Application.persistentDataPath, "Gallery");
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, "Image_" + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + ".png");
            File.WriteAllBytes(path, texture.EncodeToPNG());
            if (CaptureAndSaveEventListener.onSuccess != null) CaptureAndSaveEventListener.onSuccess(path);
        }
        catch (Exception e)
        {
            if (CaptureAndSaveEventListener.onError != null) CaptureAndSaveEventListener.onError(e.Message);
        }
    }
}

public static class CaptureAndSaveEventListener
{
    public static Action<string> onSuccess, onError;
}

/// <summary>Asks the phone's gallery to look for new pictures; there is no gallery app here.</summary>
public class RefreshGalleryWrapper : MonoBehaviour { }
