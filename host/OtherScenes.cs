// The six scenes besides play, built in code: the objects their scripts find by tag, name, child
// index and public field, with the game's components on them. Sprites and texts are blank.
using AlviTra;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each public method builds one whole scene, and Program pairs it with a scene name. Every scene
/// begins with Music and most with Camera. Scripts get their references in three ways: by direct
/// assignment, by Build.Fill for fields still unset, and by Into, which regroups what Fill made
/// under the panel that shows it.
/// </summary>
public static class OtherScenes
{
    /// <summary>
    /// The order of steps matters here. The sprites come first, one per characterNames entry, so
    /// that sprite i matches page i. Buttons, scroll view, countdown and diamonds are assigned
    /// before Build.Fill(select), so Fill creates children only for the fields still unset. Into
    /// then runs on those Fill-made objects.
    /// </summary>
    public static void SelectCharaterScene()
    {
        Music();
        GameObject cam = Camera();
        cam.AddComponent<characterService>().characterImages = Sprites();
        SelectBtnScript select = cam.AddComponent<SelectBtnScript>();
        select.mainCamera = cam;
        select.DiamondsObject = Diamonds();

        // The pages: one container per character, named after it, holding its image, its name
        // label (whose second child is the multiplier label) and its description.
        GameObject scroll = Build.Obj("ScrollView");
        ScrollRect rect = scroll.AddComponent<ScrollRect>();
        rect.content = (RectTransform)Build.Obj("Content", scroll.transform).transform;
        ScrollBigger bigger = scroll.AddComponent<ScrollBigger>();
        bigger.mainCamera = cam;
        // Slot i holds page i's image object, so the pages follow the order of characterNames.
        bigger.characters = new GameObject[characterService.characterNames.Length];
        for (int i = 0; i < bigger.characters.Length; i++)
        {
            // The page is named after characterNames[i], but its label shows displayNames[i]. The
            // loop is bounded by characterNames, so displayNames needs at least that many entries.
            Transform box = Build.Obj(characterService.characterNames[i], rect.content).transform;
            bigger.characters[i] = Build.Obj("image", box);
            Transform label = Build.Obj("name", box).transform;
            Build.Obj("text", label).AddComponent<Text>().text = characterService.displayNames[i];
            Build.Obj("multiplyer", label);
            Build.Obj("description", box).AddComponent<Text>();
        }
        scroll.AddComponent<ScrollSnapRect>();
        // scrollSnap is the scroll view object itself, and characterContainer is the content
        // object whose children are the pages.
        select.scrollSnap = scroll;
        select.characterContainer = rect.content.gameObject;

        select.buyBtn = Build.Obj("buyBtn", cam.transform);
        Build.Obj("price", select.buyBtn.transform).AddComponent<Text>();
        select.watchBtn = Build.Obj("watchBtn", cam.transform);
        select.watchBtn.AddComponent<Button>();
        Build.Obj("count", select.watchBtn.transform).AddComponent<Text>();
        // mainCamera is set before Fill, so Fill leaves it and fills only the countdown's other
        // unset fields, as children of the countDown object.
        countDown timer = Build.Obj("countDown", cam.transform).AddComponent<countDown>();
        timer.mainCamera = cam;
        Build.Fill(timer);
        select.countDownObj = timer.gameObject;
        // Fill parents new objects to the component's own transform, so everything made for select
        // hangs under the camera.
        Build.Fill(select);
        Into(select.watchBtn, select.watchBtnLabel, select.VideoNotAvailableTxtObject);
        // multiplyer is a Fill-made child, moved under multiplyerObject so that it hides with it.
        Into(select.multiplyerObject, select.multiplyer);
        Build.Obj("backBtn").AddComponent<backToMenu>();
        cam.AddComponent<helpScript>();
    }

    public static void Reward()
    {
        Music();
        GameObject cam = Camera();
        cam.AddComponent<characterService>().characterImages = Sprites();
        // characterImages gets one blank sprite per character, the same as in the select scene.
        WheelScript wheel = cam.AddComponent<WheelScript>();
        wheel.mainCamera = cam;
        wheel.diamondsObject = Diamonds();

        // The wheel turns its eight panels; each panel shows its value on a child Text, and the
        // odd ones also have a character panel with an image.
        wheel.wheel = Build.Obj("wheel");
        SpinThingyScript spin = wheel.wheel.AddComponent<SpinThingyScript>();
        spin.mainCamera = cam;
        spin.wheelPointer = Build.Obj("wheelPointer");
        Transform w = wheel.wheel.transform;
        // Panel returns the panel and, through out, sets the wheel's value field to that panel's
        // "value" Text. Only panels 1, 3, 5 and 7 get character panels, built with image true so
        // an "image" child comes before the value.
        wheel.panel1diamond = Panel(w, "panel1diamond", out wheel.panel1diamondValue);
        wheel.panel2diamond = Panel(w, "panel2diamond", out wheel.panel2diamondValue);
        wheel.panel3diamond = Panel(w, "panel3diamond", out wheel.panel3diamondValue);
        wheel.panel4diamond = Panel(w, "panel4diamond", out wheel.panel4diamondValue);
        wheel.panel5diamond = Panel(w, "panel5diamond", out wheel.panel5diamondValue);
        wheel.panel6diamond = Panel(w, "panel6diamond", out wheel.panel6diamondValue);
        wheel.panel7diamond = Panel(w, "panel7diamond", out wheel.panel7diamondValue);
        wheel.panel8diamond = Panel(w, "panel8diamond", out wheel.panel8diamondValue);
        wheel.panel1character = Panel(w, "panel1character", out wheel.panel1characterTime, true);
        wheel.panel3character = Panel(w, "panel3character", out wheel.panel3characterTime, true);
        wheel.panel5character = Panel(w, "panel5character", out wheel.panel5characterTime, true);
        wheel.panel7character = Panel(w, "panel7character", out wheel.panel7characterTime, true);

        // Both buttons are assigned before Fill so that Fill does not replace them;
        // WatchToDoubleBtn starts hidden.
        wheel.videoAdButton = Build.Obj("videoAdButton", cam.transform);
        wheel.videoAdButton.AddComponent<Button>();
        wheel.WatchToDoubleBtn = Build.Obj("WatchToDoubleBtn", cam.transform);
        wheel.WatchToDoubleBtn.AddComponent<Button>();
        wheel.WatchToDoubleBtn.SetActive(false);
        Build.Fill(wheel);
        // These Into calls need Fill to have created actionPanel, RewardCoin, RewardChar and
        // rewardDialog. RewardCoin and RewardChar receive their own children first, then move
        // under rewardDialog, so the whole reward tree hides with the dialog.
        Into(wheel.actionPanel, wheel.coinsToBuySpin, wheel.videoAdButton, wheel.videoNotAvailable);
        Into(wheel.RewardCoin, wheel.coinAmount);
        Into(wheel.RewardChar, wheel.charImage, wheel.charName, wheel.charDescription, wheel.charSelectedButonTxt);
        Into(wheel.rewardDialog, wheel.RewardCoin, wheel.RewardChar, wheel.CharSelected, wheel.WatchToDoubleBtn, wheel.adUnavailableTxtDouble);
        // spinPanel and exitButton are used without being assigned here, so both must be fields
        // that Fill has just set.
        Build.Obj("spinButton", wheel.spinPanel.transform).AddComponent<wobble>();
        wheel.exitButton.AddComponent<backToMenu>();
        cam.AddComponent<helpScript>();

        // The arrow keys spin the wheel model; its own renderer shows the motion.
        GameObject model = Build.Obj("wheelModel");
        model.AddComponent<Rigidbody>();
        ExampleWheelController controller = model.AddComponent<ExampleWheelController>();
        // The controller is added after the Rigidbody it drives, with acceleration fixed at 100.
        controller.acceleration = 100f;
        controller.motionVectorRenderer = model.AddComponent<MeshRenderer>();
    }

    public static void HighscoresAndLeaderboards()
    {
        Music();
        Camera().AddComponent<HighscoresAndLeaderboeards>();
        // false: the achievement list starts hidden in this scene.
        Achievements(false);
    }

    public static void Shop()
    {
        Music();
        GameObject cam = Camera();
        ShopScript shop = cam.AddComponent<ShopScript>();
        // The diamonds object is assigned before Fill so it is kept; Fill then makes the modal,
        // panel, buttons and coin entries.
        shop.coinTextObject = Diamonds();
        Build.Fill(shop);
        Into(shop.coinsModal, shop.coinNumber);
        // Three buy buttons and three coin entries move under contentPanel and hide with it.
        Into(shop.contentPanel, shop.btnCoins100, shop.btnCoins500, shop.btnCoins2000, shop.coins100, shop.coins500, shop.coins2000);
        setAdsUI ads = cam.AddComponent<setAdsUI>();
        // Only the first canvas and content slots of setAdsUI are set in this scene; the back
        // button sits inside that content.
        ads.scalingCanvas1 = Build.Obj("Canvas");
        ads.scalingCanvas1.AddComponent<CanvasScaler>();
        ads.canvasContent1 = Build.Obj("content", ads.scalingCanvas1.transform);
        Build.Obj("backBtn", ads.canvasContent1.transform).AddComponent<backToMenu>();
    }

    public static void Menu()
    {
        Music();
        // The camera looks down at the sweeping player as play's does, steep enough for cameraMove2 to follow.
        GameObject cam = Camera();
        // 48 degrees is the rotateFrom angle that the play scene sets.
        cam.transform.rotation = Quaternion.Euler(48f, 0f, 0f);
        menuScript menu = cam.AddComponent<menuScript>();
        // playerObject is assigned before Fill(menu), so Fill does not add a second player;
        // cameraMove2 then targets this same transform.
        menu.playerObject = Build.Obj("Player");
        Build.Fill(menu);
        cam.AddComponent<restartScript>();
        cam.AddComponent<helpScript>();
        cameraMove2 follow = cam.AddComponent<cameraMove2>();
        follow.MainCamera = cam;
        follow.target = menu.playerObject.transform;
        // Fill runs after MainCamera and target are set, so it creates only the follower's
        // remaining fields.
        Build.Fill(follow);
        cam.AddComponent<MainScriptLevels>();
        cam.AddComponent<UserStateService>();
    }

    public static void JurnalAchievements()
    {
        Music();
        GameObject cam = Camera();
        cam.AddComponent<AchivementsCloseScript>();
        cam.AddComponent<AchievementTester>();
        // true: here the achievement list is visible from the start.
        Achievements(true);
    }

    private static GameObject Camera()
    {
        // Tagged MainCamera so that scripts looking the camera up by tag find it.
        return Build.Obj("Main Camera", null, "MainCamera");
    }

    // The music object: its own AudioSource plays the music, its fields the effects. The copy the
    // play scene kept alive is found first, and this one destroys itself on Start.
    private static void Music()
    {
        // Tagged music so that the lookup for an existing music object finds it.
        GameObject music = Build.Obj("music", null, "music");
        music.AddComponent<AudioSource>();
        Build.Fill(music.AddComponent<BackgroundMusicService>());
    }

    // Moves objects that Fill made under the panel that shows them, so they hide with it.
    private static void Into(GameObject parent, params Object[] children)
    {
        // Each child must be a GameObject or a Component. A null child, meaning a field Fill did
        // not set, throws. SetParent with false keeps the local position and scale, not the world
        // ones.
        foreach (Object child in children)
        {
            (child is GameObject go ? go.transform : ((Component)child).transform).SetParent(parent.transform, false);
        }
    }

    private static GameObject Diamonds()
    {
        GameObject diamonds = Build.Obj("Diamonds");
        // The handler is filled on its own object, which the caller stores as the scene's diamonds
        // object.
        Build.Fill(diamonds.AddComponent<DiamondsHandler>());
        return diamonds;
    }

    // The journal canvas and its achievement list, shown or not at the start.
    private static void Achievements(bool shown)
    {
        GameObject canvas = Build.Obj("JournalCanvas");
        AchievementUIList list = Build.Obj("achievementPanel", canvas.transform).AddComponent<AchievementUIList>();
        // Fill runs while the panel is still active, and the panel is hidden only afterwards;
        // JournalCanvas is then given the list component.
        Build.Fill(list);
        list.gameObject.SetActive(shown);
        canvas.AddComponent<JournalCanvas>().achievementPanel = list;
    }

    private static GameObject Panel(Transform wheel, string name, out Text value, bool image = false)
    {
        GameObject panel = Build.Obj(name, wheel);
        if (image)
        {
            Build.Obj("image", panel.transform).AddComponent<Image>();
        }
        // Every panel gets a "value" Text; it is the last child, after any image.
        value = Build.Obj("value", panel.transform).AddComponent<Text>();
        return panel;
    }

    private static Sprite[] Sprites()
    {
        // One blank sprite per characterNames entry, so the sprite indexes line up with the
        // character indexes.
        Sprite[] sprites = new Sprite[characterService.characterNames.Length];
        for (int i = 0; i < sprites.Length; i++)
        {
            sprites[i] = Blank();
        }
        return sprites;
    }

    private static Sprite Blank()
    {
        // The texture is a new 1x1 one, the rect covers it exactly, and the pivot is the
        // bottom-left corner.
        return Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), Vector2.zero);
    }
}
