/*
 * Loads, runs and ends one level of a game. LevelLoad reads the saved level number, picks a prefab
 * from the serialized containers, instantiates it, and collects its finish line and item children
 * before raising LevelLoadEvent. LevelStart plays the level's particles, subscribes to input, and
 * after 1.5 seconds sets the player's speed from the level's config. Each frame, Update checks
 * whether the player has passed the current item; each pass moves on to the next item and raises
 * the money multiplier that CountMoney later uses. LevelEnd removes the input handlers, and
 * OnContinue, ReloadScene and RoomScene call it before loading another scene.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using Events;
using Facebook.Unity;
using UnityCommon.Variables;
using UnityEngine;
using UnityEngine.SceneManagement;
using ParticleSystem = UnityEngine.ParticleSystem;


public partial class LevelManager : Singleton<LevelManager>
{
    public event EventHandler LevelLoadEvent;
    public event EventHandler LevelStartEvent; 
    public event EventHandler LevelEndEvent;
    public CanvasHandler canvasHandler;
    public CollectibleUIHandler collectibleUIHandler;
    [SerializeField] private LevelDataContainer[] levelDataContainers;
    public GameObject createdLevel;
    public IntVariable level;
    /// <summary>
    /// Set only in Start, so LevelLoad must not run before Start has.
    /// </summary>
    private EnvironmentController environmentController;
    [SerializeField] private BoolVariable itemUnlocked;
    [SerializeField] private IntVariable levelMoneyAmount;
    [SerializeField] private IntVariable totalMoneyAmount;
    [SerializeField] private BoolVariable rateUsShown;
    [SerializeField] private IntVariable levelMoneyMultiplier;
    [SerializeField] private EventContext LevelCompletedEvent;
    [SerializeField] private EventContext arcadeIdleStartedEvent;
    private bool isLevelCompleted;
    [SerializeField] private MoveScript playerMovement;
    public Transform finishLine;
    public Material platformMat;
    /// <summary>
    /// Guards against subscribing SwipeEvent twice, which would apply each swipe's rotation twice.
    /// </summary>
    private bool subToSwipeEvent;
    private bool leftSwipeTutorial;
    /// <summary>
    /// Item transforms in reverse child order, walked by SetNextItem.
    /// </summary>
    private List<Transform> items;
    /// <summary>
    /// The item the player must pass next; null once the last one is passed, which stops the
    /// per-frame check.
    /// </summary>
    private Transform currentItem;

    private void Start()
    {
        environmentController = FindObjectOfType<EnvironmentController>();
        itemUnlocked.variable = false;
    }
    
    private void Update()
    { 
        if (currentItem != null && playerMovement != null)
        {
            CheckCharacterPosition();
        }
    }
    private void SwipeEvent(object sender, InputManager.SwipeEventArgs e)
    {
        // Swipes turn the player around the y axis: a Direction of -1 with a sensitivity of 30
        // adds -30 to the target rotation.
        playerMovement.targetRotation += new Vector3(0, e.Direction * playerMovement.swipeSensitivity, 0);
        // The tutorial clean-up below runs once per time the flag is set, since it clears the
        // flag.
        if (!leftSwipeTutorial) return;
        leftSwipeTutorial = false;
        playerMovement.GetComponent<QuickOutline.Scripts.Outline>().enabled = false;
        canvasHandler.playerGO.GetComponent<QuickOutline.Scripts.Outline>().enabled = false;
        TutorialManager.Instance.leftSwipeFinished = true;
    }
    
    public void GenerateLevel()
    {
        // Creates a level only when none exists, from the first container's single prefab.
        if (createdLevel == null)
        {
            createdLevel = Instantiate(levelDataContainers[0].levelPrefab,
                levelDataContainers[0].levelPrefab.transform.position,
                levelDataContainers[0].levelPrefab.transform.rotation);
            itemUnlocked.variable = false;
        }
       
    }
   
    
    private void OnInputDown(object sender, EventArgs e)
    {
        // Subscribing happens on the first touch only, so swipes before any touch are ignored.
        if (subToSwipeEvent) return;
        InputManager.Instance.SwipeEvent += SwipeEvent;
        subToSwipeEvent = true;
      
    }
    public void LevelLoad()
    {
        // The level reached is kept in the preferences across launches.
        level.variable = PlayerPrefs.GetInt(nameof(level), level.variable);
        for (var i = 0; i < levelDataContainers.Length; i++)
        {
            //special container's levels are same with number of last normal container's level
            //so i don't know why this duplication is here but added as to not break things.
            var normalContainerCheck = i < levelDataContainers.Length - 1 &&
                (level.variable %
                 levelDataContainers[i].levelPrefabs.Length) ==
                levelDataContainers[i + 1].levelPrefabs.Length - 1;
            // Level 0 matches every container, so each instantiates in turn and the last one's
            // prefab stays.
            var isCheckValid = level.variable == 0 || normalContainerCheck;
            var specialContainerCheck = i == levelDataContainers.Length - 1 && levelDataContainers[i].levelPrefabs
                .Length > 0 && level.variable % levelDataContainers[i].levelPrefabs.Length == 0;
            if (isCheckValid || specialContainerCheck)
            {
                // Level is 1-based, so (level - 1) % count picks the prefab. With 3 prefabs, level
                // 4 uses index 0. The last container to match gives the level; an earlier match's
                // level is destroyed.
                if (createdLevel != null) Destroy(createdLevel);
                createdLevel = Instantiate(levelDataContainers[i].levelPrefabs[
                        Mathf.Max(level.variable - 1, 0) % levelDataContainers[i].levelPrefabs.Length], Vector3.zero,
                    Quaternion.identity);
                createdLevel.name = Mathf.Max(level.variable - 1, 0) % levelDataContainers[i].levelPrefabs.Length + "";
            }
        }
        
        // The finish line is taken to be the level's last child, and the lines below need
        // createdLevel set, so at least one container must match or a level must already exist.
        finishLine = createdLevel.transform.GetChild(createdLevel.transform.childCount-1);
        GetLevelItems();
        environmentController.InitializeEnvironments();
        environmentController.AutoEnvironmentChange();
        LevelLoadEvent?.Invoke(this, new EventArgs());
    }

    private int GetLevelMovementSpeed(int index)
    {
        // Stays 0 when the level has no LevelConfig or the index is outside 0 to 19.
        var speed = 0;
        var config = createdLevel.GetComponent<LevelConfig>();
        if (config != null)
        {
            switch (index)
            {
                case 0:
                    // The cast to int drops any fraction, so a speed of 4.7 becomes 4.
                    speed = (int) config.level1MoveSpeed;
                    break;
                case 1:
                    speed = (int) config.level2MoveSpeed;
                    break;
                case 2:
                    speed = (int) config.level3MoveSpeed;
                    break;
                case 3:
                    speed = (int) config.level4MoveSpeed;
                    break;
                case 4:
                    speed = (int) config.level5MoveSpeed;
                    break;
                case 5:
                    speed = (int) config.level6MoveSpeed;
                    break;
                case 6:
                    speed = (int) config.level7MoveSpeed;
                    break;
                case 7:
                    speed = (int) config.level8MoveSpeed;
                    break;
                case 8:
                    speed = (int) config.level9MoveSpeed;
                    break;
                case 9:
                    speed = (int) config.level10MoveSpeed;
                    break;
                case 10:
                    speed = (int) config.level11MoveSpeed;
                    break;
                case 11:
                    speed = (int) config.level12MoveSpeed;
                    break;
                case 12:
                    speed = (int) config.level13MoveSpeed;
                    break;
                case 13:
                    speed = (int) config.level14MoveSpeed;
                    break;
                case 14:
                    speed = (int) config.level15MoveSpeed;
                    break;
                case 15:
                    speed = (int) config.level16MoveSpeed;
                    break;
                case 16:
                    speed = (int) config.level17MoveSpeed;
                    break;
                case 17:
                    speed = (int) config.level18MoveSpeed;
                    break;
                case 18:
                    speed = (int) config.level19MoveSpeed;
                    break;
                case 19:
                    speed = (int) config.level20MoveSpeed;
                    break;
            }
        }
        return speed;
    }

    private int GetCurrentLevelIndex(int currentLevelIndex)
    {
        // This wraps on LevelConfig's 20 speed slots: level 5 gives index 4, level 21 index 0.
        return currentLevelIndex % 20;
    }
    public void LevelStart()
    {
        print("level start");
        // The level must contain a ParticleSystem somewhere in its children.
        createdLevel.GetComponentInChildren<ParticleSystem>().Play();
        // Called by name, so renaming StartArcadeIdle stops the speed from being set without any
        // compile error.
        Invoke("StartArcadeIdle", 1.5f);
        InputManager.Instance.OnInputDown += OnInputDown;
        LevelStartEvent?.Invoke(this, new EventArgs());
    }

    public void LevelEnd()
    {
        InputManager.Instance.OnInputDown -= OnInputDown;
        InputManager.Instance.SwipeEvent -= SwipeEvent;
        LevelEndEvent?.Invoke(this, new EventArgs());
    }

    public void LevelCompleted()
    {
        isLevelCompleted = true; 
        var currentLevelIndex = GetCurrentLevelIndex(level.variable - 1);
        playerMovement.SetMovementSpeed(GetLevelMovementSpeed(currentLevelIndex));
        // The platform colour fades to red over three seconds while the player sinks two units,
        // starting after one second.
        DOTween.To(()=> platformMat.color, x=> platformMat.color = x, Color.red, 3f).Play();
        // Passing false keeps the delay on scaled time, so a changed time scale stretches or
        // shortens it.
        DOVirtual.DelayedCall(1f, () =>
        {
            playerMovement.transform.DOMove(new Vector3(playerMovement.transform.position.x, 
                playerMovement.transform.position.y - 2, playerMovement.transform.position.z), 1f).SetEase(Ease.OutExpo);
        }, false);
    }
    /// <summary>
    /// Finish level and show end screen with buttons
    /// </summary>
    public void OnMinigameCompleted()
    {
        LevelEnd();
        LevelCompletedFinish();
  
    }

    /// <summary>
    /// Counts how much money will we get from this level
    /// </summary>
    public int CountMoney()
    {
        // With a level multiplier of 3, a global multiplier of 2 and a level amount of 10 this
        // gives 60, and each call adds the amount to the total again.
        var finalAmountOfMoney = (levelMoneyMultiplier.variable * MoneyMoneyManager.Instance.moneyMultiplier) * 
                                 levelMoneyAmount.variable;
        totalMoneyAmount.variable += finalAmountOfMoney;
        return finalAmountOfMoney;
    }

    public void Win()
    {
        print("won");
        canvasHandler.winScreen.SetActive(true);

    }
    public void Lose()
    {
        canvasHandler.loseScreen.SetActive(true);
    }

    public void GainMoney(int multiplier)
    {
        StartCoroutine(MoneyMoneyManager.Instance.IncreaseMoney(multiplier));
    }

    public void OnContinue()
    {
        LevelEnd();
        // The incremented level is saved before the reload so that LevelLoad in the new scene
        // reads it.
        level.variable++;
        PlayerPrefs.SetInt(nameof(level), level.variable);
        SceneManager.LoadScene(0);
    }

    /// <summary>
    /// start arcade idle, ready for SP effects , enemy animations etc.
    /// </summary>
    private void StartArcadeIdle()
    {
        var currentLevelIndex = GetCurrentLevelIndex(level.variable - 1);
        playerMovement.SetMovementSpeed(GetLevelMovementSpeed(currentLevelIndex));
        arcadeIdleStartedEvent.Raise();
    }

    public void ReloadScene()
    {
        SoundManager.Instance.PlayAudio(AudioType.SFXWinClick);
        LevelEnd();
        SceneManager.LoadScene(0);
    }

    public void RoomScene()
    {
        LevelEnd();
        SceneManager.LoadScene(1);
        // Scene loading finishes in a later frame, so this runs while the current scene is still
        // loaded.
        SingletonTouchController.Instance.CustomizeActivate();
    }

    private void RateUs()
    {
        
        DOVirtual.DelayedCall(3f, () =>
        {
            // The review prompt is shown at most once, from level 5 onward, three seconds after
            // the call.
            if(level.variable >= 5 && !rateUsShown.variable)
            {
                ReviewManager.Instance.AppReview();
                rateUsShown.variable = true;
            }
        },false);
        
    } 
    
    
    public void CreateLevel()
    {
        // The delayed GenerateLevel only instantiates when LevelLoad has left createdLevel empty.
        DOVirtual.DelayedCall(0.5f, () => GenerateLevel(), false);
        LevelLoad();
    }

    private void GetLevelItems()
    {
        items = new List<Transform>();
        // The second-last child is the first item to pass, and it stays visible even while items
        // are locked.
        var firstItem = createdLevel.transform.GetChild(createdLevel.transform.childCount-2);
        currentItem = firstItem;
        for (int i = 0; i < createdLevel.transform.childCount; i++)
        {
            if (createdLevel.transform.GetChild(i).GetComponent<Test_Item>() != null)
            {
                var item = createdLevel.transform.GetChild(i);
                items.Add(item);
                // Until an item is unlocked, every other item's first child is hidden.
                if(firstItem != item && itemUnlocked.variable == false)
                    item.GetChild(0).gameObject.SetActive(false);
            
            }
        }
        // Reversing makes the list run from the highest child index down, the order SetNextItem
        // follows.
        items.Reverse();
        
    }
    private void CheckCharacterPosition()
    {
        var finishDir = currentItem.position - playerMovement.transform.position;
        // Depth is ignored: if an item at x = 5 faces +x and the player is at x = 6, the dot
        // product is negative and the item counts as passed.
        finishDir.z = 0;
        var dot = Vector3.Dot(finishDir, currentItem.forward);
        if (dot < 0)
        {
            SetNextItem();
            // Each passed item adds one to the level's money multiplier used by CountMoney.
            levelMoneyMultiplier.variable += 1;
        }
    }
    private void SetNextItem()
    {
        // After the last item there is none left to pass, so the check stops.
        if (items.IndexOf(currentItem) == items.Count -1) { currentItem = null; return; }
            // If currentItem is not in the list, IndexOf gives -1 and this moves to the first
            // item.
            currentItem = items[items.IndexOf(currentItem) + 1];
    }

}
  
[Serializable]
public partial class LevelDataContainer
{
    /// <summary>
    /// Read by LevelLoad, which chooses one of these by level number.
    /// </summary>
    [SerializeField]
    public GameObject[] levelPrefabs;
    /// <summary>
    /// Used only by GenerateLevel, and only from the first container.
    /// </summary>
    [SerializeField] 
    public GameObject levelPrefab;
}
