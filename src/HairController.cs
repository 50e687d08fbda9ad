/*
 * Holds the hair scene state and the tools for one girl. RefreshHair loads that girl's text file
 * of strand placements, destroys the current strands and spawns one Hair prefab per placement in
 * her default color. Tool choice comes from either ToolSelecton overload and is read by other
 * scripts through the static main. Update checks every frame whether enough strands are gone to
 * play the eye surprise. Two self-rescheduling coroutines blink the eyes and smile the lips on the
 * HairStyle page, and three AudioSources loop or play the tool sounds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HairController : MonoBehaviour {

    public const int maxHairPieceCount = 1000;

    /// <summary>
    /// Set in Awake; other scripts reach the controller through this field.
    /// </summary>
    public static HairController main;

	public GameObject Hair;
	public HairPosition[] allPositions;
    /// <summary>
    /// Rebuilt by readText on each RefreshHair and also sets the surprise threshold.
    /// </summary>
    public List<HairPosition> allHairPositions;

    public Tool currentTool;

    /// <summary>
    /// Only the string overload of ToolSelecton sets this, true for "HairGenerator" alone.
    /// </summary>
    public bool canGenerateHair = false;

    private TextAsset textAsset;

    public GameObject Eye,Lips;

    [HideInInspector]
    public bool isDryerAnimPlaying = false;

    private Animation lipsAnim;

    public float eyeBlinkingInterval = 7f;

    public Color[] hairColors;
    /// <summary>
    /// Indexed by selectedGirlId, so it needs one entry per girl.
    /// </summary>
    public Color[] GirlsDefaultColor;
    [HideInInspector]
    public Color selectedColor = Color.white;

    public GameObject colorPanel;
    private List<GameObject> hairGameObject = new List<GameObject>();

    [HideInInspector]
    public int currentHairPieceCount;
    [HideInInspector]
    public int NumberOfRemoveHair = 0;


    public enum Tool {
		None,
		HairDrier,
		Scissor,
		Comb,
		HairGenerator,
        HairRemover,
        HairStraightner,
        HairCurler,
        HairColor
	}

    /// <summary>
    /// One tab-separated line of the girl's placement file.
    /// </summary>
    [System.Serializable]
    public class HairPosition
    {
        public float xPos;
        public float yPos;
        public float zAngle;
        public float hairScale;
    }

    [Header("Audio")]
    private AudioSource hairDryerSource;
    private AudioSource scissorSource;
    private AudioSource razorSource;
    public AudioClip hairDryerClip;
    public AudioClip scissorClip;
    public AudioClip razorClip;

    private void Awake()
    {
        main = this;
        AddAudioSource();
    }

    // Use this for initialization
    void Start () {
        // Started by name, so both can be stopped with StopCoroutine by the same string; the first
        // blink comes after 1 s and the first smile after 10 to 20 s.
        StartCoroutine("PlayBlink",1.0f);
        StartCoroutine("PlayLipSmile", Random.Range(10f, 20f));
    }

    private IEnumerator PlayBlink(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);

        if (UIController.instance.currentVisiblePage.Equals("HairStyle"))
        {
            Eye.GetComponent<EyeAnim>().PlayBlinkEyeAnim();
        }
        // Each run starts the next one and then ends, so one chain keeps going on every page, and
        // a blink is only triggered while HairStyle is visible.
        StartCoroutine("PlayBlink", eyeBlinkingInterval);
    }



    private IEnumerator PlayLipSmile(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);

        if (!isDryerAnimPlaying && UIController.instance.currentVisiblePage.Equals("HairStyle"))
        {
            Lips.GetComponent<LipAnim>().PlayLipAnim();
        }

        // A new random delay between 10 and 20 s is drawn each time, so smiles do not fall into a
        // fixed rhythm.
        StartCoroutine("PlayLipSmile", Random.Range(10f, 20f));
    }

    // Update is called once per frame
    void Update () {
        IdentifySurpriseState();
    }

    void OnEnable()
    {
        // The color panel's grandparent is the object that is shown and hidden, here and in
        // ButtonClicked and selectColor.
        colorPanel.transform.parent.parent.gameObject.SetActive(false);
    }

    /// <summary>
    /// Splits the text on newlines, then each line on tabs, and keeps only lines with exactly four
    /// fields, so blank or header lines are skipped. For example "0.5\t1.2\t30\t1" gives x 0.5, y
    /// 1.2, angle 30 and scale 1.
    /// </summary>
    void readText()
    {
        string[] newLine =  textAsset.text.Split('\n');
        allHairPositions = new List<HairPosition>();

        foreach (string str in newLine)
        {
            string[] tabChar = str.Split('\t');
            if (tabChar.Length == 4) {
                HairPosition p = new HairPosition();
                p.xPos = float.Parse(tabChar[0]);
                p.yPos = float.Parse(tabChar[1]);
                p.zAngle = float.Parse(tabChar[2]);
                p.hairScale = float.Parse(tabChar[3]);
                allHairPositions.Add(p);
            }
        }

        Log.print("All Data Length.... : " + allHairPositions.Count);

    }

	public void RefreshHair()
    {
        BackGroundAudioLoop.Instance.PlayButtonTapSound();
        // Girl ids are zero-based and the files one-based, so id 0 loads Girl1.
        textAsset = Resources.Load("HairPositionText/Girl" + (UIController.instance.selectedGirlId + 1)) as TextAsset;
        readText();

        // Runs before CreateAllHair, because CreateAllHair replaces the list and the old strands
        // could no longer be reached.
        RemoveAllHair();

        CreateAllHair();
    }

    public void RemoveAllHair()
    {
        // Destroy removes the object at the end of the frame, but the list entry is removed at
        // once, so the loop ends.
        while(hairGameObject.Count >0)
        {
            Destroy(hairGameObject[0]);
            hairGameObject.RemoveAt(0);
        }
    }

    private void CreateAllHair()
    {
        hairGameObject = new List<GameObject>();
        currentHairPieceCount = 0;

        // Resets any color chosen with selectColor back to the girl's default.
        selectedColor = GirlsDefaultColor[UIController.instance.selectedGirlId];

        for (int i = 0; i < allHairPositions.Count; i++)
        {
            GameObject hLock = Instantiate(Hair) as GameObject;
            hLock.name = "Hair" + (i + 1);
            // Only x and y come from the file, and every strand sits at z 1.
            hLock.transform.position = new Vector3(allHairPositions[i].xPos, allHairPositions[i].yPos, 1f);
            hLock.transform.rotation = Quaternion.Euler(new Vector3(0f, 0f, allHairPositions[i].zAngle));
            // Only the y scale comes from the file, and x and z keep the prefab's values.
            hLock.transform.localScale = new Vector3(hLock.transform.localScale.x, allHairPositions[i].hairScale, hLock.transform.localScale.z);
            hLock.GetComponent<SpriteRenderer>().color = selectedColor;
            hairGameObject.Add(hLock);
        }

        // Re-arms the surprise so it can play once more for this new set of strands.
        Constants.surpriseExpression = false;
        NumberOfRemoveHair = 0;
    }

	public void ToolSelecton(string toolName){
        canGenerateHair = false;
        if (toolName.Equals("Scissor")) {
			currentTool = Tool.Scissor;
		} else if (toolName.Equals("Drier")) {
			currentTool = Tool.HairDrier;
		} else if (toolName.Equals("Comb")) {
			currentTool = Tool.Comb;
		} else if (toolName.Equals("HairGenerator")) {
            canGenerateHair = true;
            currentTool = Tool.HairGenerator;
		} else if (toolName.Equals("HairRemover")) {
			currentTool = Tool.HairRemover;
		} else if (toolName.Equals("HairStraightner")) {
			currentTool = Tool.HairStraightner;
		} else if (toolName.Equals("HairCurler")) {
			currentTool = Tool.HairCurler;
		} else if (toolName.Equals("HairColor")) {
			currentTool = Tool.HairColor;
			// Choosing the color tool also opens the color panel with its items.
			ButtonClicked("HairColor");
		} else {
			currentTool = Tool.None;
		}
	}

	/// <summary>
	/// Ignored off the HairStyle page. Ids 1 to 8 map to the tools below, any other id picks None,
	/// and unlike the string overload this one leaves canGenerateHair unchanged.
	/// </summary>
	public void ToolSelecton(int id = 0){
		if(UIController.instance.currentVisiblePage.Equals("HairStyle")){
			switch (id) {
			case 1:
				currentTool = Tool.HairDrier;
				break;
			case 2:
				currentTool = Tool.Scissor;
				break;
			case 3:
				currentTool = Tool.HairRemover;
				break;
			case 4:
				currentTool = Tool.Comb;
				break;
			case 5:
				currentTool = Tool.HairCurler;
				break;
			case 6:
				currentTool = Tool.HairStraightner;
				break;
			case 7:
				currentTool = Tool.HairGenerator;
				break;
			case 8:
				currentTool = Tool.HairColor;
				break;
			default:
				currentTool = Tool.None;
				break;
			}
		}
	}

	public void ButtonClicked(string type){
		colorPanel.transform.parent.parent.gameObject.SetActive (true);
		PanelController.main.addCorrespondingItem (type);
	}

	public void selectColor(int id){
		// Ids are one-based, so id 1 picks hairColors[0].
		selectedColor = hairColors[id-1];
		colorPanel.transform.parent.parent.gameObject.SetActive (false);
	}

	public void PlayEyeAnim()
	{
		isDryerAnimPlaying = true;
		Eye.GetComponent<EyeAnim>().PlayDrierAnim();
	}

	public void StopEyeAnim()
	{
		// Strands call this every frame under the scissor and razor; only a playing drier animation
		// is stopped, so a surprise keeps its 3 s.
		if (!isDryerAnimPlaying)
		{
			return;
		}
		isDryerAnimPlaying = false;
		Eye.GetComponent<EyeAnim>().StopDrierAnim();
	}

	public void IdentifySurpriseState()
	{
		// With 120 placements the surprise fires once 110 strands are removed. With fewer than 10
		// placements the threshold is zero or below, so the test passes at once.
		if(NumberOfRemoveHair >= (allHairPositions.Count - 10))
		{
			// Guards so the surprise starts once per CreateAllHair rather than every frame.
			if (!Constants.surpriseExpression) {
				Constants.surpriseExpression = true;
				Eye.GetComponent<EyeAnim>().PlaySurpriseAnim();
			}
		}
	}

	public void PlayBlinkAnim()
	{
		Eye.GetComponent<EyeAnim>().PlayBlinkEyeAnim();
	}

    /// <summary>
    /// Adds three sources to this object. The dryer and razor loop until stopped, and the scissor
    /// plays its clip once per Play.
    /// </summary>
    private void AddAudioSource()
    {
        // HairDryer audio clip
        hairDryerSource = gameObject.AddComponent<AudioSource>();
        hairDryerSource.clip = hairDryerClip;
        hairDryerSource.playOnAwake = false;
        hairDryerSource.loop = true;

        // Scissor audio clip
        scissorSource = gameObject.AddComponent<AudioSource>();
        scissorSource.clip = scissorClip;
        scissorSource.playOnAwake = false;
        scissorSource.loop = false;

        // Razor audio clip
        razorSource = gameObject.AddComponent<AudioSource>();
        razorSource.clip = razorClip;
        razorSource.playOnAwake = false;
        razorSource.loop = true;
    }


    public void PlayHairDryerSound()
    {
        // The isPlaying check lets this be called every frame without restarting the clip, and
        // nothing plays while music is disabled.
        if (Constants.musicEnable && !hairDryerSource.isPlaying)
        {
            hairDryerSource.Play();
        }
    }

    public void StopHairDryerSound()
    {
            // Stops whatever the music setting is.
            hairDryerSource.Stop();
    }

    public void PlayScissorSound()
    {
        if (Constants.musicEnable && !scissorSource.isPlaying)
        {
            scissorSource.Play();
        }
    }

    public void StopScissorSound()
    {
            scissorSource.Stop();
    }

    public void PlayRazorSound()
    {
        if (Constants.musicEnable && !razorSource.isPlaying)
        {
            razorSource.Play();
        }
    }

    public void StopRazorSound()
    {
            razorSource.Stop();
    }
}
