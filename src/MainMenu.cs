/*
 * Menu button handlers for play, more apps and sound, all with empty bodies.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}

    public void PlayButtonClicked()
    {
        
    }

    public void MoreAppsButtonClicked()
    {

    }

    public void SoundButtonClicked()
    {

    }
}
