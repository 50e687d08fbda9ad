using UnityEngine;
using UnityEngine.UI;

public class ColorClicked : MonoBehaviour {

	// Use this for initialization
	void Start () {
        GetComponent<Button>().onClick.AddListener(OnClick);
	}
    void OnClick()
    {
        // Button names must look like "name_N" with an integer after the first underscore, for
        // example "Color_3" selects 3; other names throw here.
        string[] colorName = transform.name.Split('_');
        HairController.main.selectColor(int.Parse(colorName[1]));
    }
	// Update is called once per frame
	void Update ()
    {
	
	}
}
