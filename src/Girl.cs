/*
 * Dresses a girl sprite with hat, hairband and sunglass slots. ShowCurrentGirl must run first,
 * because it picks the sprite and the per-girl placement lists for the girl chosen in
 * UIController. addSelectedItem then reads AccessoryController's current type, loads the numbered
 * texture from Resources, places the slot using those lists and hides the picker panel.
 * initiateAllChildData empties all three slots whenever this object is enabled or refresh is
 * pressed.
 */
using UnityEngine;
using System.Collections.Generic;



public class Girl : MonoBehaviour {
public static Girl main;
public GameObject Hat;
public GameObject HairBand;
public GameObject SunGlass;

public List<Sprite> girlsList = new List<Sprite> ();

	/// <summary>
	/// One entry per girl, in the order Amy, Anna, Blair, Sophia; each list inside is indexed by
	/// accessory number minus one.
	/// </summary>
	public AccessoryProperties[] properties;
	/// <summary>
	/// One-based girl number, 1 to 4, set alongside the zero-based properties index.
	/// </summary>
	public int currentSelectedGirl = 1;

	/// <summary>
	/// These reference the lists of the selected properties entry; they are null until
	/// ShowCurrentGirl runs, so placing an accessory before then throws.
	/// </summary>
	private List<Vector3> currentGirlHatPosition ;
	private List<Vector3> currentGirlHatRotation ;
	private List<Vector3> currentGirlHatScale;
	private List<Vector3> currentGirlHairBandPosition;
	private List<Vector3> currentGirlHairBandRotation;
	private List<Vector3> currentGirlHairBandScale;
	private List<Vector3> currentGirlSunglassPosition ;
	private List<Vector3> currentGirlSunglassRotation ;
	private List<Vector3> currentGirlSunglassScale ;


	void Awake(){
		
		 main = this;
		Resources.Load ("hi");
	}

	// Use this for initialization
	void OnEnable () {

		initiateAllChildData ();


		
	}
	public void initiateAllChildData(){
		// Clearing the sprites leaves each slot's transform where the last accessory put it.
		Hat.GetComponent<SpriteRenderer> ().sprite = null;
		HairBand.GetComponent<SpriteRenderer>().sprite = null;
		SunGlass.GetComponent<SpriteRenderer>().sprite = null;
	}


	public void ShowCurrentGirl(){

		SpriteRenderer girl = gameObject.GetComponent<SpriteRenderer> ();

		// Each girl maps to index n-1 in both girlsList and properties; an unmatched value leaves
		// the previous sprite and lists in place.
		if (UIController.instance.currentGirl == UIController.SelectedGirl.Amy) {
			currentSelectedGirl = 1;
			girl.sprite = girlsList [0];
			currentGirlHatPosition = properties [0].hatsPosition;
			currentGirlHatRotation = properties [0].hatsRotation;
			currentGirlHatScale = properties [0].hatsScale;
			currentGirlHairBandPosition = properties [0].hairbandPosition;
			currentGirlHairBandRotation = properties [0].hairbandRotation;
			currentGirlHairBandScale = properties [0].hairbandScale;
			currentGirlSunglassPosition = properties [0].sunglassPosition;
			currentGirlSunglassRotation = properties [0].sunglassRotation;
			currentGirlSunglassScale = properties [0].sunglassScale;
		} else if (UIController.instance.currentGirl == UIController.SelectedGirl.Anna) {
			currentSelectedGirl = 2;
			girl.sprite = girlsList [1];
			currentGirlHatPosition = properties [1].hatsPosition;
			currentGirlHatRotation = properties [1].hatsRotation;
			currentGirlHatScale = properties [1].hatsScale;
			currentGirlHairBandPosition = properties [1].hairbandPosition;
			currentGirlHairBandRotation = properties [1].hairbandRotation;
			currentGirlHairBandScale = properties [1].hairbandScale;
			currentGirlSunglassPosition = properties [1].sunglassPosition;
			currentGirlSunglassRotation = properties [1].sunglassRotation;
			currentGirlSunglassScale = properties [1].sunglassScale;
		} else if (UIController.instance.currentGirl == UIController.SelectedGirl.Blair) {
			currentSelectedGirl = 3;
			girl.sprite = girlsList [2];
			currentGirlHatPosition = properties [2].hatsPosition;
			currentGirlHatRotation = properties [2].hatsRotation;
			currentGirlHatScale = properties [2].hatsScale;
			currentGirlHairBandPosition = properties [2].hairbandPosition;
			currentGirlHairBandRotation = properties [2].hairbandRotation;
			currentGirlHairBandScale = properties [2].hairbandScale;
			currentGirlSunglassPosition = properties [2].sunglassPosition;
			currentGirlSunglassRotation = properties [2].sunglassRotation;
			currentGirlSunglassScale = properties [2].sunglassScale;
		} else if (UIController.instance.currentGirl == UIController.SelectedGirl.Sophia) {
			currentSelectedGirl = 4;
			girl.sprite = girlsList [3];
			currentGirlHatPosition = properties [3].hatsPosition;
			currentGirlHatRotation = properties [3].hatsRotation;
			currentGirlHatScale = properties [3].hatsScale;
			currentGirlHairBandPosition = properties [3].hairbandPosition;
			currentGirlHairBandRotation = properties [3].hairbandRotation;
			currentGirlHairBandScale = properties [3].hairbandScale;
			currentGirlSunglassPosition = properties [3].sunglassPosition;
			currentGirlSunglassRotation = properties [3].sunglassRotation;
			currentGirlSunglassScale = properties [3].sunglassScale;
		}

		
	}


	/// <summary>
	/// Called from ItemClicked with the number parsed from the clicked button's name.
	/// </summary>
	public void addSelectedItem(int id){
		SpriteRenderer selectedAccessory;

		string path = string.Empty ;
		// Ids 1 to 9 pick an accessory, 10 clears the slot, and larger ids only close the panel.
		// Any type other than Hat or HairBand targets the sunglasses slot.
		if (id < 10) {
			if (AccessoryController.main.currentItemType == "Hat") {

				selectedAccessory = Hat.GetComponent <SpriteRenderer > ();
				path = "GamePlay/Accessories/Hats/Hat_";
				// Zero-based placement index: id 3 reads entry 2 of the girl's hat lists.
				setHatProperties (id-1);

			} else if (AccessoryController.main.currentItemType == "HairBand") {

				selectedAccessory = HairBand.GetComponent <SpriteRenderer > ();
				setHairBandProperties(id-1);
				path = "GamePlay/Accessories/HairBands/HairBand_";

			} else {

				selectedAccessory = SunGlass.GetComponent <SpriteRenderer > ();
				setSunglassProperties (id-1);
				path = "GamePlay/Accessories/Sunglasses/Sunglass_";

			}

			// The resource name is the folder prefix plus the id, so Hat with id 3 loads
			// GamePlay/Accessories/Hats/Hat_3. The loaded texture is instantiated and wrapped in a
			// full-size sprite pivoted at its centre.
			Texture2D texture = (Texture2D)Instantiate(Resources.Load(path + id) as Texture2D);
			Sprite selected = Sprite.Create (texture, new Rect (0, 0, texture.width, texture.height), new Vector2 (0.5f, 0.5f));
			selectedAccessory.sprite = selected;

		} else if (id == 10) {

			if (AccessoryController.main.currentItemType == "Hat") {

				selectedAccessory = Hat.GetComponent <SpriteRenderer > ();

			} else if (AccessoryController.main.currentItemType == "HairBand") {

				selectedAccessory = HairBand.GetComponent <SpriteRenderer > ();

			} else {

				selectedAccessory = SunGlass.GetComponent <SpriteRenderer > ();

			}
			selectedAccessory.sprite = null;
		}
		// Closes the picker on every path, including ids above 10.
		PanelController.main.PlayAnim ("HidePanel");
	}
	public void setHatProperties(int id){
		
		

		Hat.transform.localPosition = currentGirlHatPosition[id];
		// Stored rotations are Euler angles in degrees.
		Hat.transform.localRotation = Quaternion.Euler(currentGirlHatRotation[id]);
		Hat.transform.localScale = currentGirlHatScale[id];
	}
	public void setHairBandProperties(int id){

		HairBand.transform.localPosition = currentGirlHairBandPosition [id];
		HairBand.transform.localRotation = Quaternion.Euler (currentGirlHairBandRotation [id]);
		HairBand.transform.localScale = currentGirlHairBandScale [id];
	}
	public void setSunglassProperties(int id){
		SunGlass.transform.localPosition = currentGirlSunglassPosition [id];
		SunGlass.transform.localRotation = Quaternion.Euler (currentGirlSunglassRotation [id]);
		SunGlass.transform.localScale = currentGirlSunglassScale [id];
	}



	/// <summary>
	/// Serializable so each girl's placement lists can be edited in the inspector; each of the nine
	/// lists needs an entry for every id used, up to nine.
	/// </summary>
	[System.Serializable]
	public class AccessoryProperties{

		public string girlName;
		public List<Vector3> hatsPosition;
		public List<Vector3> hatsRotation;
		public List<Vector3> hatsScale;
		public List<Vector3> hairbandPosition;
		public List<Vector3> hairbandRotation;
		public List<Vector3> hairbandScale;
		public List<Vector3> sunglassPosition;
		public List<Vector3> sunglassRotation;
		public List<Vector3> sunglassScale;

	}

}
