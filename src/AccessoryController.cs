/*
 * Drives the accessory picker: a category button records the item type and slides the panel in,
 * closing clears the type and slides the panel out, and the other buttons open the ad-backed final
 * view or clear the girl's accessories. Girl reads currentItemType to decide which slot a pick
 * fills.
 */
using UnityEngine;

public class AccessoryController : MonoBehaviour {
	public static AccessoryController main;

	public GameObject accessoryPanel;
	public string currentItemType;

	void Awake(){
		main = this;
	}

	// Use this for initialization
	void OnEnable () {

		// The panel starts hidden each time this object is enabled.
		accessoryPanel.SetActive (false);

	}

	// Update is called once per frame
	void Update () {
			
	}

	public void ButtonClicked(string type){
		BackGroundAudioLoop.Instance.PlayButtonTapSound ();
		currentItemType = type;
		accessoryPanel.SetActive (true);
		accessoryPanel.GetComponent<PanelController> ().PlayAnim ("ShowPanel", type);
	}

	public void ClosePanelClicked(){
		currentItemType = string.Empty;
		accessoryPanel.GetComponent<PanelController> ().PlayAnim ("HidePanel");
	}
	public void FinalViewButtonClicked(){
		BackGroundAudioLoop.Instance.PlayButtonTapSound ();
		Admob.Instance.ShowInterstitial ();
	}

	public void RefreshButtonClicked(){
		BackGroundAudioLoop.Instance.PlayButtonTapSound ();
		Girl.main.initiateAllChildData ();
	}
	
}
