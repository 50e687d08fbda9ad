/*
 * Builds the whole game scene in code, and Start brackets Build between Engine.BeginLoad and
 * EndLoad, then advances six frames. Build creates the camera, audio, ads, pool and capture
 * objects, the hair controller with its strand prefab and colour tables, the girl with her
 * accessory children and placements, the drawing tool and the controller. BuildUI then adds the
 * five UI pages and wires button clicks to UIController, HairController, AccessoryController and
 * FinalViewController methods. Names carry meaning: pages are looked up by string, Host taps
 * buttons by object name, and Look prints texture names, so renaming an object changes both the
 * commands and the output.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's scene, built in code as the editor's scene file would hold it: every object, component,
/// inspector value and button wiring. Placeholder sprites and clips are blank, named for what they stand for.
/// </summary>
public static class SalonScene
{
    public const string UnityAdsGameId = "1000001";
    public const string MoreAppsLink = "https://example.com/more-apps";

    /// <summary>
    /// Each name becomes a HairStyle button and is passed as-is to
    /// HairController.main.ToolSelecton.
    /// </summary>
    static readonly string[] Tools = { "Drier", "Scissor", "HairRemover", "Comb", "HairCurler", "HairStraightner", "HairGenerator", "HairColor" };
    /// <summary>
    /// A girl's index in this array is her id for ShowHairStylePage and for Placements, and her
    /// name labels her sprite, button and placement set.
    /// </summary>
    static readonly string[] Girls = { "Amy", "Anna", "Blair", "Sophia" };

    /// <summary>Loads the scene (objects kept by DontDestroyOnLoad stay) and runs its first frames.</summary>
    public static void Start()
    {
        Engine.BeginLoad();
        Build();
        Engine.EndLoad();
        for (int i = 0; i < 6; i++) Engine.Frame();
    }

    public static Sprite Blank(string name)
    {
        // The name goes on the texture, not the sprite, because Look prints sprite.texture.name.
        return Sprite.Create(new Texture2D(1, 1, TextureFormat.RGBA32, false) { name = name }, new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f));
    }

    static List<Sprite> Blanks(string prefix, int count)
    {
        // Numbering starts at 1, so Blanks("Hat_", 3) gives Hat_1, Hat_2 and Hat_3.
        return Enumerable.Range(1, count).Select(i => Blank(prefix + i)).ToList();
    }

    static AudioClip Clip(string name, float length)
    {
        return new AudioClip { name = name, length = length };
    }

    static GameObject Child(GameObject parent, string name, float x = 0, float y = 0)
    {
        GameObject go = new GameObject(name);
        // With worldPositionStays false, the object takes the parent's frame, and the next line
        // places it relative to the parent.
        go.transform.SetParent(parent.transform, false);
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    static Button AddButton(GameObject parent, string name, UnityEngine.Events.UnityAction onClick)
    {
        GameObject go = Child(parent, name);
        // The blank sprite carries the button's own name, so Look shows a line such as "image
        // Play".
        go.AddComponent<Image>().sprite = Blank(name);
        Button button = go.AddComponent<Button>();
        // Colour and item buttons pass null here, so they get no listener from this method.
        if (onClick != null) button.onClick.AddListener(onClick);
        return button;
    }

    static Color[] Colors(params float[] rgb)
    {
        // Reads the values in threes as r, g, b, and drops any leftover values: six floats give
        // two colours, and seven floats give two as well.
        return Enumerable.Range(0, rgb.Length / 3).Select(i => new Color(rgb[3 * i], rgb[3 * i + 1], rgb[3 * i + 2])).ToArray();
    }

    static void Build()
    {
        GameObject camera = new GameObject("Main Camera");
        // Camera x and y are 0, so world (0, 0) sits at the centre of the screen.
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();

        GameObject audio = new GameObject("BackGroundAudio");
        audio.AddComponent<AudioSource>().loop = true;
        audio.AddComponent<AudioSource>();
        BackGroundAudioLoop loop = audio.AddComponent<BackGroundAudioLoop>();
        loop.bgClip = Clip("Music", 120);
        loop.buttonTapClip = Clip("Tap", 0.2f);

        new GameObject("Admob").AddComponent<Admob>();
        new GameObject("UnityAds").AddComponent<UnityAdsExample>().gameId = UnityAdsGameId;

        // Order matters: Hair takes falling[0] as the straight piece and falling[1] as the curl,
        // while ObjectPool finds them by these names.
        GameObject[] falling = { FallingHair("FallingHairStraight"), FallingHair("FallingHairCurl") };
        new GameObject("ObjectPool").AddComponent<ObjectPool>().objectPrefabs = falling;

        GameObject capture = new GameObject("CaptureAndSave");
        capture.AddComponent<CaptureAndSave>();
        capture.AddComponent<RefreshGalleryWrapper>();

        HairController hairController = new GameObject("HairController").AddComponent<HairController>();
        hairController.Hair = HairPrefab(falling);
        hairController.allPositions = new HairController.HairPosition[0];
        hairController.allHairPositions = new List<HairController.HairPosition>();
        // 24 values give eight colours, the same count as the eight Color_ buttons built in
        // BuildUI.
        hairController.hairColors = Colors(0.1f, 0.1f, 0.1f, 0.45f, 0.25f, 0.1f, 0.95f, 0.8f, 0.45f, 0.8f, 0.2f, 0.1f,
            0.95f, 0.4f, 0.7f, 0.5f, 0.3f, 0.8f, 0.2f, 0.5f, 0.9f, 0.3f, 0.7f, 0.4f);
        // 12 values give four colours, as many as there are Girls.
        hairController.GirlsDefaultColor = Colors(0.95f, 0.85f, 0.5f, 0.7f, 0.3f, 0.15f, 0.15f, 0.12f, 0.1f, 0.5f, 0.32f, 0.2f);
        hairController.hairDryerClip = Clip("HairDryer", 1);
        hairController.scissorClip = Clip("Scissor", 0.3f);
        hairController.razorClip = Clip("Razor", 1);

        GameObject girlObject = new GameObject("Girl");
        girlObject.transform.position = new Vector3(0, 0, 2);
        girlObject.AddComponent<SpriteRenderer>();
        Girl girl = girlObject.AddComponent<Girl>();
        girl.Hat = Child(girlObject, "Hat");
        girl.HairBand = Child(girlObject, "HairBand");
        girl.SunGlass = Child(girlObject, "SunGlass");
        foreach (GameObject item in new[] { girl.Hat, girl.HairBand, girl.SunGlass }) item.AddComponent<SpriteRenderer>();
        girl.girlsList = Girls.Select(Blank).ToList();
        // Placements receives each index 0 to 3, so properties[g] belongs to Girls[g].
        girl.properties = Enumerable.Range(0, 4).Select(Placements).ToArray();

        GameObject eye = new GameObject("Eye");
        eye.transform.position = new Vector3(0, 1.1f, 1.5f);
        eye.AddComponent<Animator>();
        eye.AddComponent<EyeAnim>();
        GameObject lips = new GameObject("Lips");
        lips.transform.position = new Vector3(0, 0.3f, 1.5f);
        lips.AddComponent<Animator>();
        lips.AddComponent<LipAnim>();
        hairController.Eye = eye;
        hairController.Lips = lips;

        GameObject tool = new GameObject("DrawingTool");
        // At (10, 10) the tool starts off screen: a camera of size 5 on a 1280 by 720 screen shows
        // x from about -8.89 to 8.89 and y from -5 to 5.
        tool.transform.position = new Vector3(10, 10, 1);
        tool.AddComponent<SpriteRenderer>().sprite = Blank("DrawingTool");
        tool.AddComponent<BoxCollider2D>().size = new Vector2(0.4f, 0.4f);
        tool.AddComponent<Rigidbody2D>();
        tool.AddComponent<DrawingTool>();

        Controller controller = new GameObject("Controller").AddComponent<Controller>();
        controller.hairStyleObjects = new List<GameObject> { girlObject, tool };
        controller.accessoriesObjects = new List<GameObject> { girlObject, girl.Hat, girl.HairBand, girl.SunGlass };

        BuildUI(hairController);
    }

    static GameObject FallingHair(string name)
    {
        GameObject prefab = Engine.Prefab(name);
        prefab.AddComponent<SpriteRenderer>().sprite = Blank(name);
        prefab.AddComponent<HairFall>();
        return prefab;
    }

    /// <summary>A strand: its collider's length runs along local +y from the root.</summary>
    static GameObject HairPrefab(GameObject[] falling)
    {
        GameObject prefab = Engine.Prefab("Hair");
        prefab.AddComponent<SpriteRenderer>().sprite = Blank("HairStraight");
        BoxCollider2D box = prefab.AddComponent<BoxCollider2D>();
        box.size = new Vector2(0.2f, 2);
        // Size 2 with offset 1 makes the box span local y 0 to 2, so the strand's root is at its
        // origin and it grows along +y.
        box.offset = new Vector2(0, 1);
        Hair hair = prefab.AddComponent<Hair>();
        hair.straightHair = Blank("HairStraight");
        hair.curlHair = Blank("HairCurl");
        hair.FallingHairStraight = falling[0];
        hair.FallingHairCurl = falling[1];
        HairAnimation animation = prefab.AddComponent<HairAnimation>();
        animation.animationSpritesForStraight = Blanks("HairStraight_", 8);
        animation.animationSpritesForCurl = Blanks("HairCurl_", 8);
        return prefab;
    }

    /// <summary>Girl g's placements of the nine hats, hair bands and sunglasses.</summary>
    static Girl.AccessoryProperties Placements(int g)
    {
        // Index i - 4 runs from -4 to 4, so the middle entry sits at (x, y). The girl's 0.05·g is
        // added to y in every list, rotations and scales included. For hats with g = 1, x runs
        // from 0.02 to 0.18 at y 2.65. For sunglasses, y comes to 1.1 for every girl, because the
        // -0.05·g and +0.05·g cancel.
        System.Func<float, float, float, List<Vector3>> nine = (x, y, step) =>
            Enumerable.Range(0, 9).Select(i => new Vector3(x + step * (i - 4), y + 0.05f * g, 0)).ToList();
        return new Girl.AccessoryProperties
        {
            girlName = Girls[g],
            hatsPosition = nine(0.1f * g, 2.6f, 0.02f),
            hatsRotation = nine(0, 0, 2),
            hatsScale = nine(1, 1 + 0.02f * g, 0.01f),
            hairbandPosition = nine(-0.1f * g, 2.2f, 0.01f),
            hairbandRotation = nine(0, 0, -1),
            hairbandScale = nine(0.9f, 0.9f, 0.01f),
            sunglassPosition = nine(0, 1.1f - 0.05f * g, 0.01f),
            sunglassRotation = nine(0, 0, 0.5f),
            sunglassScale = nine(0.8f + 0.05f * g, 0.8f, 0.01f),
        };
    }

    static void BuildUI(HairController hairController)
    {
        GameObject uiObject = new GameObject("UI");
        UIController ui = uiObject.AddComponent<UIController>();
        ui.defaultPage = "MainMenu";
        ui.MoreAppsLink = MoreAppsLink;
        ui.SoundOn = Blank("SoundOn");
        ui.SoundOff = Blank("SoundOff");

        GameObject mainMenu = Child(uiObject, "MainMenu");
        mainMenu.AddComponent<MainMenu>();
        // ShowPage takes the page by name; the name must match a GameObject name that is put into
        // ui.pages at the end of BuildUI.
        AddButton(mainMenu, "Play", () => ui.ShowPage("GirlSelection"));
        AddButton(mainMenu, "MoreApps", ui.MoreAppsClicked);
        ui.musicOnOff = AddButton(mainMenu, "Music", ui.MusicOnOffClick).gameObject;
        AddButton(mainMenu, "Exit", ui.ExitFromGame);

        GameObject selection = Child(uiObject, "GirlSelection");
        for (int i = 0; i < Girls.Length; i++)
        {
            // Copies the loop variable, because a for-loop variable is shared by all the closures,
            // and without the copy every button would pass 4.
            int girlId = i;
            AddButton(selection, Girls[i], () => ui.ShowHairStylePage(girlId));
        }
        AddButton(selection, "Back", ui.ShowPreviousPage);

        GameObject hairStyle = Child(uiObject, "HairStyle");
        // A foreach variable is fresh on each pass, so each lambda keeps its own tool name.
        foreach (string name in Tools) AddButton(hairStyle, name, () => HairController.main.ToolSelecton(name));
        AddButton(hairStyle, "Next", ui.ShowAdornPage);
        AddButton(hairStyle, "Back", ui.ShowPreviousPage);
        // Three nested objects, so Look prints the panel as
        // UI/HairStyle/ColorPanelRoot/ColorFrame/ColorPanel.
        GameObject colorPanel = Child(Child(Child(hairStyle, "ColorPanelRoot"), "ColorFrame"), "ColorPanel");
        PanelController colors = colorPanel.AddComponent<PanelController>();
        colorPanel.AddComponent<Animation>();
        colors.colors = Blanks("Color_", 8);
        for (int i = 1; i <= 8; i++)
        {
            Button button = AddButton(colorPanel, "Color_" + i, null);
            button.gameObject.AddComponent<ColorClicked>();
            colors.allDynamicImageHolders.Add(button.GetComponent<Image>());
        }
        hairController.colorPanel = colorPanel;

        GameObject accessories = Child(uiObject, "Accessories");
        AccessoryController accessory = accessories.AddComponent<AccessoryController>();
        foreach (string type in new[] { "Hat", "HairBand", "Sunglass" }) AddButton(accessories, type, () => accessory.ButtonClicked(type));
        AddButton(accessories, "Refresh", accessory.RefreshButtonClicked);
        AddButton(accessories, "Done", accessory.FinalViewButtonClicked);
        GameObject panel = Child(accessories, "AccessoryPanel");
        // While the panel is inactive, Host cannot tap its buttons, since tap requires
        // activeInHierarchy, and Look skips it.
        panel.SetActive(false);
        PanelController items = panel.AddComponent<PanelController>();
        panel.AddComponent<Animation>();
        items.hats = Blanks("Hat_", 9);
        items.hairbands = Blanks("HairBand_", 9);
        items.sunglasses = Blanks("Sunglass_", 9);
        // Builds ten Item buttons but registers only the first nine as image holders, matching the
        // nine sprites of each accessory kind; Item_10 has ItemClicked but no holder.
        for (int i = 1; i <= 10; i++)
        {
            Button button = AddButton(panel, "Item_" + i, null);
            button.gameObject.AddComponent<ItemClicked>();
            if (i < 10) items.allDynamicImageHolders.Add(button.GetComponent<Image>());
        }
        AddButton(panel, "Close", accessory.ClosePanelClicked);
        accessory.accessoryPanel = panel;

        GameObject finalView = Child(uiObject, "FinalView");
        FinalViewController final = finalView.AddComponent<FinalViewController>();
        final.itemToDisable = new[] {
            AddButton(finalView, "Home", final.HomeButtonClicked).gameObject,
            AddButton(finalView, "Save", final.SaveButtonClicked).gameObject,
            AddButton(finalView, "Share", final.FbShareButtonClicked).gameObject };
        final.promptText = Child(finalView, "Prompt").AddComponent<Text>();
        // The prompt starts disabled, so Look prints it as hidden until something enables it.
        final.promptText.enabled = false;

        // The order gives the page list, and pageName comes from each GameObject's name, which is
        // how defaultPage "MainMenu" and ShowPage("GirlSelection") find their pages.
        ui.pages = new[] { mainMenu, selection, hairStyle, accessories, finalView }
            .Select(page => new UIController.Page { pageName = page.name, page = page }).ToArray();
    }
}
