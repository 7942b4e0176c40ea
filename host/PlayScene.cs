// The play scene, built in code: the main camera with the game's main scripts, the music, the
// backgrounds, the floor makers, the first floor, the menu's character, the canvases (menu, game,
// game over, levels, achievements) and the river; and the prefabs that the scripts instantiate.
using AlviTra;
using UnityEngine;
using UnityEngine.UI;
using static Build;

/// <summary>
/// Build creates every play-scene object in one pass and hands references to the game scripts. Some
/// fields are found by reflection from built-up names, so each such field must exist as a public
/// field with exactly that name. Fill(main) comes last and covers whatever mainScript still lacks.
/// The prefabs at the end are built through Engine.Prefab and given their components here.
/// </summary>
public static class PlayScene
{
    public static void Build()
    {
        // The menu pose looks low enough that cameraMove waits; play turns it to rotateFrom and it follows.
        GameObject cam = Obj("Main Camera", null, "MainCamera");
        // 20 degrees is shallower than rotateFrom's 48.
        cam.transform.rotation = Quaternion.Euler(20f, 0f, 0f);
        // mainScript, setAdsUI, cameraMove, LevelService and toggleLevels all share the camera
        // object.
        mainScript main = Add<mainScript>(cam);
        setAdsUI ads = Add<setAdsUI>(cam);
        cameraMove camMove = Add<cameraMove>(cam);
        Add<LevelService>(cam);
        toggleLevels levels = Add<toggleLevels>(cam);
        main.mainCamera = cam;

        GameObject music = Obj("music", null, "music");
        Add<AudioSource>(music);
        // Same as the other scenes: the AudioSource plays the music, and the filled fields are the
        // effects.
        Fill(Add<BackgroundMusicService>(music));

        // Backgrounds: three sets of four layers; set 1 shows until the level picks another.
        GameObject background = Obj("Background", Obj("BackgroundCanvas").transform);
        BackgroundChange change = Add<BackgroundChange>(background);
        string[] layerNames = { "Base", "Top", "Mid", "Bottom" };
        string[] cameraLayers = { "bg", "topBg", "midBg", "lowBg" };
        for (int set = 0; set < 3; set++)
        {
            for (int layer = 0; layer < 4; layer++)
            {
                // The object's name doubles as a BackgroundChange field name, and the matching
                // cameraMove field is built from cameraLayers. For example, set 1 and layer 2 give
                // object "bacgroundMid2" and field "midBg2". If either field is missing, GetField
                // returns null and SetValue throws.
                GameObject go = Obj("bacground" + layerNames[layer] + (set + 1), background.transform);
                Add<Image>(go);
                Add<fadeScript>(go);
                // Only set index 0, shown as set 1, starts active.
                go.SetActive(set == 0);
                typeof(BackgroundChange).GetField(go.name).SetValue(change, go);
                typeof(cameraMove).GetField(cameraLayers[layer] + (set + 1)).SetValue(camMove, go);
            }
        }
        main.background = background;
        camMove.MainCamera = cam;
        camMove.rotateFrom = Obj("rotateFrom").transform;
        camMove.rotateFrom.rotation = Quaternion.Euler(48f, 0f, 0f);
        camMove.rotateToEnd = Obj("rotateToEnd").transform;
        camMove.rotateToEnd.rotation = Quaternion.Euler(50f, 0f, 0f);
        // rotateTo shares rotateFrom's transform, and rotateToEnd2 shares rotateToEnd's, so each
        // pair turns together.
        camMove.rotateTo = camMove.rotateFrom;
        camMove.rotateToEnd2 = camMove.rotateToEnd;
        // Fill runs after all the explicit and reflected assignments, so only the remaining
        // cameraMove fields get new children.
        Fill(camMove);

        // Floor makers, one per floor color, each with its twelve floor piece prefabs.
        main.greenFloorMaker = FloorMaker("greenFloorMaker");
        main.brownFloorMaker = FloorMaker("brownFloorMaker");
        main.grayFloorMaker = FloorMaker("grayFloorMaker");
        // floorPrefab is the green maker's width 1, variant 2 piece, the same object the maker
        // holds, not a copy.
        main.floorPrefab = main.greenFloorMaker.GetComponent<CreateNewFloorsTest>().moj12Floor;
        Add<CreateNewFloors2>(Obj("floorMaker2"));

        // The first floor: five pieces that fall one after another once play starts.
        GameObject firstFloors = Obj("firstFloors");
        for (int i = 0; i < 5; i++)
        {
            GameObject piece = Obj("firstFloor" + i, firstFloors.transform, "firstFloor");
            // For i = 0 to 4, x = -4 + 2i gives -4, -2, 0, 2, 4. At width 2 the pieces touch,
            // spanning -5 to 5. A centre of -0.15 with a height of 0.3 puts the top at 0.
            piece.transform.position = new Vector3(-4f + 2f * i, -0.15f, -5f);
            piece.transform.localScale = new Vector3(2f, 0.3f, 1f);
            // The delay grows by 7 per piece: 0, 7, 14, 21 and 28 tiles.
            Add<StartFaliingFirstFloor>(piece).numberOfTilesDelay = 7 * i;
            FloorColorScript color = Add<FloorColorScript>(piece);
            color.greenFloor = FloorPart("greenFloor", piece.transform);
            color.brownFloor = FloorPart("brownFloor", piece.transform);
            color.grayFloor = FloorPart("grayFloor", piece.transform);
            // rend is the piece's own renderer, beside the three colour children.
            color.rend = Add<MeshRenderer>(piece);
        }
        main.FirstFloorObj = firstFloors;

        // The menu's character walks from the menu pose to the start, then play begins.
        GameObject mover = Obj("MoveCharacter");
        Add<MeshRenderer>(mover);
        Character(Add<playerSkinScript>(mover), cam);
        StartMoveScript move = Add<StartMoveScript>(mover);
        move.startMarker = Obj("startMarker").transform;
        move.endMarker = Obj("endMarker").transform;
        // The end point is x -4.5, on the first piece (-5 to -3), half a unit above the floor top.
        // Turned 90 degrees, it faces +x along the row.
        move.endMarker.position = new Vector3(-4.5f, 0.5f, -5f);
        move.endMarker.rotation = Quaternion.Euler(0f, 90f, 0f);
        move.MainCamera = cam;
        // The walking figure gets the same skin setup as the player prefab.
        main.MoveCharacter = mover;

        GameObject river = Obj("river");
        river.transform.position = new Vector3(0f, -3f, 20f);
        Add<moveRiverEnviroment>(river);
        Add<MoveWater>(Obj("water", river.transform));
        Add<MoveWater2>(Obj("water2", river.transform));

        // The main canvas: menu, in-game info, game over, pause, levels.
        GameObject canvas = Obj("MainCanvas");
        Add<CanvasScaler>(canvas);
        Transform content = Obj("canvasContent", canvas.transform).transform;
        main.MainCanvasObj = canvas;
        main.canvasContent = content.gameObject;

        Transform menu = Obj("menu", content).transform;
        main.menu = menu.gameObject;
        // Label gives an empty text unless one is passed.
        main.txtLevelMainMenu = Label("txtLevelMainMenu", menu);
        main.coinInfoMainMenu = Coins("coinInfoMainMenu", menu);
        main.characterAvailableMarker = Obj("characterAvailableMarker", menu);
        main.highscoreButton = Obj("highscoreButton", menu);
        main.removeAdsBtn = Obj("removeAdsBtn", menu);
        main.tapObject = Obj("tapObject", menu);
        main.wheelObject = Obj("wheelObject", menu);
        // The free-gift text sits under wheelObject, and its FreeGiftCountdown is filled on that
        // same text object.
        Text gift = Label("freeGiftText", main.wheelObject.transform);
        Fill(Add<FreeGiftCountdown>(gift.gameObject));
        main.freeGiftText = gift;
        main.crossPromoBtnWrapper = Obj("crossPromoBtnWrapper", menu);
        main.crossPromoImage = Add<Image>(Obj("crossPromoImage", main.crossPromoBtnWrapper.transform));
        GameObject achievementsBtn = Obj("achievementsBtn", menu);
        Add<Button>(achievementsBtn);
        Add<closeAchievements>(achievementsBtn);
        Fill(Add<Settings>(Obj("settings", menu)));
        GameObject logo = Obj("logo", menu);
        Add<Image>(logo);
        // The logo's art: a blank 1x1 PNG.
        Add<ImageLoader>(logo).imageAsset = new TextAsset(System.Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAAC0lEQVR4nGNgAAIAAAUAAXpeqz8AAAAASUVORK5CYII="));

        Transform score = Obj("scorePanel", menu).transform;
        main.scorePanel = score.gameObject;
        main.lastScoreText = Label("lastScoreText", score);
        main.multiplyerObject = Obj("multiplyerObject", score);
        // multiplyer is a Text under multiplyerObject, so hiding the object hides the number.
        main.multiplyer = Label("multiplyer", main.multiplyerObject.transform);
        main.highScoreAchievedObject = Obj("highScoreAchievedObject", score);
        Add<stampEffect>(main.highScoreAchievedObject);
        main.currentHighscoreObject = Obj("currentHighscoreObject", score);
        main.highScoreText = Label("highScoreText", main.currentHighscoreObject.transform);
        main.highScoreAchievedText = Obj("highScoreAchievedText", score);
        main.highScoreAchievedCrown = Obj("highScoreAchievedCrown", score);

        main.btnLevl = Obj("btnLevl", content);
        Add<Button>(main.btnLevl);
        Fill(Add<LevelHandler>(main.btnLevl));

        main.gameInfoTop = Obj("gameInfoTop", content);
        main.txtLevelGame = Label("txtLevelGame", main.gameInfoTop.transform);
        main.coinInfoInfoTop = Coins("coinInfoInfoTop", main.gameInfoTop.transform);
        main.objCurrentScore = Obj("objCurrentScore", content);
        main.txtCurrentScore = Label("txtCurrentScore", main.objCurrentScore.transform);
        main.pauseGameBtn = Obj("pauseGameBtn", content);
        // The pause button starts hidden.
        main.pauseGameBtn.SetActive(false);
        main.pausedGamePanel = Obj("pausedGamePanel", content);
        main.resumingGamePanel = Obj("resumingGamePanel", content);
        main.pauseCountDownTxt = Label("pauseCountDownTxt", main.resumingGamePanel.transform);
        main.exitObject = Obj("exitObject", content);
        main.waitingPanel = Obj("waitingPanel", content);
        main.debugButtons = Obj("debugButtons", content);
        main.godModeImg = Add<Image>(Obj("godModeImg", main.debugButtons.transform));
        main.debugPausedImg = Add<Image>(Obj("debugPausedImg", main.debugButtons.transform));

        Transform over = Obj("gameOverCanvas", content).transform;
        main.gameOverCanvas = over.gameObject;
        main.reviveWithCoinsButton = Obj("reviveWithCoinsButton", over);
        Add<Button>(main.reviveWithCoinsButton);
        main.contDiamonds = Label("contDiamonds", main.reviveWithCoinsButton.transform);
        // The shadow is on the same object as the contDiamonds text.
        main.contDiamondsShaddow = Add<Shadow>(main.contDiamonds.gameObject);
        main.NotEnoughCoinsTxtObject = Obj("NotEnoughCoinsTxtObject", over);
        main.WatchVideoToReviveBtn = Obj("WatchVideoToReviveBtn", over);
        Add<Button>(main.WatchVideoToReviveBtn);
        // Only the Shadow of this text is kept on main; the Text is reached through its object.
        main.adFreeTxtShaddow = Add<Shadow>(Add<Text>(Obj("adFreeTxt", main.WatchVideoToReviveBtn.transform)).gameObject);
        main.VideoNotAvailableTxtObject = Obj("VideoNotAvailableTxtObject", over);
        main.xToNewHighScore = Label("xToNewHighScore", over);
        main.gameOverFillerObject = Obj("gameOverFillerObject", over);
        ((RectTransform)main.gameOverFillerObject.transform).sizeDelta = new Vector2(800f, 40f);
        // The loader on the filler bar gets the camera object.
        Add<gameOverLoader>(main.gameOverFillerObject).mainCameraObject = cam;

        // The level panel: a scroll view over the grid that createBtns fills with level buttons.
        GameObject panel = Obj("panelLevels", content);
        Add<Animator>(panel);
        GameObject scrollView = Obj("scrollView", panel.transform);
        ScrollRect scroll = Add<ScrollRect>(scrollView);
        GameObject grid = Obj("levelsGrid", scrollView.transform);
        // The grid is the scroll content; createBtns on it makes buttons from the LevelButton
        // prefab.
        scroll.content = (RectTransform)grid.transform;
        Add<levelsGrid>(grid);
        Add<createBtns>(grid).levelsButtonprefab = LevelButton(cam);
        // instantiateBtns, on the scroll view, and toggleLevels both hold the same grid, and
        // toggleLevels also holds the panel.
        instantiateBtns more = Add<instantiateBtns>(scrollView);
        more.levelsGrid = grid;
        more.scrollRect = scroll;
        levels.panelLevels = panel;
        levels.levelsGrid = grid;

        // The in-game texts: tutorial, perfect and great.
        GameObject inGame = Obj("inGameTextCanvas");
        Add<CanvasScaler>(inGame);
        main.inGameTextCanvas = inGame;
        main.inGameCanvasTextsWrapper = Obj("inGameCanvasTextsWrapper", inGame.transform);
        main.tutorialObj = Obj("tutorialObj", main.inGameCanvasTextsWrapper.transform);
        Add<tutorialPulsating>(main.tutorialObj);
        main.tutorialTxt = Label("tutorialTxt", main.tutorialObj.transform);
        // The fade script goes on the label's own object, and main keeps that object; its text
        // starts as given.
        main.perfectGameObject = Add<textFadeIn>(Label("perfectGameObject", main.inGameCanvasTextsWrapper.transform, "PERFECT!").gameObject).gameObject;
        main.greatGameObject = Add<textFadeIn>(Label("greatGameObject", main.inGameCanvasTextsWrapper.transform, "GREAT!").gameObject).gameObject;

        // The achievements canvas: the list panel, its close button, and the granted popup.
        GameObject journal = Obj("JournalCanvas");
        Add<CanvasScaler>(journal);
        JournalCanvas journalCanvas = Add<JournalCanvas>(journal);
        Add<AudioSource>(journal);
        Add<AchievementGranter>(journal);
        AchievementUIPopup popup = Add<AchievementUIPopup>(journal);
        GameObject wrapper = Obj("achivementsWrapper", journal.transform);
        GameObject list = Obj("achievementPanel", wrapper.transform);
        journalCanvas.achievementPanel = Add<AchievementUIList>(list);
        // The list is filled while active, then hidden; the close button is made inside it, so it
        // hides with the list.
        Fill(journalCanvas.achievementPanel);
        list.SetActive(false);
        GameObject close = Obj("closeBtn", list.transform);
        Add<Button>(close);
        Add<closeAchievements>(close);
        popup.popupPanel = Obj("popupPanel", journal.transform);
        Add<Button>(popup.popupPanel);
        Add<AchievementToggle>(popup.popupPanel);
        popup.titleText = Label("titleText", popup.popupPanel.transform);
        popup.pointsText = Label("pointsText", popup.popupPanel.transform);
        // The popup starts hidden, after its texts are in place.
        popup.popupPanel.SetActive(false);
        main.journalCanvasObject = journal;

        // setAdsUI shares the main and journal canvases, their contents, the list, the wrapper and
        // main's remove-ads button, all objects made above.
        ads.scalingCanvas1 = canvas;
        ads.scalingCanvas2 = journal;
        ads.canvasContent1 = main.canvasContent;
        ads.canvasContent2 = main.inGameCanvasTextsWrapper;
        ads.achivementCanvas = list;
        ads.removeAdsBtn = main.removeAdsBtn;
        ads.achivementsWrapper = wrapper;

        // Prefabs.
        main.playerObjectPrefab = PlayerPrefab(cam);
        main.diamondPrefab = Engine.Prefab("myDiamond");
        Add<BoxCollider>(main.diamondPrefab);
        Add<diamondCollect>(main.diamondPrefab);
        Add<spinObject>(main.diamondPrefab);
        main.myChestObject = Engine.Prefab("chest");
        Add<BoxCollider>(main.myChestObject);
        main.nextLevelPrefab = Engine.Prefab("nextLevel");
        // The next-level marker is scaled to a hundredth on each axis.
        main.nextLevelPrefab.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
        Add<rotateScript>(main.nextLevelPrefab);
        main.floorPrefabClear = Engine.Prefab("infoFloor");
        // The tags clearFloor and clearFloorBig set the two info floors apart from ordinary
        // pieces.
        main.floorPrefabClear.tag = "clearFloor";
        // Only the top part gets the colour script; side and marker stay plain.
        Add<changeClearFloorColor>(FloorPart("top", main.floorPrefabClear.transform));
        FloorPart("side", main.floorPrefabClear.transform);
        Obj("marker", main.floorPrefabClear.transform);
        main.floorPrefabClearBig = Engine.Prefab("infoFloorBig");
        main.floorPrefabClearBig.tag = "clearFloorBig";
        Add<MeshRenderer>(main.floorPrefabClearBig);
        Add<changeFloorColorInfoBig>(main.floorPrefabClearBig);

        // This comes last so Fill creates only the mainScript fields not assigned above.
        Fill(main);
    }

    private static Text Label(string name, Transform parent, string text = "")
    {
        // The Text goes on a new child of parent, named name.
        Text label = Add<Text>(Obj(name, parent));
        label.text = text;
        return label;
    }

    private static GameObject Coins(string name, Transform parent)
    {
        GameObject go = Obj(name, parent);
        // Same handler setup as Diamonds in the other scenes, but under the given parent.
        Fill(Add<DiamondsHandler>(go));
        return go;
    }

    private static GameObject FloorPart(string name, Transform parent)
    {
        GameObject go = Obj(name, parent);
        // A floor part is a child with its own MeshRenderer.
        Add<MeshRenderer>(go);
        return go;
    }

    // A floor maker and its twelve pieces: moj{1,2,4}{2,4,6,8}Floor, each falling, with two parts.
    private static GameObject FloorMaker(string name)
    {
        GameObject maker = Obj(name);
        CreateNewFloorsTest floors = Add<CreateNewFloorsTest>(maker);
        // Three widths times four variants gives twelve prefabs. For example, "greenFloorMaker"
        // with width 2 and variant 4 makes "greenFloorMakerPiece24" and stores it in field
        // moj24Floor.
        foreach (int width in new[] { 1, 2, 4 })
        {
            foreach (int variant in new[] { 2, 4, 6, 8 })
            {
                GameObject piece = Engine.Prefab(name + "Piece" + width + variant);
                Add<StartFalling>(piece);
                Add<changeFloorColor>(FloorPart("top", piece.transform));
                FloorPart("side", piece.transform);
                typeof(CreateNewFloorsTest).GetField("moj" + width + variant + "Floor").SetValue(floors, piece);
            }
        }
        return maker;
    }

    // The ten character models, each with its animator.
    private static void Character(playerSkinScript skin, GameObject cam)
    {
        // mainCam is set before Fill so Fill keeps it. Fill makes a child for each unset model
        // field. Each characterNames entry must then name a public GameObject field, or the cast
        // or lookup fails.
        skin.mainCam = cam;
        Fill(skin);
        foreach (string model in characterService.characterNames)
        {
            Add<Animator>((GameObject)typeof(playerSkinScript).GetField(model).GetValue(skin));
        }
    }

    private static GameObject PlayerPrefab(GameObject cam)
    {
        GameObject player = Engine.Prefab("Player");
        // Tagged Player, with collider and Rigidbody; the skin, collision and colour scripts all
        // get the camera or their colour here.
        player.tag = "Player";
        Add<MeshRenderer>(player);
        Add<BoxCollider>(player);
        Add<Rigidbody>(player);
        Character(Add<playerSkinScript>(player), cam);
        Add<diamondColDetection>(player).MainCamera = cam;
        Add<changePlayerColor>(player).altColor = Color.white;
        return player;
    }

    private static GameObject LevelButton(GameObject cam)
    {
        GameObject button = Engine.Prefab("levelButton");
        // Tagged myLevelBtn; levelButonScript gets the button, its shadowed label Text and the
        // camera.
        button.tag = "myLevelBtn";
        Text label = Label("label", button.transform);
        Add<Shadow>(label.gameObject);
        levelButonScript script = Add<levelButonScript>(button);
        script.button = Add<Button>(button);
        script.level = label;
        script.mainCamera = cam;
        return button;
    }
}
