/*
 * Switches UI panels by name and holds the selected girl and mode. Awake maps page names to
 * panels, and Start sets the music button sprite and shows defaultPage. ShowPage activates each
 * panel whose key contains the page name, remembers the page before it, and shows the ad banner on
 * every page except MainMenu. Other scripts read currentVisiblePage and selectedGirlId through
 * instance.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class UIController : MonoBehaviour {
    [HideInInspector]
    public int selectedGirlId;
    public static UIController instance;

    [System.Serializable]
    public class Page{
        public string pageName;
        public GameObject page;
    }

    public Page[] pages;

    public SelectedMode currentMode;
    public SelectedGirl currentGirl;

    public enum SelectedMode { 
            None, 
            HairAdorn, 
            HairStyle }

    public enum SelectedGirl { 
            None, 
            Amy,
            Anna,
            Blair,
            Sophia
    }

    [Space(5)]
    [Header("More Apps")]
    public string MoreAppsLink;

    [Header("Music Section")]
    public Sprite SoundOn;
    public Sprite SoundOff;
    public GameObject musicOnOff;
    private Image musicButtonImage;

    public string defaultPage = string.Empty;

    private Dictionary<string,GameObject> uiPanels = new Dictionary<string, GameObject>();

    [HideInInspector]
    public string currentVisiblePage = string.Empty;

    private string currentPage = string.Empty;
    private string previousPage = string.Empty;

    private void Awake()
    {
        instance = this;
        currentMode = SelectedMode.HairStyle;
        currentGirl = SelectedGirl.None;

        for (int i = 0; i < pages.Length; i++) {
            // Dictionary.Add throws on a repeated pageName, so each page name must be unique.
            uiPanels.Add(pages[i].pageName,pages[i].page);
        }

    }

    // Use this for initialization
    void Start () {

        musicButtonImage = musicOnOff.GetComponent<Image>();
        loadDefaultImage();
        ShowPage (defaultPage);


    }
	
	// Update is called once per frame
	void Update () {
        // On Android the back button arrives as Escape. It leads from GirlSelection to MainMenu,
        // quits from MainMenu and does nothing on other pages.
        if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
        {
            if (currentVisiblePage.Equals("GirlSelection"))
            {
                ShowPage("MainMenu");

            }
            else if (currentVisiblePage.Equals("MainMenu"))
            {
                Application.Quit();
            }
            return;
        }
    }

	public void ShowPage(string pageName){
        // No tap sound for the default page, which keeps the first ShowPage from Start silent.
        if(pageName != defaultPage)
        {
            BackGroundAudioLoop.Instance.PlayButtonTapSound();
        }
        
		// A repeat request for the page already shown returns here and leaves previousPage
		// unchanged, but the tap sound has already played.
		if (currentPage == pageName) {
			return;
		}

		previousPage = currentPage;
		currentPage = pageName;
		currentVisiblePage = currentPage;

		foreach (string panelKey in uiPanels.Keys) {
			// This is a substring match, so showing "Menu" would also activate a key "MainMenu".
			if (panelKey.Contains (currentPage)) {
				uiPanels [panelKey].SetActive (true);
			} else {
				uiPanels [panelKey].SetActive (false);
			}
		}

        if(Admob.Instance != null)
        {
            if (!currentVisiblePage.Equals("MainMenu"))
            {
                Admob.Instance.bannerView.Show();
            }
            else
            {
                Admob.Instance.bannerView.Hide();
            }
        }
    }

    public void ShowPreviousPage()
    {
        // Only one page back is stored: after A then B, this shows A and stores B, so a second
        // call shows B again.
        ShowPage(previousPage);
    }

    public void ShowHairStylePage(int girlId)
    {
        BackGroundAudioLoop.Instance.PlayButtonTapSound();
        instance.selectedGirlId = girlId;
        // Ids 0 to 3 are Amy, Anna, Blair and Sophia, one after None.
        instance.currentGirl = (SelectedGirl)(girlId + 1);
        instance.currentMode = SelectedMode.HairStyle;
        Controller.main.DisableAllGameElemet();
        Controller.main.EnableGameElement();
        ShowPage("HairStyle");
    }

    public void ShowAdornPage()
    {
        BackGroundAudioLoop.Instance.PlayButtonTapSound();
        instance.currentMode = SelectedMode.HairAdorn;
        // Leaves no hair tool active while accessories are shown.
        HairController.main.currentTool = HairController.Tool.None;
        Controller.main.DisableAllGameElemet();
        Controller.main.EnableGameElement();
        ShowPage("Accessories");
    }

    public void MoreAppsClicked()
    {
        BackGroundAudioLoop.Instance.PlayButtonTapSound();
        Application.OpenURL(MoreAppsLink);
    }

    public void ExitFromGame()
    {
        BackGroundAudioLoop.Instance.PlayButtonTapSound();
        Application.Quit();
    }

    public void loadDefaultImage()
    {
        if (Constants.musicEnable)
        {
            musicButtonImage.sprite = SoundOn;
        }
        else
        {
            musicButtonImage.sprite = SoundOff;
        }
    }

    public void MusicOnOffClick()
    {
        BackGroundAudioLoop.Instance.PlayButtonTapSound();
        // The sprite is chosen from the setting before the click, so enabled music shows SoundOff
        // after the click.
        if(Constants.musicEnable)
        {
            musicButtonImage.sprite = SoundOff;
            BackGroundAudioLoop.Instance.PauseBGSound();
        }
        else
        {
            musicButtonImage.sprite = SoundOn;
            BackGroundAudioLoop.Instance.PlayBGSound();
        }
    }
}
