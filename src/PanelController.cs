/*
 * Animates the accessory panel and, before showing it, fills its image slots with the sprite set
 * for the requested category.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;


public class PanelController : MonoBehaviour {

	public static PanelController main;

	public List<Image> allDynamicImageHolders = new List<Image>();
	public List<Sprite> hats = new List<Sprite>();
	public List<Sprite> sunglasses = new List<Sprite>();
	public List<Sprite> hairbands = new List<Sprite>();
	public List<Sprite> colors = new List<Sprite>();



	// Use this for initialization
	void Awake () {

		main = this;
	
	}

	void Start () {



	}

	/// <summary>
	/// animType doubles as the Animation clip name; only ShowPanel refreshes the images.
	/// </summary>
	public void PlayAnim(string animType , string itemType = ""){
		if (animType == "ShowPanel") {

			addCorrespondingItem(itemType);

		} 
		GetComponent <Animation> ().Play (animType);
	}

	public void addCorrespondingItem(string item){
		// Holder i gets sprite i of the chosen list, so each list needs at least as many sprites
		// as there are holders; an unrecognized type falls back to hats.
		for (int i = 0; i < allDynamicImageHolders.Count; i++) {
			if (item.Equals ("HairBand")) {
				allDynamicImageHolders [i].sprite = hairbands [i];
			} else if (item.Equals ("Sunglass")) {
				allDynamicImageHolders [i].sprite = sunglasses [i];
			} else if (item.Equals ("HairColor")) {
				allDynamicImageHolders [i].sprite = colors [i];
			} else {
				allDynamicImageHolders [i].sprite = hats [i];
			}
		}
	}

}
