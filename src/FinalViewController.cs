/*
 * Runs the finished-look screen: going home, saving a screenshot to the device gallery, and
 * posting one to Facebook. Both captures hide itemToDisable, wait for the frame to finish drawing,
 * read the whole screen into a texture and then show the items again. A successful save or share
 * shows a prompt that DisablePrompt clears two seconds later.
 */
using UnityEngine;
using System.Collections;
using Facebook;
using UnityEngine.UI;

public class FinalViewController : MonoBehaviour {

    string lastResponse = null;
    /// <summary>
    /// Hidden during each capture so they are not in the image, then shown again.
    /// </summary>
    public GameObject[] itemToDisable;
    public Text promptText;
    CaptureAndSave snapShot;
    RefreshGalleryWrapper refreshGallery;
    void Awake()
    {
        // Started in Awake, before Start and before any button press; completion is only logged.
        CallFBInit();
    }
	// Use this for initialization
	void Start () {
        snapShot = FindObjectOfType<CaptureAndSave>();
        refreshGallery = FindObjectOfType<RefreshGalleryWrapper>();
    }

    void OnEnable()
    {
        // Added on enable and removed on disable, so the static events never call into a disabled
        // instance.
        CaptureAndSaveEventListener.onError += OnError;
        CaptureAndSaveEventListener.onSuccess += OnSuccess;
    }

    void OnDisable()
    {
        CaptureAndSaveEventListener.onError -= OnError;
        CaptureAndSaveEventListener.onSuccess -= OnSuccess;
    }

    // Some Events

    void OnError(string error)
    {
        Debug.Log("Error : " + error);
    }

    void OnSuccess(string msg)
    {
        Debug.Log("Success : " + msg);
    }
    // Update is called once per frame
    void Update () {
	
	}

    public void HomeButtonClicked()
    {
        BackGroundAudioLoop.Instance.PlayButtonTapSound();
        // Shows the menu first, then asks HairController to remove hair and Controller to hide
        // both object groups.
        UIController.instance.ShowPage("MainMenu");
        HairController.main.RemoveAllHair();
        Controller.main.DisableAllGameElemet();
    }
    public void SaveButtonClicked()
    {
        BackGroundAudioLoop.Instance.PlayButtonTapSound();
        SaveToGallery();
    }
    public void FbShareButtonClicked()
    {
        BackGroundAudioLoop.Instance.PlayButtonTapSound();
        CallFBLogin();
    }

    public void SaveToGallery()
    {
        disableEnableButtons(false);
        StartCoroutine("TakeScreenShotForGallery");
    }
    IEnumerator TakeScreenShotForGallery()
    {
        disableEnableButtons(false);
        // ReadPixels needs the frame fully rendered, so the capture waits for end of frame, after
        // the hidden items have left the picture.
        yield return new WaitForEndOfFrame();

        int width = Screen.width;
        int height = Screen.height;
        Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
        tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
        tex.Apply();

        yield return new WaitForEndOfFrame();

        snapShot.SaveTextureToGallery(tex);
        // Texture memory is not reclaimed by garbage collection, so the texture is destroyed once
        // the gallery saver has it.
        Destroy(tex);

        yield return new WaitForEndOfFrame();
      
        disableEnableButtons(true);
        promptText.enabled = true;
        promptText.text = "Image saved in gallery !";
        StartCoroutine("DisablePrompt");
    }
    void disableEnableButtons(bool state)
    {
        for (int i = 0; i < itemToDisable.Length; i++)
        {
            itemToDisable[i].SetActive(state);
        }
    }

    // FB Connect

    void CallFBInit()
    {
        FB.Init(OnInitComplete, OnHideUnity);
    }

    void OnInitComplete()
    {
        Debug.Log("FB.Init completed: Is user logged in? " + FB.IsLoggedIn);
    }

    void OnHideUnity(bool isGameShown)
    {
        Debug.Log("Is game showing? " + isGameShown);
    }
    void CallFBLogin()
    {
        // If already logged in, it goes straight to the upload; otherwise LoginCallback starts the
        // upload after a successful login.
        if (FB.IsLoggedIn)
        {
            StartCoroutine("TakeScreenshot");
        }
        else
        {
            FB.Login("email,publish_actions", LoginCallback);
        }
    }

    void CallFBLoginForPublish()
    {
        FB.Login("publish_actions", LoginCallback);
    }

    void LoginCallback(FBResult result)
    {
        // There are three outcomes: an error, a cancelled login (no error but still logged out),
        // or success, which alone starts the upload.
        if (result.Error != null)
            lastResponse = "Error Response:\n" + result.Error;

        else if (!FB.IsLoggedIn)
        {
            lastResponse = "Login cancelled by Player";
        }
        else
        {
            lastResponse = "Login was successful!";
            StartCoroutine("TakeScreenshot");
        }
    }
    void CallFBLogout()
    {

        FB.Logout();
    }
    IEnumerator TakeScreenshot()
    {
        disableEnableButtons(false);
        yield return new WaitForEndOfFrame();

        // create a texture to pass to encoding
        //define region(rectangle) of screen to capture

        int width = Screen.width;
        int height = Screen.height;
        Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
        tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
        tex.Apply();
        //STEP 1
        byte[] screenshot = tex.EncodeToPNG();
        // The PNG bytes are already encoded, so the texture can be freed before the upload.
        Destroy(tex);

        yield return new WaitForEndOfFrame();
        disableEnableButtons(true);

        // STEP 2

        WWWForm wwwForm = new WWWForm();
        // Sent as a multipart field named image and POSTed to me/photos; LogCallback receives the
        // result.
        wwwForm.AddBinaryData("image", screenshot, "Screenshot.png");

        //STEP 3
        FB.API("me/photos", HttpMethod.POST, LogCallback, wwwForm); //upload png to Faceboook
    }

    void LogCallback(FBResult result)
    {
        disableEnableButtons(true);
        Debug.Log("Result : " + result.Text);
        // Failures are only logged; the prompt appears only on success.
        if (result.Error == null)
        {
            promptText.enabled = true;
            promptText.text = "Image Share to FB !";
            StartCoroutine("DisablePrompt");
            Debug.Log("Image Successfully Share to FB");
        }
    }
    IEnumerator DisablePrompt()
    {
        // Clears the prompt two seconds after it was shown.
        yield return new WaitForSeconds(2);
        promptText.enabled = false;
        promptText.text = string.Empty;
    }
}
