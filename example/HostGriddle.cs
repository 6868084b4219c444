/*
 * Builds the level, the story and the card mini-game as object trees by hand. Components are wired
 * by setting their fields directly, and the only timing the code adds is one sceneLoaded handler.
 * Each button gets the exact text that Host's press command compares with button and collider
 * names, arguments and " + " joins included. The level keeps its number animation in the static
 * gna, which fBoard and fClues read to print the board and its solved clues. Until a level has
 * been built, gna is null and fBoard prints nothing.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static partial class Host
{
    /// <summary>
    /// The level scene's number animation, read by the screen for the solved clues.
    /// </summary>
    static GriddleNumberAnimation gna;

    /// <summary>
    /// The level: its singletons wake first and GriddleLoader last, since it spawns the board from
    /// them. A 10x10 board lies at (x - 4.5, 4.5 - y), where the tutorial slides point.
    /// </summary>
    static void fGriddle()
    {
        GameObject root = fGo("Griddle", null), prefabs = fGo("Prefabs", null, false);
        Camera cam = fCamera(root);
        // Cameroid is given the same camera that fCamera made for this root.
        cam.gameObject.AddComponent<Cameroid>().mainCamera = cam;
        GameObject ui = fUi("Canvas", root);
        ui.AddComponent<Canvas>();
        ui.AddComponent<Canvaser>();
        // Board is the transform that the screen data, the finish and the spawner receive. Moved,
        // under it, parents the cells, sectors, prop layers and clue numbers, and the spawner gets
        // it as movedBoard.
        GameObject board = fGo("Board", root), moved = fGo("Moved", board), cells = fGo("Cells", moved);
        GameObject numbers = fGo("Numbers", moved), left = fGo("Left", numbers), up = fGo("Up", numbers);

        // prefabs: cell, clue number, coin, hint marker
        GriddleCell cell = fAdd<GriddleCell>("Cell", prefabs);
        cell.cellTransform = cell.transform;
        cell.cell = fAdd<SpriteRenderer>("Sprite", cell.gameObject);
        cell.shadow = fAdd<SpriteRenderer>("Shadow", cell.gameObject);
        cell.onHover = fAdd<SpriteRenderer>("Hover", cell.gameObject);
        cell.blink = fAdd<SpriteRenderer>("Blink", cell.gameObject);
        cell.paintCell = fAdd<SpriteRenderer>("Picture", cell.gameObject);
        cell.tutorialSelector = fAdd<SpriteRenderer>("Selector", cell.gameObject);
        cell.number = fAdd<TextMesh>("Count", cell.gameObject);
        cell.numberMesh = cell.number.gameObject.AddComponent<MeshRenderer>();
        // The collider sits on the cell object itself, and that is the object fCell puts under the
        // pointer.
        cell.theCollider = cell.gameObject.AddComponent<Collider2D>();
        // Blink, picture and tutorial selector start hidden; the other renderers stay enabled.
        cell.blink.enabled = cell.paintCell.enabled = cell.tutorialSelector.enabled = false;
        // The clue number prefab is a TextMeshPro. Spawned copies end in "(Clone)", and fShown
        // skips those, so clues reach the screen only through fBoard.
        TMPro.TextMeshPro number = fAdd<TMPro.TextMeshPro>("Number", prefabs);
        fAdd<SpriteRenderer>("Light", number.gameObject).enabled = false;
        Griddle_SpecialMoney_Animation coin = fAdd<Griddle_SpecialMoney_Animation>("Coin", prefabs);
        coin.money = coin.transform;
        coin.p = coin.gameObject.AddComponent<ParticleSystem>();
        Griddle_SingleToltip hint = fAdd<Griddle_SingleToltip>("HintMarker", prefabs);
        hint.toltip = hint.transform;

        Griddle_Desc gd = fArt(root.AddComponent<Griddle_Desc>());
        gd.money = coin.gameObject;
        gd.err = fImage("ErrorFlash", ui);
        gd.err.enabled = false;
        gd.show = new Color(1f, 0f, 0f, 1f);
        gd.time = 0.2f;
        Griddle_Bonus gb = root.AddComponent<Griddle_Bonus>();
        gb.bonusObject = fUi("Bonus", ui);
        gb.BonusBar = fImage("BonusBar", gb.bonusObject);
        gb.stars = gb.bonusObject.AddComponent<ParticleSystem>();
        gb.starsAmount = 10;
        gb.maxBonusNeed = 20;
        gb.minBonusNeed = 10;
        gb.bonusToNullTime = 2f;
        gb.bonusDecrementTime = 1f;
        gb.bonusMinValue = 0.05f;
        GriddleCellController gcc = root.AddComponent<GriddleCellController>();
        gcc.pain = fUi("Pain", ui, false);
        GriddleValidation gv = root.AddComponent<GriddleValidation>();
        Griddle_Button_Menu gbm = fArt(root.AddComponent<Griddle_Button_Menu>());
        Griddle_Errors ge = fArt(root.AddComponent<Griddle_Errors>());
        GameObject errors = fUi("Errors", ui);
        // There are six mistake images, Mistake0 to Mistake5, all under one Errors object that the
        // mobile customizer also receives.
        ge.ErrorsSprites = new Image[6];
        for (int i = 0; i < ge.ErrorsSprites.Length; i++)
            ge.ErrorsSprites[i] = fImage("Mistake" + i, errors);
        // Kept in the static field so that fBoard and fClues can reach the clue highlights after
        // the scene is built.
        gna = fArt(root.AddComponent<GriddleNumberAnimation>());
        gna.animTime = 0.3f;
        gna.fade = new Color(0.5f, 0.5f, 0.5f, 1f);
        gna.normal = Color.black;
        gna.selected = new Color(0f, 0f, 1f, 1f);
        GriddleAnimation ga = root.AddComponent<GriddleAnimation>();
        ga.startAnimationTime = ga.finishAnimationTime = 0.5f;
        ga.animationTimeout = 0.3f;
        ga.finishColorAnimationTime = 1f;
        ga.show = ga.showNumbers = Color.white;
        ga.hide = ga.hideNumbers = Color.clear;
        // There is one animated panel, shown at zero offset and hidden 300 units up.
        ga.panels = new RectTransform[] { (RectTransform)fUi("Panel", ui).transform };
        ga.showPanels = new Vector2[] { Vector2.zero };
        ga.hidePanels = new Vector2[] { new Vector2(0f, 300f) };
        GriddleAnimationFinish gaf = root.AddComponent<GriddleAnimationFinish>();
        gaf.GA = ga;
        gaf.GNA = gna;
        GriddleAnimationStart gas = root.AddComponent<GriddleAnimationStart>();
        gas.GA = ga;
        gas.pauseLockButton = fUi("PauseLock", ui, false);

        GriddleSpawnBoard gsb = root.AddComponent<GriddleSpawnBoard>();
        gsb.GA = ga;
        gsb.descPrefab = fAdd<SpriteRenderer>("Sector", prefabs).gameObject;
        gsb.cellPrefab = cell.gameObject;
        gsb.descsParent = fGo("Sectors", moved).transform;
        gsb.cellsParent = cells.transform;
        gsb.board = board.transform;
        gsb.movedBoard = moved.transform;
        gsb.descStep = new Vector2(5f, -5f);
        gsb.cellStep = new Vector2(1f, -1f);
        gsb.margin = new Vector2(-2f, 2f);
        gsb.scaleBoard = new float[] { 1f, 0.7f, 0.55f, 0.45f, 0.4f };
        // Five zero vectors, one for each of the five scaleBoard entries.
        gsb.centerBoard = new Vector2[5];
        gsb.cellFinishPosition = new Vector3(-2f, 2f, 0f);
        GriddleSpawnProops gsp = root.AddComponent<GriddleSpawnProops>();
        gsp.GA = ga;
        // There are four prop layers under Moved. Layer 0 also carries the number zoom renderer,
        // and layer 3 is the one GriddleFinish gets as proops.
        gsp.parents = new Transform[4];
        for (int i = 0; i < gsp.parents.Length; i++)
            gsp.parents[i] = fGo("Proops" + i, moved).transform;
        // All three kinds share one empty array.
        gsp.borderHorizontal = gsp.borderVertical = gsp.numberDesc = new GriddleProop[0];
        // a corner of the board's border, which the mobile clue panels push behind while they are out
        gsp.borderAngle = new GriddleProop[] { new GriddleProop { prefab = fAdd<SpriteRenderer>("Border", prefabs).gameObject, count = 1 } };
        // Each of these gets a single default GriddleProop.
        gsp.numberDescLeft = new GriddleProop[] { new GriddleProop() };
        gsp.numberDescUp = new GriddleProop[] { new GriddleProop() };
        gsp.proops = new GriddleProop[] { new GriddleProop() };
        GriddleSpawnNumbers gsn = root.AddComponent<GriddleSpawnNumbers>();
        gsn.GA = ga;
        gsn.GNA = gna;
        gsn.parent = numbers.transform;
        gsn.parentLeft = left.transform;
        gsn.parentUp = up.transform;
        gsn.prefab = number.gameObject;
        gsn.marginHor = new Vector2(-2f, 3f);
        // Horizontal clues step (1, 0.8) from margin (-2, 3), while vertical clues use the
        // mirrored step (-0.8, -1) from (-3, 2).
        gsn.stepHor = new Vector2(1f, 0.8f);
        gsn.marginVert = new Vector2(-3f, 2f);
        gsn.stepVert = new Vector2(-0.8f, -1f);

        // level UI: hints, pause, paint switch, shop, zoom
        Griddle_Button_Toltip tt = root.AddComponent<Griddle_Button_Toltip>();
        tt.GV = gv;
        tt.toltip = hint.gameObject;
        tt.toltipPos = fGo("HintStart", root).transform;
        tt.toltipPos.position = new Vector3(0f, 6f, 0f);
        // The three hint buttons are named after these calls. Each gets a TextMeshPro child for
        // gbm.toltip2, and its rect goes to the mobile customizer.
        string[] hints = { "Griddle_Button_Toltip.fToltipOne", "Griddle_Button_Toltip.fToltipLine", "Griddle_Button_Toltip.fToltipBlock" };
        gbm.toltip2 = new TMPro.TextMeshPro[3];
        RectTransform[] hintRects = new RectTransform[3];
        for (int i = 0; i < hints.Length; i++)
        {
            GUI_ButtonState hb = fButton(hints[i], ui);
            hintRects[i] = (RectTransform)hb.transform;
            gbm.toltip2[i] = fAdd<TMPro.TextMeshPro>(new string[] { "CellHints", "RowHints", "BlockHints" }[i], hb.gameObject);
        }
        // Both pause buttons carry the same call. fPointer stops at the first Button with that
        // name in hierarchy order, so a press fires the pointer handlers of this desktop one.
        GameObject pcPause = fButton("Griddle_Button_Menu.fShowMenu true", ui).gameObject;
        GameObject mobilePause = fButton("Griddle_Button_Menu.fShowMenu true", ui, false).gameObject;
        fButton("Griddle_Button_Menu.fShowShop", ui);
        // the desktop switcher of the mouse buttons, and the paint/cross clicker that works on mobile
        GameObject switcher = fButton("Griddle_Button_Menu.fSwitchPaintType", ui).gameObject;
        // The name joins two calls, so a press splits it on '+' and runs fSwitchPaintType first
        // and then fSwitchThumb, each through fPress.
        GUI_ButtonState sw = fButton("Griddle_Button_Menu.fSwitchPaintType + Griddle_Clicker_Thumb.fSwitchThumb", ui);
        Griddle_Clicker gc = fArt(sw.gameObject.AddComponent<Griddle_Clicker>());
        gc.image = sw.buttonImage;
        gc.button = sw.buttonButton;
        gc.text = fUi("SwitchText", sw.gameObject);
        gc.thumb = fUi("Thumb", sw.gameObject);
        Griddle_Clicker_Thumb th = gc.thumb.AddComponent<Griddle_Clicker_Thumb>();
        th.thumb = (RectTransform)gc.thumb.transform;
        th.ok = new Vector2(-20f, 0f);
        th.cross = new Vector2(20f, 0f);
        th.speed = 200f;
        Griddle_MobileGuiCostomize mg = root.AddComponent<Griddle_MobileGuiCostomize>();
        mg.switcher = switcher;
        mg.pcPause = pcPause;
        mg.mobilePause = mobilePause;
        mg.errors = errors;
        mg.errorsLine = fUi("ErrorsLine", ui);
        mg.hints = hintRects;
        // One place per hint rect, stacked at x 300 with y 100, 0 and -100.
        mg.hintsPos = new Vector2[] { new Vector2(300f, 100f), new Vector2(300f, 0f), new Vector2(300f, -100f) };
        mg.text = new RectTransform[0];
        mg.textPos = new Vector2[0];
        mg.hider = fImage("Hider", ui);
        // cp.cancel is read with GetComponent, so it gets the Image that fImage put on the Cancel
        // object.
        Griddle_CancelPaint cp = fImage("Cancel", ui).gameObject.AddComponent<Griddle_CancelPaint>();
        cp.GCC = gcc;
        cp.cancel = cp.GetComponent<Image>();
        cp.toltipText = fText("CancelTip", cp.gameObject);
        cp.toltipBack = fImage("CancelTipBack", cp.gameObject);
        cp.bonusBar = (RectTransform)gb.bonusObject.transform;
        Griddle_ScreenData gsd = root.AddComponent<Griddle_ScreenData>();
        gsd.board = board.transform;
        // The board's move steps are limited to -5..5 on each axis, and its scale to 1..3.
        gsd.moveSensivity = new Vector2(10f, 10f);
        gsd.minMoveStep = new Vector2(-5f, -5f);
        gsd.maxMoveStep = new Vector2(5f, 5f);
        gsd.minScale = 1f;
        gsd.maxScale = 3f;
        gsd.scaleSensivity = 0.01f;
        gsd.wheelSensivity = 1f;
        Griddle_Mover gm = root.AddComponent<Griddle_Mover>();
        gm.GSD = gsd;
        Griddle_Scaler gs = root.AddComponent<Griddle_Scaler>();
        gs.GSD = gsd;
        gs.GM = gm;
        // Index 0 zooms in by 0.5 and index 1 zooms out by 0.5. fOnScreen maps OnPointerUp to
        // OnPointerDown on both sides, so pressing either handler of a zoom button matches it.
        gs.zoomPhus = fZoom(gs, 0, 0.5f, ui);
        gs.zoomMinus = fZoom(gs, 1, -0.5f, ui);
        Griddle_ZoomerNumberDesk zd = root.AddComponent<Griddle_ZoomerNumberDesk>();
        zd.time = 0.3f;
        zd.left = left.transform;
        zd.up = up.transform;
        zd.GZNR = gsp.parents[0].gameObject.AddComponent<Griddle_ZoomerNumberRenderer>();
        for (int i = 0; i < 2; i++)
        {
            // The index in the name makes fPress pick the i-th active Griddle_ZoomerNumberButton.
            // Button 0 moves the left clue panel and button 1 the top one.
            GUI_ButtonState zb = fButton("Griddle_ZoomerNumberButton#" + i + ".OnPointerDown", ui);
            Griddle_ZoomerNumberButton z = zb.gameObject.AddComponent<Griddle_ZoomerNumberButton>();
            z.GZN = zd;
            z.zoomerType = (ZoomerDesk)i;
            // the game sets point's world position and gives its local one to the panel, so it shares the panels' parent
            z.point = fGo("Point", numbers).transform;
            // pointGui is the edge of the screen that the panel is hidden past (the left one, the top one), placed
            // as the canvas lays it out once the scene has woken and its Zoomer has fitted the camera
            Transform edge = z.pointGui = fGo("PointGui", zb.gameObject).transform;
            // For a 1920x1080 screen this gives (0, 540) for the left edge and (960, 1080) for the
            // top edge.
            Vector3 at = i == 0 ? new Vector3(0f, Screen.height / 2f, 0f) : new Vector3(Screen.width / 2f, Screen.height, 0f);
            // place is set to null first so that the lambda can refer to itself. It unsubscribes
            // after the first sceneLoaded, so the edge is placed only once for each build.
            UnityAction<Scene, LoadSceneMode> place = null;
            place = (scene, mode) => { edge.position = cam.ScreenToWorldPoint(at); UnityEngine.SceneManagement.SceneManager.sceneLoaded -= place; };
            UnityEngine.SceneManagement.SceneManager.sceneLoaded += place;
            z.desk = i == 0 ? left.transform : up.transform;
            z.buttonImage = zb.buttonImage;
            z.buttonButton = zb.buttonButton;
        }

        // windows of the level
        LifeController lc = gbm.LC = gv.LC = fLives(ui);
        Trophies_GUI tg = gbm.TW = fTrophyWindow(ui);
        Shop_ButtonEngine shop = fShop(ui, tg, lc, null);
        gbm.Shop = shop.ShopObject;
        // The strings after the window's key are the calls of its buttons, in the same text a
        // press uses.
        gbm.MenuPause = fWindow("MenuPause", ui, "game_btn_pause", "Griddle_Button_Menu.fShowMenu false", "Griddle_Button_Menu.fShowRestartWindow true", "Griddle_Button_Menu.fShowToMapWindow true");
        gbm.OkCancel = fWindow("OkCancel", ui);
        gbm.OkCancelText = fText("OkCancelText", gbm.OkCancel);
        gbm.failWindow = fWindow("Fail", ui, "game_dlg_fail", "Griddle_Button_Menu.fRestartAfterFail", "Griddle_Button_Menu.fToMapAfterFail");
        gbm.toMapWindow = fWindow("ToMap", ui, "game_btn_to_map", "Griddle_Button_Menu.fToMap", "Griddle_Button_Menu.fShowToMapWindow false");
        // The freemium to-map and restart windows carry the same calls as the premium ones.
        gbm.toMapFreemiumWindow = fWindow("ToMapFreemium", ui, "game_btn_to_map", "Griddle_Button_Menu.fToMap", "Griddle_Button_Menu.fShowToMapWindow false");
        gbm.restartWindow = fWindow("Restart", ui, "game_btn_restart", "Griddle_Button_Menu.fRestart", "Griddle_Button_Menu.fShowRestartWindow false");
        gbm.restartFreemiumWindow = fWindow("RestartFreemium", ui, "game_btn_restart", "Griddle_Button_Menu.fRestart", "Griddle_Button_Menu.fShowRestartWindow false");
        // The dismiss button joins two calls, so closing the window also runs fPause false.
        gbm.buyHintsWindow = fWindow("BuyHints", ui, "game_dlg_no_hints", "Griddle_Button_Menu.fShowShop", "Griddle_Button_Menu.fShowBuyHintsWindow false + Griddle_Button_Menu.fPause false");
        gbm.buyLifesWindow = fWindow("BuyLives", ui, "lifes_dlg_no_lifes", "Griddle_Button_Menu.fShowShop", "Griddle_Button_Menu.fShowBuyLifesWindow false + Griddle_Button_Menu.fPause false");
        // The same Continue object is handed to GriddleFinish.
        gbm.Continue = fButton("Griddle_Button_Menu.fShowFinish", ui, false).gameObject;
        gbm.Finish = fWindow("Finish", ui, null, "Griddle_Button_Menu.fFinishToMap", "Griddle_Button_Menu.fNextLevel", "Griddle_Button_Menu.fRestart");
        gbm.endPos = fGo("CoinTarget", root).transform;
        // The coin target is placed at (-6, 4) in world space.
        gbm.endPos.position = new Vector3(-6f, 4f, 0f);
        gbm.leftPanel = fAdd<SpriteRenderer>("LeftPanel", root);
        gbm.canvases = new GameObject[0];
        gbm.Finish.AddComponent<Griddle_FinishText>().text = fText("FinishHeader", gbm.Finish);
        GriddleSaveLevel sl = fArt(gbm.Finish.AddComponent<GriddleSaveLevel>());
        sl.AllMoney = fText("TotalCoins", gbm.Finish);
        sl.Money = fText("LevelCoins", gbm.Finish);
        sl.Hints = fText("HintsUsed", gbm.Finish);
        sl.Mistakes = fText("Mistakes", gbm.Finish);
        sl.Time = fText("Time", gbm.Finish);
        sl.BestTime = fText("BestTime", gbm.Finish);
        // Three stars. StarSprite is not allocated here, so GriddleSaveLevel must already hold at
        // least three slots. fScreen reports the active starAnim objects as the star count.
        sl.starAnim = new GameObject[3];
        for (int i = 0; i < sl.starAnim.Length; i++)
        {
            sl.StarSprite[i] = fImage("StarPlace" + i, gbm.Finish);
            sl.starAnim[i] = fUi("Star" + i, gbm.Finish, false);
        }
        sl.StarTime = 0.3f;
        sl.trophieWindow = tg.trophiesWindow;
        GriddleFinish gf = root.AddComponent<GriddleFinish>();
        gf.GA = ga;
        gf.GAF = gaf;
        gf.GSL = sl;
        gf.GSB = gsb;
        gf.GSP = gsp;
        gf.GSD = gsd;
        gf.GS = gs;
        gf.board = board.transform;
        gf.cells = cells.transform;
        gf.proops = gsp.parents[3];
        gf.Continue = gbm.Continue;
        gf.decrementMusick = 0.2f;
        // The validator and the cell controller share the one number animation.
        gv.GNA = gcc.GNA = gna;
        gv.GF = gf;
        gcc.GV = gv;
        gcc.GD = gd;
        root.AddComponent<GriddleTimer>();
        BackgroundController bc = fArt(root.AddComponent<BackgroundController>());
        bc.background2 = fAdd<SpriteRenderer>("Background", root);

        // tutorial: the controller, its data and the four tutorials with their slides
        GameObject tut = fUi("Tutorial", ui);
        Tutorial_Controller tc = tut.AddComponent<Tutorial_Controller>();
        Tutorial_Animations ta = tc.TA = fArt(tut.AddComponent<Tutorial_Animations>());
        ta.GCP = cp;
        ta.GCC = gcc;
        Tutorial_Data td = tc.TD = fArt(tut.AddComponent<Tutorial_Data>());
        td.tutorialUI = fUi("TutorialUI", tut, false);
        td.text = fText("TutorialText", td.tutorialUI);
        td.ok = fButton("Tutorial_Controller.fNextSlide", td.tutorialUI).gameObject;
        fButton("Tutorial_Controller.fShowCloseWindow", td.tutorialUI);
        td.tutorialSkiper = fWindow("TutorialStart", tut, null, "Tutorial_Controller.fTutorialStart", "Tutorial_Controller.fShowCloseWindow");
        tc.closeWindow = fWindow("TutorialClose", tut, null, "Tutorial_Controller.fTutorialClose", "Tutorial_Controller.fHideCloseWindow");
        td.tutorialSpritesUI = fUi("TutorialSpritesUI", tut, false);
        td.tutorialSprites = fGo("TutorialSprites", root, false);
        td.arrows = new Transform[] { fGo("Arrow0", td.tutorialSprites).transform, fGo("Arrow1", td.tutorialSprites).transform };
        td.arrowsUI = new RectTransform[] { (RectTransform)fUi("ArrowUI0", td.tutorialUI).transform, (RectTransform)fUi("ArrowUI1", td.tutorialUI).transform };
        td.hand = fAdd<SpriteRenderer>("Hand", td.tutorialSprites).transform;
        td.mouseRender = fAdd<SpriteRenderer>("Mouse", td.tutorialSprites);
        td.mouse = td.mouseRender.transform;
        td.mouse2 = fGo("Finger", td.tutorialSprites).transform;
        td.shop = shop.ShopObject;
        // The number of hiders comes from Tutorial_Data's own array and is not set here.
        for (int i = 0; i < td.hiders.Length; i++)
            td.hiders[i] = fUi("Hider" + i, td.tutorialUI);
        // Each tutorial is added to the controller's object and filled by its slide builder.
        tc.TFL0 = fTutorial<Tutorial_Free_Level0>(tc, TutorialSlides.FreeLevel0);
        tc.TFL1 = fTutorial<Tutorial_Free_Level1>(tc, TutorialSlides.FreeLevel1);
        tc.TFL6 = fTutorial<Tutorial_Free_Level6>(tc, TutorialSlides.FreeLevel6);
        tc.TPL0 = fTutorial<Tutorial_Prem_Level0>(tc, TutorialSlides.PremLevel0);

        Cheats ch = fAdd<Cheats>("Cheats", root);
        // The cheat panel is passed false.
        ch.cheat = fUi("CheatPanel", ch.gameObject, false);
        // the mobile cheat panel: a button for each call of Cheats that the level runs
        foreach (string call in new string[] { "fAddMoney", "fAddHints", "fAddLifes", "fAddTrophies", "fFinishLevel", "fBack" })
            fUi("Cheats." + call, ch.cheat).AddComponent<Button>();
        ch.activeScene = Scenes.level;
        ch.cam = cam.transform;
        ch.Shop = shop.ShopObject;
        ch.SBE = shop;
        ch.GV = gv;
        GriddleLoader gl = root.AddComponent<GriddleLoader>();
        gl.GA = ga;
        gl.GSB = gsb;
        gl.GSP = gsp;
        gl.GSN = gsn;
        gl.GV = gv;
        gl.MainTeme = fMusic(prefabs, true);
        // after the loader, so that its Awake shows the coins the loader set or restored
        Griddle_ShowMoney sm = root.AddComponent<Griddle_ShowMoney>();
        sm.money = fText("Coins", ui);
        tt.G_SM = gcc.G_SM = sm;
    }

    /// <summary>
    /// The speed is step and speedMove is twice step, for example 0.5 gives 1.0 and -0.5 gives
    /// -1.0.
    /// </summary>
    static GUI_ButtonState fZoom(Griddle_Scaler gs, int i, float step, GameObject parent)
    {
        GUI_ButtonState b = fButton("Griddle_Scaler_Pointer#" + i + ".OnPointerUp", parent);
        Griddle_Scaler_Pointer p = b.gameObject.AddComponent<Griddle_Scaler_Pointer>();
        p.GS = gs;
        p.speed = step;
        p.speedMove = step * 2f;
        return b;
    }

    /// <summary>
    /// The constraint means all four tutorial types share Tutorial_Free_Level0's TC field. TC is
    /// set before the slides run, so the slide builders can use it.
    /// </summary>
    static T fTutorial<T>(Tutorial_Controller tc, Action<T> slides) where T : Tutorial_Free_Level0
    {
        T t = tc.gameObject.AddComponent<T>();
        t.TC = tc;
        slides(t);
        return t;
    }

    /// <summary>
    /// A story between packs: pages advance on any key, the quest item is clicked to open it and
    /// to use it. Entry i is packsOfDialogues[i] of LoadStats.
    /// </summary>
    static void fDialogue()
    {
        GameObject root = fUi("Dialogue", null), prefabs = fGo("Prefabs", null, false);
        Dialogues_Controller dc = root.AddComponent<Dialogues_Controller>();
        dc.MainTeme = fMusic(prefabs, true);
        dc.showText = fText("Story", root);
        dc.buttonText = fText("NextText", root);
        // Passed false.
        dc.questItem = new GameObject[] { fGo("QuestItem", root, false) };
        for (int i = 0; i < 2; i++)
        {
            // These are collider buttons, not UI Buttons: fOnScreen matches a BoxCollider by its
            // name, and fScreen lists it among the buttons because the name has no "(Clone)". With
            // the index, fPress picks the first or the second Dialogues_Button, whose signatures
            // are Open and UseItem.
            Dialogues_Button db = fAdd<Dialogues_Button>("Dialogues_Button#" + i + ".OnMouseDown", dc.questItem[0]);
            db.gameObject.AddComponent<BoxCollider>();
            db.DC = dc;
            db.signature = i == 0 ? "Open" : "UseItem";
        }
        dc.background = fAdd<SpriteRenderer>("Background", root);
        dc.anim = root.AddComponent<Animator>();
        dc.winAnim = fAdd<Animator>("Win", root);
        dc.winSound = root.AddComponent<AudioSource>();
        // Two stories, for packs 1 and 3, keyed dialog_txt_0_ and dialog_txt_1_.
        dc.data = new Dialogues_Data[] { fStory(1, "dialog_txt_0_"), fStory(3, "dialog_txt_1_") };
    }

    static Dialogues_Data fStory(int pack, string key)
    {
        // Each story has three pages with the quest item on page 1 and background sprite "story"
        // plus the pack, for example "story3". The page keys append the index, giving
        // dialog_txt_1_0 to dialog_txt_1_2.
        Dialogues_Data d = new Dialogues_Data { pack = pack, itemPage = 1, background = fSprite("story" + pack), pages = new Dialogues_Pages[3] };
        for (int i = 0; i < d.pages.Length; i++)
            d.pages[i] = new Dialogues_Pages { key = key + i, animation = "talk", lockScreen = 0.5f };
        return d;
    }

    /// <summary>
    /// Pairs of cards; a card turns in 1.5 s, so a pair that does not match is still seen face up
    /// when the screen is printed after a press.
    /// </summary>
    static void fMiniGame()
    {
        GameObject root = fUi("MiniGame", null), prefabs = fGo("Prefabs", null, false);
        MiniGame_Controller mc = root.AddComponent<MiniGame_Controller>();
        mc.MainTeme = fMusic(prefabs, true);
        // Three card prefabs numbered 0 to 2, each with a BoxCollider. Spawned copies end in
        // "(Clone)", so fScreen leaves them out of the button list and lists them by place
        // instead.
        mc.CardPrefab = new GameObject[3];
        for (int i = 0; i < mc.CardPrefab.Length; i++)
        {
            MiniGame_Card c = fAdd<MiniGame_Card>("Card" + i, prefabs);
            c.Number = i;
            c.Speed = 120f;
            c.Click = c.gameObject.AddComponent<BoxCollider>();
            mc.CardPrefab[i] = c.gameObject;
        }
        // A 3x2 table has places 0 to 5. fPlace turns a position back into a place: a card at (0,
        // -1) gives i = (0 + 2) / 2 = 1 and j = (-1 - 1) / -2 = 1, so its place is 1 * 3 + 1 = 4.
        mc.cardPerLine = 3;
        mc.cardPerColum = 2;
        mc.startPos = new Vector2(-2f, 1f);
        mc.step = new Vector2(2f, -2f);
        mc.finishTime = 1f;
        mc.TGUI = fTrophyWindow(root);
        // The to-map button sits inside the trophy window that the mini-game controller gets.
        fButton("MiniGame_Controller.fToMap", mc.TGUI.trophiesWindow);
        MiniGame_MenuPause mp = root.AddComponent<MiniGame_MenuPause>();
        mp.menu = fWindow("Menu", root, "game_btn_pause", "MiniGame_MenuPause.fShowMenu false", "MiniGame_MenuPause.fShowReplay true", "MiniGame_MenuPause.fShowToMap true");
        mp.replay = fWindow("Replay", root, "game_btn_restart", "MiniGame_MenuPause.fReplay", "MiniGame_MenuPause.fShowReplay false");
        mp.toMap = fWindow("ToMap", root, "game_btn_to_map", "MiniGame_MenuPause.fToMap", "MiniGame_MenuPause.fShowToMap false");
        // The rules window uses rulesText, which shows the default rules key or the finish key.
        mp.rules = fWindow("Rules", root, null, "MiniGame_MenuPause.fShowRules false");
        mp.rulesText = fText("RulesText", mp.rules);
        mp.defaultTextKey = "minigame_txt_rules";
        mp.finishTextKey = "minigame_txt_rules_finish";
        // This button on the root is the only way to open the pause menu.
        fButton("MiniGame_MenuPause.fShowMenu true", root);
    }
}
