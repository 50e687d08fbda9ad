using UnityEngine;
using UnityEngine.UI;

public class ItemClicked : MonoBehaviour {

	// Use this for initialization
	void Start () {
		GetComponent <Button> ().onClick.AddListener (OnClick);

	}
	void OnClick(){
		// Expects names like "Item_3". The text after the first underscore must parse as an
		// integer.
		string[] strs = transform.name.Split(new char[]{'_'});
		Girl.main.addSelectedItem (int.Parse (strs [1]));
	}

	// Update is called once per frame
	void Update () {
	
	}
}
