// Scene 0's runner part: the loading screen, GameManager, LevelManager with two level prefabs (a
// path rising from z 0 to z 60, three checkpoints and a finish), input, the player on its path with
// the dragged holder, camera, environments, sounds, progress bar and the run's screens.
using Cinemachine;
using Events;
using FluffyUnderware.Curvy;
using FluffyUnderware.Curvy.Controllers;
using UnityCommon.Audio;
using UnityCommon.Variables;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static partial class Scenes
{
    // Project assets: made once and kept across scene loads, as the editor keeps them; a reset forgets them.
    public static IntVariable level, levelMoney, totalMoney, startStackCount, activeMoneyIndex, sessionCount;
    public static BoolVariable rateUsShown;
    public static EventContext levelCompleted, arcadeIdleStarted;
    public static Material platformMat;

    // Scene objects the other parts reach.
    public static Transform canvas, player, holder;
    public static GameManager gameManager;
    public static LevelManager levelManager;
    /// <summary>
    /// Both level containers below share this one array.
    /// </summary>
    public static GameObject[] levelPrefabs;
    /// <summary>
    /// Filled with five environments below; the stacks part then gives each one its door and pickup
    /// sprites.
    /// </summary>
    public static MyEnvironment[] environments;
    public static CanvasHandler canvasHandler;
    public static SoundResourceManager sounds;

    /// <summary>
    /// Creates the run's project assets and their starting values; level doubles as the made-once
    /// marker, so these values are set only when the assets are created or remade, not on every
    /// scene build.
    /// </summary>
    static void RunnerAssets()
    {
        if (level != null) return;
        // Removing before adding keeps a single ForgetRunnerAssets subscription however many times
        // the assets are remade after resets.
        Engine.Resetting -= ForgetRunnerAssets;
        Engine.Resetting += ForgetRunnerAssets;
        level = Asset<IntVariable>("Level");
        // A fresh run starts on level 1 with 50 level coins and a start stack count of 1; total
        // money, active money index and session count are not set here.
        level.Value = 1;
        levelMoney = Asset<IntVariable>("LevelMoney");
        levelMoney.Value = 50;
        totalMoney = Asset<IntVariable>("TotalMoney");
        startStackCount = Asset<IntVariable>("StartStackCount");
        startStackCount.Value = 1;
        activeMoneyIndex = Asset<IntVariable>("ActiveMoneyIndex");
        sessionCount = Asset<IntVariable>("SessionFirstLevel");
        rateUsShown = Asset<BoolVariable>("RateUsShown");
        levelCompleted = Asset<EventContext>("LevelCompleted");
        arcadeIdleStarted = Asset<EventContext>("ArcadeIdleStarted");
        platformMat = new Material { name = "Platform" };
    }

    /// <summary>
    /// Nulling level alone is enough: it is the guard RunnerAssets checks, so the next build
    /// remakes every asset and overwrites the other fields.
    /// </summary>
    static void ForgetRunnerAssets() => level = null;

    static partial void BuildRunner()
    {
        // Runs first, as the CS initializer, level manager, money manager and game manager below
        // are handed these assets.
        RunnerAssets();
        // The session counter lives across scene loads, so it is made once.
        if (Object.FindObjectOfType<CSInitializer>() == null)
            Set(Make<CSInitializer>("CSInitializer"), "sessionFirstLevel", sessionCount);

        canvas = Make("Canvas", null, typeof(RectTransform)).transform;
        var multiplier = Asset<IntVariable>("LevelMoneyMultiplier");
        // Unlike the assets above, the multiplier is set back to 1 on every build of the scene.
        multiplier.Value = 1;

        player = Make("Player", null, typeof(SplineController), typeof(MoveScript)).transform;
        var move = player.GetComponent<MoveScript>();
        move.swipeSensitivity = 90;
        // Reaching a control point on the spline calls the player's move script.
        player.GetComponent<SplineController>().OnControlPointReached.AddListener(move.OnCPReached);
        // The holder is a child of the player, so it travels with it along the path; the stacks
        // part parents both characters to it and gives it a collider.
        var drag = Make<DragScript>("Holder", player);
        drag.tag = "Draggable";
        Set(drag, "smoothTime", 0.1f);
        Set(drag, "dragSensitivity", 0.1f);
        holder = drag.transform;

        var win = UiObject("WinScreen", canvas, "You win!");
        var lose = UiObject("LoseScreen", canvas, "You lose");
        // Both screens start hidden; their buttons are added to them further down.
        win.SetActive(false);
        lose.SetActive(false);
        canvasHandler = Make<CanvasHandler>("CanvasHandler", canvas);
        canvasHandler.winScreen = win;
        canvasHandler.loseScreen = lose;
        canvasHandler.playerGO = player.gameObject;

        // The two templates differ only in base speed: Level0 runs from 10 to 48 across its 20
        // slots, Level1 from 12 to 50.
        levelPrefabs = new[] { LevelPrefab("Level0", 10), LevelPrefab("Level1", 12) };
        var containers = new LevelDataContainer[2];
        for (var i = 0; i < 2; i++)
        {
            containers[i] = Asset<LevelDataContainer>("Container" + i);
            // Both containers get the same template array, not a copy.
            containers[i].levelPrefabs = levelPrefabs;
        }

        levelManager = Make<LevelManager>("LevelManager");
        levelManager.canvasHandler = canvasHandler;
        levelManager.level = level;
        Set(levelManager, "levelDataContainers", containers);
        Set(levelManager, "itemUnlocked", ItemUnlocked);
        Set(levelManager, "levelMoneyAmount", levelMoney);
        Set(levelManager, "totalMoneyAmount", totalMoney);
        Set(levelManager, "rateUsShown", rateUsShown);
        Set(levelManager, "levelMoneyMultiplier", multiplier);
        Set(levelManager, "LevelCompletedEvent", levelCompleted);
        Set(levelManager, "arcadeIdleStartedEvent", arcadeIdleStarted);
        Set(levelManager, "playerMovement", move);
        levelManager.platformMat = platformMat;

        var money = Make<MoneyMoneyManager>("MoneyMoneyManager");
        Set(money, "levelMoneyAmount", levelMoney);
        Make<InputManager>("InputManager").swipeFrequency = 0.5f;

        // The camera's brain drives it from the virtual camera below, which follows the player.
        var cam = Make("Main Camera", null, typeof(Camera), typeof(CinemachineBrain), typeof(CameraBehaviour));
        cam.tag = "MainCamera";
        var vcam = Make<CinemachineVirtualCamera>("VCam");
        vcam.tag = "VCam";
        vcam.m_Follow = player;
        Make<FinalCamScript>("FinalCamScript");
        var finalItem = Make<FinalItem>("FinalItem");
        finalItem.tag = "FinalItem";
        // The final item stands 10 beyond the finish point and 2 higher, at z 70, y 14.
        finalItem.transform.position = new Vector3(0, 14, 70);

        gameManager = Make<GameManager>("GameManager");
        Set(gameManager, "startStackCount", startStackCount);
        Set(gameManager, "activeMoneyIndex", activeMoneyIndex);
        Set(gameManager, "transitionImage", Make<Image>("ScreenFade", canvas));

        var env = Make<EnvironmentController>("EnvironmentController");
        environments = new MyEnvironment[5];
        for (var i = 0; i < 5; i++)
        {
            // Casting 0 to 4 gives the MyEnvironments values with those numbers, each paired with
            // an empty object named "Env_" plus the value's name.
            var e = (MyEnvironments)i;
            environments[i] = new MyEnvironment { environment = e, objects = Make("Env_" + e) };
        }
        env.myEnvironment = environments;

        var audio = Make("Audio", null, typeof(AudioSource), typeof(AudioHandler), typeof(SoundResourceManager));
        // Clip returns a new object on each call, so the audio handler and the sound manager get
        // two separate clips that share the name "CoinCollect".
        audio.GetComponent<AudioHandler>().coggsCollect = Clip("CoinCollect");
        // Kept static so the stacks part can give it the floating money prefab.
        sounds = audio.GetComponent<SoundResourceManager>();
        sounds.coggsCollect = Clip("CoinCollect");
        sounds.successClip = Clip("Success");
        sounds.audioTypeClips = new[] { Clip("WinClick") };
        sounds.levelEventClips = new[] { Clip("Stumble") };

        var finish = Make("FinishPoint");
        // Placed where each level template's Finish and last path point stand, (0, 12, 60), so the
        // progress bar is given the same end as the path.
        finish.transform.position = new Vector3(0, 12, 60);
        var progress = Make("ProgressBar", canvas, typeof(RectTransform), typeof(ProgressIndicator));
        progress.GetComponent<RectTransform>().sizeDelta = new Vector2(400, 20);
        Make("ProgressFill", progress.transform, typeof(RectTransform));
        Set(progress.GetComponent<ProgressIndicator>(), "player", player);
        Set(progress.GetComponent<ProgressIndicator>(), "finishPoint", finish.transform);

        var start = Button("StartButton", canvas, "Tap to start", levelManager.LevelStart);
        // A second listener hides the start button once it is pressed.
        start.onClick.AddListener(() => start.gameObject.SetActive(false));
        // Continue and Rooms sit on the win screen and Retry on the lose screen, so each shows
        // only with its screen.
        Button("ContinueButton", win.transform, "Continue", levelManager.OnContinue);
        Button("RoomButton", win.transform, "Rooms", levelManager.RoomScene);
        Button("RetryButton", lose.transform, "Retry", levelManager.ReloadScene);

        // Built last, so LevelManager has found its environment controller when the bar's Start loads the level.
        var loading = Make("LoadingHolder", canvas, typeof(RectTransform));
        UiObject("LoadingText", loading.transform, "Loading...");
        var bar = Make<Image>("LoadingBar", loading.transform);
        var fill = Make<Image>("LoadingFill", bar.transform);
        // The fill starts empty.
        fill.fillAmount = 0;
        var loadingBar = Make<GameLoadingBar>("GameLoadingBar", canvas);
        Set(loadingBar, "loadingHolder", loading);
        Set(loadingBar, "fillImage", fill);
        Set(loadingBar, "fillBarImage", bar);
        Set(loadingBar, "transitionImage", Make<Image>("LoadingTransition", loading.transform));
        // Only the spinner's transform is handed over.
        Set(loadingBar, "rotateImage", Make("LoadingSpinner", loading.transform, typeof(RectTransform)).transform);
    }

    // A level template: its speeds for the 20 level slots (2 more each slot), a path, fireworks, the platform,
    // checkpoints facing up the slope at z 45, 30 and 15 (the nearest one second to last) and the finish last.
    static GameObject LevelPrefab(string name, float speed)
    {
        // The template's LevelConfig, path, effects, platform, checkpoints and finish all hang
        // under one root, which becomes the prefab.
        var root = Make(name, null, typeof(LevelConfig));
        // Slot n gets speed + 2(n - 1): with speed 10, level1MoveSpeed is 10, level2MoveSpeed 12
        // and level20MoveSpeed 48.
        for (var n = 1; n <= 20; n++) Set(root.GetComponent<LevelConfig>(), "level" + n + "MoveSpeed", speed + 2 * (n - 1));
        var path = Make<CurvySpline>("Path", root.transform);
        for (var i = 0; i < 3; i++)
            Make("CP" + i, path.transform).transform.position = new Vector3(0, 6 * i, 30 * i);
        Make<ParticleSystem>("Fireworks", root.transform);
        Make("Platform", root.transform, typeof(MeshRenderer)).GetComponent<MeshRenderer>().sharedMaterial = platformMat;
        // z runs 45, 30, 15, so Checkpoint3, Checkpoint2 and Checkpoint1 are made in that order,
        // at heights 9, 6 and 3 (z / 5), which puts them on the slope.
        for (var z = 45; z > 0; z -= 15)
        {
            var item = Make<Test_Item>("Checkpoint" + z / 15, root.transform).transform;
            item.position = new Vector3(0, z / 5f, z);
            item.eulerAngles = new Vector3(-90, 0, 0);
            // Each checkpoint holds a plain child named "Item".
            Make("Item", item);
        }
        Make("Finish", root.transform).transform.position = new Vector3(0, 12, 60);
        return Prefab(root);
    }

    static GameObject UiObject(string name, Transform parent, string text)
    {
        // Every UI label is a RectTransform object with a legacy UI Text holding the given string.
        var go = Make(name, parent, typeof(RectTransform), typeof(Text));
        go.GetComponent<Text>().text = text;
        return go;
    }

    static Button Button(string name, Transform parent, string text, UnityAction onClick)
    {
        // The button is added to the labelled object itself, so the label and its clickable area
        // are one object.
        var button = UiObject(name, parent, text).AddComponent<Button>();
        button.onClick.AddListener(onClick);
        return button;
    }

    /// <summary>
    /// Each call makes a new, empty clip that carries only its name.
    /// </summary>
    static AudioClip Clip(string name) => new AudioClip { name = name };
}
