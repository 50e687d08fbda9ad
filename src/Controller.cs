/*
 * Shows or hides two inspector-filled groups of scene objects as a whole. Awake publishes the
 * instance through the static main, and Start hides both groups. EnableGameElement reads
 * UIController's current mode to choose which group to switch on.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class Controller : MonoBehaviour {
    public static Controller main;

    public List<GameObject> accessoriesObjects = new List<GameObject>();
    public List<GameObject> hairStyleObjects = new List<GameObject>();

    void Awake()
    {
        // Set in Awake so that other scripts can reach main from their own Start.
        main = this;
    }

	// Use this for initialization
	void Start () {

        DisableAllGameElemet();
	}
    public void DisableAllGameElemet()
    {
        for (int i = 0; i < accessoriesObjects.Count; i++)
        {
            accessoriesObjects[i].SetActive(false);
        }
        for (int i = 0; i < hairStyleObjects.Count; i++)
        {
            hairStyleObjects[i].SetActive(false);
        }
    }
    public void EnableGameElement()
    {
        List<GameObject> tempList = new List<GameObject>();
        // A mode other than HairAdorn or HairStyle leaves tempList empty, so nothing is activated.
        // Outside HairAdorn, the Girl object and the hair are also refreshed.
        if (UIController.instance.currentMode == UIController.SelectedMode.HairAdorn)
        {
            tempList = accessoriesObjects;
        }
        else if (UIController.instance.currentMode == UIController.SelectedMode.HairStyle)
        {
            tempList = hairStyleObjects;
        }
        for (int i = 0; i < tempList.Count; i++)
        {
            tempList[i].SetActive(true);
        }
        if (UIController.instance.currentMode == UIController.SelectedMode.HairAdorn)
        {

        }
        else{
            GameObject.Find("Girl").GetComponent<Girl>().ShowCurrentGirl();
            HairController.main.RefreshHair();
        }
    }
}
