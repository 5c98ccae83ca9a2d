/*
 * Builds each scene's objects in code and registers one loader per scene with EngineHost, in the
 * order Menu, Loading, Garage, GameScene1. Loading a scene calls the public static method of the
 * same name through reflection. Each builder makes the camera and click objects through Camera(),
 * places buttons with Button, Row and Page, and lets Wiring.Fill create a component's remaining
 * public fields. Fields set by hand before Fill are kept, while objects that Fill makes can only
 * be used after it, which is why some steps come after the Fill call. A button found by
 * GameObject.Find must already have been made.
 */
using System;
using UnityEngine;

/// <summary>
/// The scenes, built in code as their scene files would place and wire them, registered in build
/// order. Buttons are GUITextures named as ClickEventManager's cases.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // The layer must exist before Obstacle looks it up by name.
        EngineHost.AddLayer("Obstacle");
        foreach (string name in new[] { "Menu", "Loading", "Garage", "GameScene1" })
        {
            string scene = name;
            EngineHost.AddScene(scene, () =>
            {
                Console.WriteLine("scene " + scene + " loaded");
                // Scene names must match the builder method names exactly; Invoke gets null for
                // the target because the methods are static and take no arguments.
                typeof(Scenes).GetMethod(scene).Invoke(null, null);
            });
        }
    }

    public static void Menu()
    {
        // The red channel is given speed 2 and maximum 1, and the green and blue channels keep
        // all-zero values.
        ColorValue blink = Camera().AddComponent<ColorValue>();
        blink.blinkRed = true;
        blink._red = new ColorValues { speed = 2, colorMax = 1 };
        blink._green = new ColorValues();
        blink._blue = new ColorValues();

        MenuManager menu = new GameObject("MenuManager").AddComponent<MenuManager>();
        // Each page is hidden as soon as its MoveUIBase is added, so its buttons start two screen
        // widths to the right until CallStart slides it back.
        menu.settingsPage = Page("SettingsPage", 0.5f, "SettingsHome");
        menu.storePage = Page("StorePage", 0.6f, "StoreBack", "BUY 0", "BUY 1", "BUY 2", "BUY 3", "BUY 4", "BUY 5", "unlockAllCars", "unlockAllLevels");
        menu.creditsPage = Page("Credits", 0.4f, "infoBack");
        // This Find works because the credits page has just made "infoBack" as one of its buttons.
        menu.infoBackButton = GameObject.Find("infoBack").GetComponent<GUITexture>();
        menu.Menu_Rate = new GameObject("RatePopup");
        // The rate popup is a plain object rather than a Page, so its buttons do not slide and
        // MenuManager.Start only turns it on or off.
        Row(menu.Menu_Rate, 0.8f, "Menu_Rate", "Menu_Rate_Cancel");
        // Thirteen names at height 0.1 give x = (i + 1) / 14, so MenuPlay sits at about 0.07 and
        // BackFromOutSide at about 0.93.
        Row(null, 0.1f, "MenuPlay", "menu", "settings", "credit", "OutStore", "SOUND", "G SIGN", "leader board",
            "achievment", "more games", "shareBtn", "promo code", "BackFromOutSide");

        AudioEffect sound = new GameObject("AudioEffect").AddComponent<AudioEffect>();
        sound.soundButton = GameObject.Find("SOUND").GetComponent<GUITexture>();
        // Fill keeps the soundButton set above and makes soundOnTexture and soundOffTexture, named
        // after their fields, so the button starts showing the sound-on texture.
        sound.soundButton.texture = Wiring.Fill(sound).soundOnTexture;
        // LoadingCar runs after Fill, because Fill makes the car, skid mark and text that it
        // places.
        LoadingCar(Wiring.Fill(new GameObject("LoadingMovement").AddComponent<LoadingMovement>()));
        new GameObject("Services").AddComponent<BtnAct_AdsRelated>();
    }

    public static void Loading()
    {
        LoadingCar(Wiring.Fill(new GameObject("Loading").AddComponent<Loading>()));
    }

    /// <summary>
    /// The car starts at the left of the road, and the skid mark is hidden until it moves.
    /// </summary>
    static void LoadingCar(MonoBehaviour loading)
    {
        // Dynamic binding lets Loading and LoadingMovement share this code because they have
        // fields with the same names; a type without one of these fields fails at run time.
        dynamic parts = loading;
        // The car starts at the screen's left edge, just above the skid mark at 0.28.
        parts.car.transform.position = new Vector3(0, 0.3f, 0);
        parts.car.pixelInset = new Rect(0, 0, 120, 50);
        parts.roadSkidMark.transform.position = new Vector3(0, 0.28f, 0);
        parts.roadSkidMark.pixelInset = new Rect(0, 0, 800, 10);
        parts.roadSkidMark.enabled = false;
        parts._loadingText.transform.position = new Vector3(0.5f, 0.5f, 0);
        parts._loadingText.text = "Loading";
    }

    public static void Garage()
    {
        GameObject cam = Camera();
        cam.transform.position = new Vector3(0, 5, -20);
        GarageUIController garage = cam.AddComponent<GarageUIController>();
        // Fill gives the tutorial five step objects, tutoSteps1 to tutoSteps5.
        Wiring.Fill(cam.AddComponent<GarageTuto>());
        MenuCamera orbit = cam.AddComponent<MenuCamera>();
        orbit.distance = 10;
        orbit.yOffset = 3;
        orbit.speed = 0.5f;
        GameObject sounds = new GameObject("AudioManager");
        // The AudioSource sits on the same object as AudioManager.
        sounds.AddComponent<AudioSource>();
        Wiring.Fill(sounds.AddComponent<AudioManager>());
        new GameObject("Achievements").AddComponent<AchivementsManager>();

        GameObject stand = new GameObject("CarStand");
        orbit.target = stand.transform;
        garage.cars = new GameObject[5];
        garage.carImagesDown = new GameObject[5];
        // The three slide-in pages are CarPanel, the top bar and the stars bar; index 0 becomes
        // the parent of the car selection below.
        garage._animationParents = new[] { Page("CarPanel", 0.5f), Page("TopBar", 0.92f, "GarageOutStore"), Page("StarsBar", 0.8f) };
        garage.carSelectionPage = new GameObject("CarSelection");
        garage.carSelectionPage.transform.parent = garage._animationParents[0].transform;
        // Seven slots at height 0.5 put CarBack at 1/8 and CarFront at 7/8, with the five empty
        // names leaving the middle free.
        Row(garage.carSelectionPage, 0.5f, "CarBack", "", "", "", "", "", "CarFront");
        Row(garage.carSelectionPage, 0.35f, "", "", "", "", "BuyCash", "BuyGold");
        // A button's z is one more than its parent's z.
        garage.playButton = Button("CarSelectionPlay", 0.9f, 0.05f, garage.carSelectionPage).GetComponent<GUITexture>();
        for (int i = 0; i < 5; i++)
        {
            // The five cars are children of the stand that the orbit camera targets.
            garage.cars[i] = new GameObject("Car" + (i + 1));
            garage.cars[i].transform.parent = stand.transform;
            // The car buttons are placed at x 0.5, 0.8, 1.1, 1.4 and 1.7, so from the third one on
            // they start past the right edge of the screen.
            garage.carImagesDown[i] = Button("CAR" + (i + 1), 0.5f + 0.3f * i, 0.2f, garage.carSelectionPage);
        }
        Button("MissionBack", 0.05f, 0.92f, null);
        Button("BackFromOutSide", 0.95f, 0.92f, null);

        // The store page has one piece, PackRow. The packs row below is its child and gets
        // sideways dragging from SwipeScript.
        garage.storePage = Pieces("GarageStore", Page("PackRow", 0.6f));
        GameObject packs = new GameObject("Packs");
        packs.transform.parent = garage.storePage.pieces[0].transform;
        packs.AddComponent<SwipeScript>();
        Row(packs, 0.6f, "BUY 0", "BUY 1", "BUY 2", "BUY 3", "BUY 4", "BUY 5");
        // Each mission piece has five slots with its one button in a different slot: the second,
        // the third or the fourth.
        garage.missionSelctionPage = Pieces("MissionSelection", Page("StuntRunPiece", 0.5f, "", "StuntRun", "", "", ""),
            Page("GetAwayPiece", 0.5f, "", "", "GetAway", "", ""), Page("DestructionPiece", 0.5f, "", "", "", "Destruction", ""));
        // The card is kept so that the mission texts made by Fill can be attached to it
        // afterwards.
        MoveUIBase card = Page("MissionCard", 0.5f, "PrevMission", "", "", "NextMission");
        garage.missionInfoPage = Pieces("MissionInfo", card, Page("MissionPlayBar", 0.2f, "", "MissionPlay", ""));
        MissionInfoPage info = Wiring.Fill(garage.missionInfoPage.gameObject.AddComponent<MissionInfoPage>());
        // These texts exist only after the Fill above, and making them children of the card moves
        // them with it.
        info.missionNumber.transform.parent = card.transform;
        info.missionStars.transform.parent = card.transform;

        garage.unlockAllCarsPopup = Page("UnlockCarsPopup", 0.5f, "", "ClosePopUp", "unlockAllCarsPopUp", "");
        garage.unlockAllLevelsPopup = Page("UnlockLevelsPopup", 0.5f, "", "ClosePopUp", "unlockAllLevelsPopUp", "");
        // Eleven slots put each banner's button at x 1/12, with the other slots left empty.
        garage.unlockAllcarsSide = Page("CarsBanner", 0.7f, "unlockAllCars", "", "", "", "", "", "", "", "", "", "");
        garage.unlockAlllevelsSide = Page("LevelsBanner", 0.6f, "unlockAllLevels", "", "", "", "", "", "", "", "", "", "");
        garage.carNamesStrings = new[] { "Viper", "Comet", "Bolt", "Falcon", "Storm" };
        // Car 1 is the tutorial's free car; car 2 is unlocked by videos, out of reach of coins and gold.
        garage.carCostMoney = new[] { 0, 999999, 2000, 4000, 8000 };
        // The gold costs follow the same car order as the money costs.
        garage.carCostGold = new[] { 0, 99999, 20, 40, 80 };
        // Fill comes last so it keeps every field set above and only makes the ones still unset.
        Wiring.Fill(garage);
    }

    public static void GameScene1()
    {
        GameObject cam = Camera();
        GameObject road = new GameObject("Road");
        BoxCollider ground = road.AddComponent<BoxCollider>();
        // The centre and size give a ground box 40 wide whose top is at y 0 and which runs from z
        // 0 to z 100000.
        ground.center = new Vector3(0, -0.5f, 50000);
        ground.size = new Vector3(40, 1, 100000);

        GameObject player = new GameObject("Player");
        player.transform.position = new Vector3(0, 1, 0);
        CarController car = Wiring.Fill(new GameObject("Car").AddComponent<CarController>());
        car.transform.position = player.transform.position;
        // The car takes the player's position before it is parented, so it moves along when
        // GameManager moves the player forward.
        car.transform.parent = player.transform;
        car.boostValue = 40;
        car._state = CarController.CarState.normal;
        car.tutoLeftisPlaying = true;
        // The two lane targets are at x -7 and x 7, on either side of the centre lane.
        car.leftTarget.transform.position = new Vector3(-7, 1, 0);
        car.rightTarget.transform.position = new Vector3(7, 1, 0);
        // These objects were made by Fill; parenting them to the car makes them travel with it.
        foreach (GameObject part in new[] { car._camera, car.leftTarget, car.rightTarget, car.leftParticle, car.rightParticle })
        {
            part.transform.parent = car.transform;
        }
        car.leftParticle.SetActive(false);
        car.rightParticle.SetActive(false);
        CameraFollow follow = cam.AddComponent<CameraFollow>();
        follow.target = car.transform;

        // A wall of length 120 in the right lane runs from z 40 to 160, and the two blocks are 4
        // long at z 250 and z 450.
        Obstacle("Wall", 7, 40, 120);
        Obstacle("Block1", 0, 250, 4);
        Obstacle("Block2", -7, 450, 4);

        UIManager ui = new GameObject("UIManager").AddComponent<UIManager>();
        ui._ratePopUp = Page("RatePopUp", 0.7f, "RATE", "CANCEL", "LATER");
        ui.storePage = Page("PlayAreaStore", 0.8f, "", "PlayAreaBack", "");
        // Fill runs after the rate popup and store are set, so it only makes exitPopup, uiIntro,
        // failPage and pausePage, which the rows below then fill with buttons.
        Wiring.Fill(ui);
        Row(ui.exitPopup, 0.5f, "", "YESQUIT", "NOQUIT", "");
        Row(ui.uiIntro, 0.3f, "", "OKINTRO", "");
        Row(ui.failPage, 0.4f, "Home", "retry", "next", "Restart");
        Row(ui.pausePage, 0.6f, "", "resume", "");
        GameManager manager = new GameObject("GameManager").AddComponent<GameManager>();
        manager._cameraFollow = follow;
        manager._carSpeed = 40;
        manager.player = player;
        manager._uimanager = ui;
        Wiring.Fill(manager);
        // Fill made introCam as five objects, introCam1 to introCam5. Index 3 is hidden with the
        // effects until a crash uses them.
        foreach (GameObject off in new[] { manager.introCam[3], manager._blastParticle, manager._tailRenderParent })
        {
            off.SetActive(false);
        }
        // These pages stay hidden until GameFail or OnGamePause turns them on.
        foreach (GameObject off in new[] { ui.exitPopup, ui.failPage, ui.pausePage })
        {
            off.SetActive(false);
        }
        // Fill names the hint after its field, tutoHint, so it is renamed here.
        Wiring.Fill(new GameObject("TutoManager").AddComponent<TutoManager>()).tutoHint.name = "LeftSwipeHint";
        Button("GarageOutStorePlayArea", 0.9f, 0.92f, null);
        Button("BackFromOutSide", 0.05f, 0.92f, null);
    }

    /// <summary>
    /// The main camera, with its GUILayer, and the GUIClickEvents object, made first so that a
    /// click is read before the other scripts' Update.
    /// </summary>
    static GameObject Camera()
    {
        GameObject events = new GameObject("GUIClickEvents");
        events.AddComponent<GUIClickEvent>();
        events.AddComponent<ClickEventManager>();
        GameObject cam = new GameObject("Main Camera");
        // Camera.main looks for this tag, and GUIClickEvent hit-tests clicks through the GUILayer
        // added below.
        cam.tag = "MainCamera";
        cam.AddComponent<UnityEngine.Camera>();
        cam.AddComponent<GUILayer>();
        return cam;
    }

    static GameObject Button(string name, float x, float y, GameObject parent)
    {
        GameObject button = new GameObject(name);
        button.transform.position = new Vector3(x, y, parent == null ? 0 : parent.transform.position.z + 1);
        GUITexture picture = button.AddComponent<GUITexture>();
        // The inset centres an 80 by 40 pixel area on the button's position.
        picture.pixelInset = new Rect(-40, -20, 80, 40);
        // The texture is named after the button, and Show prints that name.
        picture.texture = new Texture { name = name };
        if (parent != null)
        {
            button.transform.parent = parent.transform;
        }
        return button;
    }

    /// <summary>
    /// Buttons spread evenly across the screen at height y; an empty name leaves a gap.
    /// </summary>
    static void Row(GameObject parent, float y, params string[] names)
    {
        for (int i = 0; i < names.Length; i++)
        {
            if (names[i] != "")
            {
                // Buttons go at x = (i + 1) / (n + 1): with three names they sit at 0.25, 0.5 and
                // 0.75.
                Button(names[i], (i + 1f) / (names.Length + 1), y, parent);
            }
        }
    }

    static MoveUIBase Page(string name, float y, params string[] buttons)
    {
        GameObject page = new GameObject(name);
        Row(page, y, buttons);
        // The MoveUIBase is added after the row, so the page slides out of view with its buttons
        // already attached.
        return page.AddComponent<MoveUIBase>();
    }

    static ButtonAnims Pieces(string name, params MoveUIBase[] pieces)
    {
        ButtonAnims page = new GameObject(name).AddComponent<ButtonAnims>();
        page.pieces = pieces;
        return page;
    }

    static void Obstacle(string name, float lane, float z, float length)
    {
        GameObject block = new GameObject(name);
        block.tag = "Obstacle";
        block.layer = LayerMask.NameToLayer("Obstacle");
        // Height 3 centred at y 1.5 puts the bottom on the road, and the centre at z + length / 2
        // makes the block run from z to z + length.
        block.transform.position = new Vector3(lane, 1.5f, z + length / 2);
        block.AddComponent<BoxCollider>().size = new Vector3(4, 3, length);
    }
}
