/*
 * Builds each scene of the game in code, laid out as the editor's saved scenes would be: fBuild
 * picks a scene method by name, and that method creates the root objects, adds the game's
 * components and wires their fields to each other and to the children it makes. The helpers under
 * Objects do the repeated work: fGo parents a new object or records it in roots, fUi gives it a
 * RectTransform, and fButton and fWindow build buttons named after the call they make. Text made
 * through fLabel is collected in the shared labels list during a build, and fBuild then hands that
 * list to one LocalizationController and empties it, so labels must only be made inside a build.
 * fArt fills empty sprite fields by reflection with sprites loaded under their field names, and
 * fClip makes clips of a given length with no sample data written.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scenes as the Unity editor would hold them: objects, the game's components, their inspector
/// values and the references between them. A button object is named after the call its onClick
/// makes, which is what the press command types.
/// </summary>
public static partial class Host
{
    /// <summary>
    /// One Font object shared by every Text made through fText, including every label made by
    /// fLabel.
    /// </summary>
    static Font font = new Font("Arial");
    /// <summary>
    /// Collects the LocalizationModules of the scene being built. fLabel adds to it and fBuild
    /// empties it, so a label made outside fBuild would end up in the controller of the next scene
    /// built.
    /// </summary>
    static List<LocalizationModule> labels = new List<LocalizationModule>();

    /// <summary>
    /// Player.sceneBuilder: builds the scene of that name.
    /// </summary>
    static void fBuild(string name)
    {
        // Only one branch runs. A name that matches none builds nothing, and since no label is
        // collected, no Localization object is made either. Example: Scenes.map runs fMap, whose
        // window labels fill labels before the count check below.
        if (name == "Splash") fSplash();
        else if (name == Scenes.loader) fLoader();
        else if (name == Scenes.mainMenu) fMainMenu();
        else if (name == Scenes.map) fMap();
        else if (name == Scenes.level) fGriddle();
        else if (name == Scenes.dialogue) fDialogue();
        else if (name == Scenes.miniGame) fMiniGame();
        else if (name == Scenes.trophies) fTrophies();
        // The scene's fixed texts are localized by its LocalizationController.
        if (labels.Count > 0)
            fGo("Localization", null).AddComponent<LocalizationController>().LM = labels.ToArray();
        // Cleared after every build, whether or not a controller was made, so the next scene
        // starts with an empty list.
        labels.Clear();
    }

    #region //Objects
    /// <summary>
    /// Makes a named object under parent when one is given, otherwise adds it to roots as a scene
    /// root. SetParent with false keeps the child's local position, rotation and scale rather than
    /// its world values.
    /// </summary>
    static GameObject fGo(string name, GameObject parent, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
            go.transform.SetParent(parent.transform, false);
        else
            roots.Add(go);
        // Active state is set last, so an object made with active false is first created and
        // parented, and only then hidden.
        go.SetActive(active);
        return go;
    }
    static GameObject fUi(string name, GameObject parent, bool active = true)
    {
        // Same as fGo, plus a RectTransform, which takes the place of the plain Transform so the
        // UI components added afterwards lay out in rect space.
        GameObject go = fGo(name, parent, active);
        go.AddComponent<RectTransform>();
        return go;
    }
    static T fAdd<T>(string name, GameObject parent) where T : Component
    {
        // Shortcut for a new child holding a single component. The caller reaches the object
        // through the returned component's gameObject.
        return fGo(name, parent).AddComponent<T>();
    }
    static Text fText(string name, GameObject parent)
    {
        Text t = fUi(name, parent).AddComponent<Text>();
        // Every Text gets the shared font here, so fLabel and the scene texts do not set it
        // themselves.
        t.font = font;
        return t;
    }
    static Text fLabel(string name, GameObject parent, string key)
    {
        Text t = fText(name, parent);
        // Registers the text with its localization key. Nothing is localized until fBuild hands
        // labels to the LocalizationController.
        labels.Add(new LocalizationModule { key = key, localizableText = t });
        return t;
    }
    static Image fImage(string name, GameObject parent)
    {
        return fUi(name, parent).AddComponent<Image>();
    }
    static GUI_ButtonState fButton(string name, GameObject parent, bool active = true)
    {
        // All three button parts sit on one object, and GUI_ButtonState keeps the Image and Button
        // beside it. The object's name is the call the button makes, e.g. "GUI_MainMenu.fPlay",
        // sometimes followed by a space and an argument.
        GameObject go = fUi(name, parent, active);
        GUI_ButtonState b = go.AddComponent<GUI_ButtonState>();
        b.buttonImage = go.AddComponent<Image>();
        b.buttonButton = go.AddComponent<Button>();
        return b;
    }
    /// <summary>
    /// A hidden window with its localized text and its buttons.
    /// </summary>
    static GameObject fWindow(string name, GameObject parent, string key = null, params string[] buttons)
    {
        // Windows start hidden. With a key, a localized child named name + "Text" holds the
        // window's text; for example, "Exit" gets "ExitText" with key menu_dlg_exit.
        GameObject w = fUi(name, parent, false);
        if (key != null)
            fLabel(name + "Text", w, key);
        // Each string becomes a child button named by that call. Passing no strings gives a window
        // without buttons.
        foreach (string b in buttons)
            fButton(b, w);
        return w;
    }
    /// <summary>
    /// A scene's camera, with the Zoomer that fits its size to the screen's aspect.
    /// </summary>
    static Camera fCamera(GameObject parent)
    {
        Camera c = fAdd<Camera>("Camera", parent);
        // orthographicSize and baseSize are both 5, so the Zoomer's base matches the size the
        // camera starts with.
        c.orthographicSize = 5f;
        Zoomer z = c.gameObject.AddComponent<Zoomer>();
        z.cam = c;
        z.baseSize = 5f;
        return c;
    }
    static Sprite fSprite(string name)
    {
        // Loads Resources/Sprites/<name>. A missing asset gives null, which leaves the field it is
        // assigned to empty.
        return (Sprite)Resources.Load("Sprites/" + name, typeof(Sprite));
    }
    static AudioClip fClip(string name, float seconds)
    {
        // The sample count is seconds times 44100, at 44100 Hz, mono and not streamed. For
        // example, 90 seconds gives 3,969,000 samples and 1 second gives 44100.
        return AudioClip.Create(name, (int)(seconds * 44100), 1, 44100, false);
    }
    /// <summary>
    /// The art of the inspector: every empty sprite field gets a blank placeholder named after it.
    /// </summary>
    static T fArt<T>(T c)
    {
        // Walks the public fields of c's runtime type, so the same call works on components and on
        // plain objects such as Logo.
        foreach (FieldInfo f in c.GetType().GetFields())
        {
            // A single Sprite field is filled only when it is null, so a sprite assigned before
            // the call is kept.
            if (f.FieldType == typeof(Sprite) && f.GetValue(c) == null)
                f.SetValue(c, fSprite(f.Name));
            if (f.FieldType != typeof(Sprite[]))
                continue;
            Sprite[] a = (Sprite[])f.GetValue(c);
            // A null or empty array is replaced by two slots. A longer array keeps its length, and
            // only its null slots are filled, so a field named icons gets icons0 and icons1.
            if (a == null || a.Length == 0)
                a = new Sprite[2];
            for (int i = 0; i < a.Length; i++)
                a[i] = a[i] ?? fSprite(f.Name + i);
            // Writing back matters when a new array was made; for an existing array the slots were
            // already set in place.
            f.SetValue(c, a);
        }
        // Returning c lets a component be wrapped as it is added, as in
        // fArt(root.AddComponent<GUI_MapData>()).
        return c;
    }
    /// <summary>
    /// A music prefab: Audio_MainMusick for the menus, Audio_GriddleMusick for the level scenes.
    /// </summary>
    static GameObject fMusic(GameObject prefabs, bool level)
    {
        // Both callers pass their inactive Prefabs object, so the music object is inactive in the
        // hierarchy.
        GameObject m = fGo(level ? "LevelMusic" : "MainMusic", prefabs);
        AudioSource a = m.AddComponent<AudioSource>();
        // Two clips named after the object, e.g. MainMusic0 of 90 seconds and MainMusic1 of 120
        // seconds; m.name + 0 appends the digit.
        AudioClip[] clips = { fClip(m.name + 0, 90f), fClip(m.name + 1, 120f) };
        // The two music types take the same two values but are different components, so each
        // branch sets them on its own type.
        if (level)
        {
            Audio_GriddleMusick g = m.AddComponent<Audio_GriddleMusick>();
            g.MainTeme = a;
            g.Clips = clips;
        }
        else
        {
            Audio_MainMusick g = m.AddComponent<Audio_MainMusick>();
            g.MainTeme = a;
            g.Clips = clips;
        }
        return m;
    }
    static LoaderBar fLoaderBar(GameObject parent, string level)
    {
        LoaderBar lb = fAdd<LoaderBar>("LoaderBar", parent);
        lb.levelName = level;
        // The loading panel starts hidden and holds its localized text, a Bar image at fill 0 and
        // a Scrollbar on the Light child. destroys is an empty array rather than null.
        lb.loaderBar = fUi("Loading", lb.gameObject, false);
        fLabel("LoadingText", lb.loaderBar, "loader_txt_loading");
        lb.bar = fImage("Bar", lb.loaderBar);
        lb.bar.fillAmount = 0f;
        lb.lightSprite = fUi("Light", lb.loaderBar).AddComponent<Scrollbar>();
        lb.destroys = new GameObject[0];
        return lb;
    }
    static LifeController fLives(GameObject parent)
    {
        // The LifeController sits on a UI object; its panel and the texts for the life count and
        // the next-life time are children of it.
        LifeController lc = fUi("Lives", parent).AddComponent<LifeController>();
        lc.lifesObject = fUi("LivesPanel", lc.gameObject);
        lc.lifes = fText("Lives", lc.lifesObject);
        lc.time = fText("NextLife", lc.lifesObject);
        return lc;
    }
    static Trophies_GUI fTrophyWindow(GameObject parent)
    {
        // The window's only button calls Trophies_GUI.fClose. The Trophies_GUI on the window holds
        // the window itself and the text for the trophy's name.
        GameObject w = fWindow("TrophyWindow", parent, "trophies_dlg_new", "Trophies_GUI.fClose");
        Trophies_GUI t = w.AddComponent<Trophies_GUI>();
        t.trophiesWindow = w;
        t.trophieName = fText("Trophy", w);
        return t;
    }
    /// <summary>
    /// The shop window: its item buttons 0-12 are the cases of Shop_ButtonEngine.fSwitch, each with
    /// its price text named after the Item.
    /// </summary>
    static Shop_ButtonEngine fShop(GameObject parent, Trophies_GUI tg, LifeController lc, GUI_MapMoney mm)
    {
        // The shop is a hidden window. lc and mm may be null, as the main menu passes them, while
        // the map passes its lives and money.
        GameObject shop = fWindow("Shop", parent, "shop_txt_header");
        Shop_ButtonEngine e = shop.AddComponent<Shop_ButtonEngine>();
        // Engine and controller share the shop object and reach each other through SBC, SB and
        // SBE.
        Shop_ButtonController sc = e.SBC = shop.AddComponent<Shop_ButtonController>();
        e.ShopObject = shop;
        e.TGUI = tg;
        e.LC = lc;
        e.MM = mm;
        e.textMoney = fText("ShopMoney", shop);
        // These dialog windows are children of the shop and start hidden, like it.
        e.ThankYou = fWindow("ThankYou", shop, null, "Shop_ButtonEngine.fThankYouOk_Click");
        e.noMoney = fWindow("NoMoney", shop, "shop_dlg_no_money", "Shop_ButtonEngine.fNoMoneyOk_Click");
        e.connectionErrorWindow = fWindow("ConnectionError", shop, "shop_dlg_connection_error");
        e.lock_Free = fUi("LockFree", shop);
        e.lock_Pay = fUi("LockPay", shop);
        e.lock_mobile = new GameObject[] { fUi("LockMobile", shop) };
        // The tutorial pieces start hidden, while the three lock objects start active.
        e.tutorialBack = fUi("TutorialBack", shop, false);
        e.tutorialBlocks = fUi("TutorialBlocks", shop, false);
        e.tutorialHintOne = fUi("TutorialHintOne", shop, false);
        // lives 0-1, hints 2-4, mistakes 5-7 (index and count: the mistakes it gives), gold 8-10
        int[] premium = { 0, 0, 100, 200, 300, 150, 250, 350 }, freemium = { 100, 400, 100, 200, 300, 150, 250, 350 };
        // counts has 11 entries, so only items 0-10 get a price list, and items 11 and 12 of the
        // 13 buttons have none.
        int[] counts = { 1, 5, 1, 1, 1, 4, 5, 6, 1000, 3000, 10000 };
        Shop_PriceList[] list = new Shop_PriceList[counts.Length];
        // Thirteen buttons, one for each case 0-12, each named with its index after the call.
        sc.SB = new Shop_Button[13];
        for (int i = 0; i < sc.SB.Length; i++)
        {
            GUI_ButtonState b = fButton("Shop_ButtonEngine.fSwitch " + i, shop);
            // the item's own pointer handler, which makes the same call on release, on a child the press does not reach
            Shop_Button sb = sc.SB[i] = fAdd<Shop_Button>("Item", b.gameObject);
            // The item shares its parent button's image. Its CanvasGroup is on the button object,
            // not on the Item child.
            sb.buttonImage = b.buttonImage;
            sb.item = (Item)i;
            sb.CG = b.gameObject.AddComponent<CanvasGroup>();
            sb.SBE = e;
            sb.SBC = sc;
            // Fills any empty Sprite or Sprite[] field of the Shop_Button with sprites loaded by
            // field name.
            fArt(sb);
            // Worked examples. For i = 6, key is the name of (Item)6, index and addCount are 5,
            // both prices are 250, and it is enabled in both modes. For i = 1, the premium price
            // is 0 and enabledPremium is false. For i = 9, the count is 3000 and both prices are
            // 0.
            if (i < list.Length)
                list[i] = new Shop_PriceList { key = sb.item + "", itemObject = b.gameObject, priceText = fText(sb.item + "", b.gameObject), index = counts[i], addCount = counts[i],
                    pricePremium = i < 8 ? premium[i] : 0, priceFreemium = i < 8 ? freemium[i] : 0, enabledPremium = i > 1, enabledFreemium = true };
        }
        // The groups take list entries by index, matching the ranges above. Button 11 is in no
        // group, and button 12 becomes freeMoney.
        e.lifes = new Shop_PriceList[] { list[0], list[1] };
        e.hints = new Shop_PriceList[] { list[2], list[3], list[4] };
        e.mistakes = new Shop_PriceList[] { list[5], list[6], list[7] };
        e.gold = new Shop_PriceList[] { list[8], list[9], list[10] };
        e.freeMoney = sc.SB[12].gameObject;
        return e;
    }
    #endregion

    #region //Scenes
    static void fSplash()
    {
        // The loop fills s.splash and s.splashRect, which are not allocated here. Splasher must
        // already hold both arrays, with splashRect at least as long as splash.
        Splasher s = fUi("Splash", null).AddComponent<Splasher>();
        s.defaultSplashes = 2;
        for (int i = 0; i < s.splash.Length; i++)
        {
            s.splash[i] = fImage("Splash" + i, s.gameObject);
            s.splashRect[i] = (RectTransform)s.splash[i].transform;
        }
    }

    /// <summary>
    /// The loader: the game's counts (2 worlds of 2 packs of 3 levels, as src/Resources ships them),
    /// the trophies, the ads, and the services kept for the whole game.
    /// </summary>
    static void fLoader()
    {
        // the log first: its Start makes the Logs folder that Ad_Settings.Start saves into
        GameObject log = fGo("Logger", null);
        log.AddComponent<Logger>();
        log.AddComponent<Undestroy>();
        GameObject root = fUi("Loader", null);
        // The Loader gets the shared font.
        root.AddComponent<Loader>().textFont = font;
        LoadStats st = root.AddComponent<LoadStats>();
        st.worldCosts = new int[] { 0, 12 };
        // packCount 4 equals 2 worlds times packsInWorld 2. With levelsInPack 3, the game has 12
        // levels, numbered 0-2 in each pack.
        st.packCount = 4;
        st.levelsInPack = 3;
        st.packsInWorld = 2;
        st.backsInWorld = 1;
        // lifesRecovery has five entries, as many as lifesMax.
        st.lifesRecovery = new int[] { 30, 30, 30, 30, 30 };
        st.lifesMax = 5;
        st.mistakesMax = 6;
        st.startMistakes = 3;
        st.hintsCount = 3;
        // Packs 0 and 2 are the first packs of the two worlds, since fMap sets a pack's world to p
        // / 2.
        st.packsOfMiniGame = new int[] { 0, 2 };
        // Level 2 of pack 3 is the last level of the last pack, because levels run 0-2.
        st.packsOfDialogues = new DialogueTime[] { new DialogueTime { pack = 1, level = 0 }, new DialogueTime { pack = 3, level = 2 } };
        // by TrophiesController's order: first level, levels, packs, seconds, coins, levels and
        // worlds without hints, stars, hints used, mini-games, trophies, hints bought, lives
        int[] amounts = { 1, 10, 2, 600, 1000, 5, 1, 30, 5, 1, 10, 3, 1 };
        TrophieData[] trophies = new TrophieData[amounts.Length];
        // Thirteen trophies, keyed trophies_txt_0 to trophies_txt_12 in the order of amounts; for
        // example, trophy 3 needs 600.
        for (int i = 0; i < amounts.Length; i++)
            trophies[i] = new TrophieData { key = "trophies_txt_" + i, amountToGet = amounts[i] };
        root.AddComponent<LoadTrophies>().trophies = trophies;
        Ad_Settings ad = root.AddComponent<Ad_Settings>();
        ad.adMobSettings = new AdMobSettings[] {
            new AdMobSettings { key = "Top", id = "banner-top", size = AdMobSize.SMART_BANNER, position = AdMobPosition.TOP },
            new AdMobSettings { key = "Bottom", id = "banner-bottom", size = AdMobSize.SMART_BANNER, position = AdMobPosition.BOTTOM } };
        ad.chartboostSettings = new ChartboostSettings { id = "chartboost-app", signature = "chartboost-signature" };
        ad.adColonySettings = new AdColonySettings();
        ad.unitySettings = new UnityADSettings { gameId = "unity-game", zoneId = "rewardedVideo" };
        // The loader's own LoaderBar targets the main menu.
        root.AddComponent<LevelRename>().LB = fLoaderBar(root, Scenes.mainMenu);

        GameObject anal = fGo("Analytics", null);
        // The analytics component and the GoogleAnalyticsV3 it holds live on the same object.
        anal.AddComponent<Anal>().googleAnal = anal.AddComponent<GoogleAnalyticsV3>();
        AudioManager am = fGo("Audio", null).AddComponent<AudioManager>();
        // Four AudioSources, all on the manager's own object.
        am.sourcesUse = new AudioSource[4];
        for (int i = 0; i < am.sourcesUse.Length; i++)
            am.sourcesUse[i] = am.gameObject.AddComponent<AudioSource>();
        // One AudioSound per AudioKey value, in the order Enum.GetValues returns them (by value),
        // each with a 1-second clip named after its key. A new AudioKey member therefore gets a
        // clip with no change here.
        Array keys = Enum.GetValues(typeof(AudioKey));
        am.soundsUse = new AudioSound[keys.Length];
        for (int i = 0; i < keys.Length; i++)
            am.soundsUse[i] = new AudioSound { key = (AudioKey)keys.GetValue(i), clip = fClip(keys.GetValue(i) + "", 1f) };
        fGo("InApp", null).AddComponent<InAppController>();
    }

    static void fMainMenu()
    {
        // Two roots, the UI and a hidden Prefabs holder; both go to roots because their parent is
        // null.
        GameObject root = fUi("MainMenu", null), prefabs = fGo("Prefabs", null, false);
        fCamera(root);
        root.AddComponent<FontController>();
        GameObject menu = fUi("Menu", root);
        ShadowController sc = menu.AddComponent<ShadowController>();
        // The menu's one Shadow is what the ShadowController handles, and GUI_Option gets the same
        // controller as op.SC below.
        sc.shadows = new Shadow[] { menu.AddComponent<Shadow>() };
        GUI_MainMenu mm = menu.AddComponent<GUI_MainMenu>();
        GUI_Profiler gp = menu.AddComponent<GUI_Profiler>();
        GUI_Option op = menu.AddComponent<GUI_Option>();
        menu.AddComponent<FullScreenner>();
        menu.AddComponent<WindowTitle>();
        mm.MainTeme = fMusic(prefabs, false);
        mm.loader = fLoaderBar(root, Scenes.level);
        // The play button carries a GUI_ButtonState_Localizator whose sprites fArt fills. GUIB is
        // the GUI_ButtonState that fButton put on the same object.
        GUI_ButtonState_Localizator bl = fArt(fButton("GUI_MainMenu.fPlay", menu).gameObject.AddComponent<GUI_ButtonState_Localizator>());
        bl.GUIB = bl.GetComponent<GUI_ButtonState>();
        fButton("GUI_MainMenu.fShop", menu);
        fButton("GUI_Option.fOptions", menu);
        mm.trophiesDisable = fButton("GUI_MainMenu.fTrophies", menu).gameObject;
        mm.exitDisable = fButton("GUI_MainMenu.fSureExit", menu).gameObject;
        mm.exitDisableRect = (RectTransform)mm.exitDisable.transform;
        mm.exitDisablePos = new Vector2(0f, -150f);
        mm.profilerDisable = fButton("GUI_Profiler.fEditProfile true", menu).gameObject;
        mm.Exit = fWindow("Exit", root, "menu_dlg_exit", "GUI_MainMenu.fExit", "GUI_MainMenu.fCancel");
        // The main menu's shop gets no LifeController and no GUI_MapMoney, and only its object is
        // kept. Its trophy window is a separate child of root.
        mm.Shop = fShop(root, fTrophyWindow(root), null, null).ShopObject;
        gp.WellcomeText = fText("Welcome", menu);
        gp.ClickMeText = fText("ClickMe", menu);
        LogoController logo = fImage("Logo", menu).gameObject.AddComponent<LogoController>();
        logo.logoImage = logo.GetComponent<Image>();
        // One Logo per platform string, each with its sprite fields filled by fArt from its own
        // field names.
        logo.logotypes = Array.ConvertAll(new string[] { "windows_mpc_premium", "windows_mpc_freemium", "android_mpc_freemium" }, p => fArt(new Logo { platform = p }));
        Text copyright = fText("Copyright", menu);
        copyright.gameObject.AddComponent<Copyright_Controller>().copyrightText = copyright;

        // profiles: the list, a new name, deleting
        gp.EditProfile = fWindow("Profiles", root, "profiles_txt_header");
        // ProfileName and ProfileNameText are not allocated here. The loop runs over ProfileName's
        // length, so both arrays must exist, with ProfileNameText at least as long.
        for (int i = 0; i < gp.ProfileName.Length; i++)
        {
            GUI_ButtonState b = fButton("GUI_Profiler.fSelectProfile " + i, gp.EditProfile);
            gp.ProfileName[i] = b.buttonButton;
            gp.ProfileNameText[i] = fText("Profile" + i, b.gameObject);
        }
        gp.buttonAdd = fButton("GUI_Profiler.fCreateShow true", gp.EditProfile);
        fButton("GUI_Profiler.fDeleteShow true", gp.EditProfile);
        fButton("GUI_Profiler.fEditProfile false", gp.EditProfile);
        gp.EditName = fWindow("EditName", root, "profiles_txt_enter_name");
        gp.EditNameField = fUi("NameField", gp.EditName).AddComponent<InputField>();
        // Every edit to the name field calls fSetEditNameOkButtonState, so the OK button's state
        // follows the text as it is typed.
        gp.EditNameField.onValueChanged.AddListener(s => gp.fSetEditNameOkButtonState());
        gp.buttonOk = fButton("GUI_Profiler.fCreate", gp.EditName);
        fButton("GUI_Profiler.fCreateShow false", gp.EditName);
        // SureDeleteText gets no localization key, so it is not added to labels.
        gp.SureDelete = fWindow("SureDelete", root, null, "GUI_Profiler.fDelete", "GUI_Profiler.fDeleteShow false");
        gp.SureDeleteText = fText("SureDeleteText", gp.SureDelete);
        // NameExsist and NameNull are windows with neither text nor buttons.
        gp.NameExsist = fWindow("NameExsist", root);
        gp.NameNull = fWindow("NameNull", root);
        // selectColor has the same value as Color.yellow; the map uses that value for
        // hoveredColor.
        gp.selectColor = new Color(1f, 0.92f, 0.016f, 1f);
        gp.normalColor = Color.white;
        // The banned name characters as an array, one char per character of the string.
        gp.banedSymbols = "\\/:*?\"<>|.".ToCharArray();

        // options, help and credits
        GameObject opt = op.options = op.menu = fWindow("Options", root, "options_txt_header", "GUI_Option.fOK");
        // sliders and the toggle are named after the call their value makes
        op.MusicVolume = fUi("GUI_Option.fMusicSlider", opt).AddComponent<Slider>();
        op.SoundVolume = fUi("GUI_Option.fSoundSlider", opt).AddComponent<Slider>();
        op.SysCursor = fUi("GUI_Option.fCursor", opt).AddComponent<Toggle>();
        // FullScreen keeps only the button's Image.
        op.FullScreen = fButton("GUI_Option.fFullScreen", opt).buttonImage;
        GUI_ButtonState help = fButton("GUI_Option.fHelp", opt), credits = fButton("GUI_Option.fCredits", opt);
        // fArt runs after the sliders and buttons are assigned, so only GUI_Option's sprite fields
        // that are still empty get placeholders.
        fArt(op);
        op.copyright = copyright.gameObject;
        op.SC = sc;
        op.shadowPower = 0.5f;
        op.shadowDoublePower = 0.25f;
        // GUI_Options_Platform gets the same slider, toggle and button objects as GUI_Option, held
        // as their RectTransforms.
        GUI_Options_Platform pl = opt.AddComponent<GUI_Options_Platform>();
        pl.fullScreen = op.FullScreen.gameObject;
        pl.gameCursor = op.SysCursor.gameObject;
        pl.musick = (RectTransform)op.MusicVolume.transform;
        pl.sound = (RectTransform)op.SoundVolume.transform;
        pl.help = (RectTransform)help.transform;
        pl.credits = (RectTransform)credits.transform;
        // Music, sound and help share one position value, (0, 40, 0).
        pl.musickPosition = pl.soundPosition = pl.helpPosition = new Vector3(0f, 40f, 0f);
        // A button name may join two calls with " + ", here to show help or rules and set whether
        // the help page is the one shown.
        op.Help = fWindow("Help", root, null, "HelpBtn.fShowHelp true + HelpController.fIsHelpPage true", "HelpBtn.fShowRules true + HelpController.fIsHelpPage false", "GUI_Option.fClose");
        HelpBtn hb = op.Help.AddComponent<HelpBtn>();
        hb.window = op.Help;
        // The pages start hidden, and the Swipe added to them reports to this HelpController.
        hb.pages = fUi("Pages", op.Help, false);
        HelpController hc = op.Help.AddComponent<HelpController>();
        hb.pages.AddComponent<Swipe>().HC = hc;
        hc.header = fText("Header", hb.pages);
        hc.btnPrevious = fButton("HelpController.fPreviousPage", hb.pages);
        hc.btnNext = fButton("HelpController.fNextPage", hb.pages);
        fButton("HelpController.fGoTutorial", hb.pages);
        fButton("HelpBtn.fShowHelp false + HelpBtn.fShowRules false", hb.pages);
        hc.pagesEnablePC = fUi("ForPC", hb.pages, false);
        hc.pagesEnableMobile = fUi("ForMobile", hb.pages, false);
        // Each strip holds three localized pages; see fStrip.
        hc.pagesHelp = fStrip("HelpPages", hb.pages, "help_txt_solving_");
        hc.pagesRules = fStrip("RulesPages", hb.pages, "help_txt_gameplay_");
        hb.pagesHelp = hc.pagesHelp.gameObject;
        hb.pagesRules = hc.pagesRules.gameObject;
        // pagePC and pageMobile are both 3, and hpHelp has maxPage 3; hpRules leaves maxPage at
        // its default.
        hc.pagePC = hc.pageMobile = 3;
        hc.hpHelp = new HelpPages { pages = hc.pagesHelp, maxPage = 3 };
        hc.hpRules = new HelpPages { pages = hc.pagesRules };
        // Each page step is 800 units along x, with a scrollTime of 0.3 seconds.
        hc.pageStep = new Vector2(800f, 0f);
        hc.scrollTime = 0.3f;
        // Three pagination dots, matching the three pages of each strip. Each dot keeps its
        // object, image and rect.
        hc.paginations = new Pagin[3];
        for (int i = 0; i < hc.paginations.Length; i++)
        {
            Image dot = fImage("Dot" + i, hb.pages);
            hc.paginations[i] = new Pagin { obj = dot.gameObject, img = dot, rect = (RectTransform)dot.transform };
        }
        hc.paginationsSize = 30f;
        hc.paginationsLength = 300f;
        // fArt runs after the dots are set, so only HelpController's still-empty sprite fields get
        // placeholders.
        fArt(hc);
        // The help shares the main menu's loader bar, which targets Scenes.level.
        hc.loaderBar = mm.loader;
        op.Credits = fWindow("Credits", root, "credits_txt");
        op.creditsShadow = fUi("CreditsShadow", root, false);
        // Authors refers back to GUI_Option and the options window it came from.
        Authors au = op.Credits.AddComponent<Authors>();
        au.GUIO = op;
        au.options = opt;
        au.move = op.Credits.transform;
        au.speed = 100f;
        au.maxPosition = 600f;
    }

    static RectTransform fStrip(string name, GameObject parent, string key)
    {
        // A hidden strip with three localized children. For example, fStrip("HelpPages", p,
        // "help_txt_solving_") gives HelpPages0-2 with keys help_txt_solving_0-2, and the strip's
        // RectTransform is returned.
        GameObject s = fUi(name, parent, false);
        for (int i = 0; i < 3; i++)
            fLabel(name + i, s, key + i);
        return (RectTransform)s.transform;
    }

    /// <summary>
    /// The map: one GUI_MapData for its scripts, the packs (two worlds), the level window whose
    /// status images are GUI_Map_Buttons.LevelSprite, the lock, shop and freemium windows.
    /// </summary>
    static void fMap()
    {
        GameObject root = fUi("Map", null), prefabs = fGo("Prefabs", null, false);
        Camera cam = fCamera(root);
        // GUI_MapData, GUI_Map and the BackgroundController each pass through fArt, so their empty
        // sprite fields are loaded by field name.
        GUI_MapData d = fArt(root.AddComponent<GUI_MapData>());
        d.normalColor = Color.white;
        // hoveredColor has Color.yellow's value, the same as the main menu's selectColor.
        d.hoveredColor = new Color(1f, 0.92f, 0.016f, 1f);
        GUI_Map_Buttons b = root.AddComponent<GUI_Map_Buttons>();
        GUI_Map gm = fArt(root.AddComponent<GUI_Map>());
        GUI_Map_FreeWorld fw = b.GMFW = root.AddComponent<GUI_Map_FreeWorld>();
        // GUI_Map_Buttons holds the free-world and map-move components, and MapMove shares the
        // same GUI_MapData.
        MapMove mv = b.MM = root.AddComponent<MapMove>();
        b.cam = cam.transform;
        b.GMD = mv.GMD = d;
        gm.MaintTeme = fMusic(prefabs, false);
        gm.mapPanel = fImage("Panel", root);
        b.BC = fImage("Background", root).gameObject.AddComponent<BackgroundController>();
        b.BC.background = b.BC.GetComponent<Image>();
        fArt(b.BC);

        // the packs on the map, scrolled by MapMove
        gm.Map = fUi("MapView", root);
        // A single scrolling map view. Min is -600, the same size as the top pack's 600 offset.
        mv.maps = new RectTransform[] { (RectTransform)gm.Map.transform };
        mv.look = new RectTransform[4];
        mv.Min = -600f;
        mv.speed = 100f;
        mv.guiDownBorder = 0.1f;
        for (int p = 0; p < mv.look.Length; p++)
        {
            GUI_ButtonState pb = fButton("GUI_Map_Buttons.fLevelSelect " + p, gm.Map);
            mv.look[p] = (RectTransform)pb.transform;
            // Four pack buttons stacked 200 apart, at y 0, 200, 400 and 600.
            mv.look[p].anchoredPosition = new Vector2(0f, 200f * p);
            GUI_Map_LevelPack lp = pb.gameObject.AddComponent<GUI_Map_LevelPack>();
            lp.Img = pb.buttonImage;
            lp.Btn = pb.buttonButton;
            lp.GMD = d;
            // Integer division: packs 0 and 1 belong to world 0 and packs 2 and 3 to world 1,
            // matching packsInWorld 2 in the loader.
            lp.World = p / 2;
            lp.Pack = p;
            lp.Txt = fText("Pack" + p + "Stars", pb.gameObject);
            // The pack number is a TextMeshPro on its own child, made through fAdd rather than
            // fUi.
            lp.numberText = fAdd<TMPro.TextMeshPro>("Pack" + p, pb.gameObject);
            lp.clip = pb.gameObject.AddComponent<Animator>();
            lp.nameState = "pack_open";
            lp.col = lp.show = Color.white;
        }
        // Only world 1 gets a star column text.
        GUI_Map_Colum world = fText("World2Stars", gm.Map).gameObject.AddComponent<GUI_Map_Colum>();
        world.Txt = world.GetComponent<Text>();
        world.World = 1;
        for (int i = 0; i < 2; i++)
        {
            // Each arrow's name carries its pointer index and OnPointerUp. Arrow 0 scrolls at -200
            // and becomes Up; arrow 1 scrolls at 200 and becomes Down.
            GUI_ButtonState arrow = fButton("GUI_Map_Pointer#" + i + ".OnPointerUp", root);
            GUI_Map_Pointer mp = arrow.gameObject.AddComponent<GUI_Map_Pointer>();
            mp.MM = mv;
            mp.speed = i == 0 ? -200f : 200f;
            if (i == 0) b.Up = arrow; else b.Down = arrow;
        }

        // windows
        d.LevelSelect = fWindow("LevelSelect", root, null, "GUI_Map_Buttons.fCancel");
        // Three level buttons, one per level of a pack; each one's status image is also
        // b.LevelSprite[l].
        b.LevelSprite = new Image[3];
        for (int l = 0; l < b.LevelSprite.Length; l++)
        {
            GameObject lb = fButton("GUI_Map_Buttons.fLoadLevel " + l, d.LevelSelect).gameObject;
            GUI_Map_Level ml = lb.AddComponent<GUI_Map_Level>();
            ml.status = b.LevelSprite[l] = fImage("Status", lb);
            ml.prewiew = fImage("Preview", lb);
            ml.lighter = fImage("Light", lb);
            // StarSprite is not allocated here, so GUI_Map_Level must already hold the array.
            for (int k = 0; k < ml.StarSprite.Length; k++)
                ml.StarSprite[k] = fImage("Star" + k, lb);
            ml.Level = l;
            ml.GMD = d;
        }
        // MapOptions has no text and no buttons.
        d.Options = fWindow("MapOptions", root);
        d.LockWorld = fWindow("LockWorld", root, null, "GUI_Map_Buttons.fHideLock");
        GUI_Map_OpenWorld ow = b.OW = d.LockWorld.AddComponent<GUI_Map_OpenWorld>();
        ow.openText = fText("OpenWorld", d.LockWorld);
        ow.buttonOk = fButton("GUI_Map_Buttons.fUnlockWorld", d.LockWorld);
        // prices starts empty, while pricesPremium and pricesFreemium have two entries each, as
        // many as the worlds, with the first at 0.
        ow.prices = new int[0];
        ow.pricesPremium = new int[] { 0, 1000 };
        ow.pricesFreemium = new int[] { 0, 2000 };
        d.LockPack = fWindow("LockPack", root, "map_dlg_pack_locked", "GUI_Map_Buttons.fHideLock");
        d.LockLevel = fWindow("LockLevel", root, "map_dlg_level_locked", "GUI_Map_Buttons.fHideLock");
        d.NoLifes = fWindow("NoLifes", root, "lifes_dlg_no_lifes", "GUI_Map_Buttons.fShowShop", "GUI_Map_Buttons.fHideLock");
        d.Thanks = fWindow("Thanks", root, null, "GUI_Map_Buttons.fThanks");
        // The freemium window's three buttons buy one level, buy all levels, or hide the window.
        fw.shopWindow = fWindow("FreeLevels", root, "freemium_dlg_locked", "GUI_Map_FreeWorld.fBuyLevel", "GUI_Map_FreeWorld.fBuyAll", "GUI_Map_FreeWorld.fShowWindow false");
        fw.noVideo = fWindow("NoVideo", root, "freemium_dlg_no_video");
        fw.purchaseId = "u_all_levels";
        b.loaderBar = fLoaderBar(root, Scenes.level);

        // money, lives, shop, trophies, cheats
        d.buttonPlay = fButton("GUI_Map_Buttons.fPlay", root).gameObject;
        fButton("GUI_Map_Buttons.fOpenShop", root);
        b.trophies = fButton("GUI_Map_Buttons.fOpenTrophies", root).gameObject;
        fButton("GUI_Map_Buttons.fExit", root);
        // The money text carries GUI_MapMoney, which both the shop and Cheats are given.
        GUI_MapMoney money = fText("Money", root).gameObject.AddComponent<GUI_MapMoney>();
        money.money = money.GetComponent<Text>();
        // Unlike the main menu, the map's shop gets lives and money. Its object is kept by both
        // GUI_MapData and GUI_Map_Buttons.
        Shop_ButtonEngine shop = fShop(root, fTrophyWindow(root), fLives(root), money);
        d.Shop = b.shop = shop.ShopObject;
        Cheats ch = fAdd<Cheats>("Cheats", root);
        gm.Cheat = ch.gameObject;
        // The cheat panel starts hidden. Its buttons are plain Buttons named Cheats.<call>,
        // without GUI_ButtonState.
        ch.cheat = fUi("CheatPanel", ch.gameObject, false);
        // the mobile cheat panel: a button for each call of Cheats that the map runs
        foreach (string call in new string[] { "fAddMoney", "fAddHints", "fAddLifes", "fAddTrophies", "fFinishAll", "fFinishSelect", "fDeleteSave", "fBack" })
            fUi("Cheats." + call, ch.cheat).AddComponent<Button>();
        ch.activeScene = Scenes.map;
        ch.cam = cam.transform;
        ch.Shop = shop.ShopObject;
        ch.SBE = shop;
        ch.GMM = money;
        ch.selectLevel = d.LevelSelect;
    }

    static void fTrophies()
    {
        GameObject root = fUi("Trophies", null);
        // The header is this scene's only label, and it is enough for fBuild to make a
        // Localization object.
        fLabel("Header", root, "trophies_txt_header");
        TrophiesRoom tr = root.AddComponent<TrophiesRoom>();
        // Swipe reports to the TrophiesRoom here, as it reports to the HelpController in the help
        // window.
        root.AddComponent<Swipe>().TR = tr;
        // Four name and count texts, one pair per trophy slot, e.g. Trophy2 and Trophy2Count.
        tr.names = new Text[4];
        tr.counts = new Text[4];
        for (int i = 0; i < tr.names.Length; i++)
        {
            tr.names[i] = fText("Trophy" + i, root);
            tr.counts[i] = fText("Trophy" + i + "Count", root);
        }
        tr.pageText = fText("Page", root);
        fButton("TrophiesRoom.fPreviousPage", root);
        fButton("TrophiesRoom.fNextPage", root);
        fButton("TrophiesRoom.fBack", root);
    }
    #endregion
}
