/*
 * Runs the level-end success screen. Awake hides the skip-level button, points it at ShowSuccess,
 * and subscribes to PLAYER_WON and to the level-completed and arcade-idle events. OnDestroy
 * removes the same handlers. When the level-completed event fires, Init resets the screen and
 * PLAYER_WON is raised; this class also hears that signal and answers by showing the skip-level
 * button. Pressing the button runs ShowSuccess, which fills in the coin rewards, plays confetti,
 * sound and vibration, and makes the player and the active army members dance. Unless noRoom is
 * set, it then shows the continue button after continueTimer seconds.
 */
using System;
using System.Collections;
using Cinemachine;
using DG.Tweening;
using Events;
using UnityCommon.Variables;
using Random = UnityEngine.Random;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using TMPro;

/// <summary>
/// Unity runs this component's Awake and other event functions after those of scripts with a lower
/// execution order, such as the default of zero.
/// </summary>
[DefaultExecutionOrder(500)]
public class LevelEndCanvasBehaviour : MonoBehaviour
{
    public GameObject successText;
    public GameObject successButton;

    public TextMeshProUGUI earnedCoinAmountText;
    public TextMeshProUGUI claimx3CoinAmountText;

    [SerializeField] private GameObject claimx3;
    [SerializeField] private GameObject skipLevel;
    [SerializeField] private IntVariable levelCoinAmount;

    [SerializeField] private VideoIconShake videoIconShakeSuccess;

    /// <summary>
    /// Seconds that ShowContinueCR waits before it shows successButton.
    /// </summary>
    [SerializeField] private float continueTimer;

    [SerializeField] private LevelEndProgressBar progressBar;
    [SerializeField] LevelEndRoom[] rooms;
    [SerializeField] LevelEndRoomItem currentItem;

    [SerializeField] IntVariable prevItemUnlockedLevel;
    [SerializeField] BoolVariable itemUnlocked;

    [SerializeField] EventContext levelCompletedEvent;
    [SerializeField] EventContext arcadeIdleStartedEvent;

    /// <summary>
    /// Set by CheckRoom or GetNextRoom when no room has an unplaced item. While it is true,
    /// ShowSuccess never starts the coroutine that shows successButton. Init clears it.
    /// </summary>
    private bool noRoom;
    private LevelEndRoom currentRoom;

    [SerializeField] private GameObject confettiPS;

    private void Awake()
    {
        skipLevel.SetActive(false);
        // The button stays hidden until PLAYER_WON reaches OnLevelEnd, so the success screen can
        // only be opened from it after the level is won.
        skipLevel.GetComponent<Button>().onClick.AddListener(ShowSuccess);

        Signals.EventManager.Subscribe(EventID.PLAYER_WON, OnLevelEnd);

        // Each += here is matched by a -= in OnDestroy, so a destroyed canvas is no longer called
        // by these events.
        levelCompletedEvent.EventHandler += OnLevelCompleted;
        arcadeIdleStartedEvent.EventHandler += OnArcadeIdleStarted;
    }

    private void OnDestroy()
    {
        Signals.EventManager.UnSubscribe(EventID.PLAYER_WON, OnLevelEnd);
        levelCompletedEvent.EventHandler -= OnLevelCompleted;
        arcadeIdleStartedEvent.EventHandler -= OnArcadeIdleStarted;
    }

    private void OnLevelEnd(object sender, EventArgs e)
    {
        skipLevel.SetActive(true);
    }

    private void OnArcadeIdleStarted(object obj)
    {
    }

    /// <summary>
    /// Init runs before PLAYER_WON is raised, so the texts are already hidden and noRoom is already
    /// cleared by the time OnLevelEnd shows the skip-level button.
    /// </summary>
    private void OnLevelCompleted(object obj)
    {
        Init();
        Signals.EventManager.Trigger(EventID.PLAYER_WON);
    }

    public void Init()
    {
        HideAllTexts();
        GameManager.Instance.VideoIconShakeSuccess = videoIconShakeSuccess;

        noRoom = false;
    }

    public void EnableProgressBar()
    {
    }

    /// <summary>
    /// Leaves every item in every room flagged as unlocked or purchased. A purchased item is set
    /// purchased again and any other item is set unlocked; no flag is cleared.
    /// </summary>
    void OnItemUnlocked()
    {
        foreach (var room in rooms)
        {
            foreach (var item in room.items)
            {
                if (item.purchased.Value)
                {
                    item.SetPurchased();
                }
                else
                {
                    item.SetUnlocked();
                }
            }
        }
    }

    private void HideAllTexts()
    {
        successText.SetActive(false);
        successButton.SetActive(false);
    }

    /// <summary>
    /// The success text and button are hidden first, so the continue button only comes back through
    /// ShowContinueCR.
    /// </summary>
    public void ShowSuccess()
    {
        HideAllTexts();
        claimx3.gameObject.SetActive(true);
        SetCoinAmount();

        var confettiBurstTime = 0f;

        // Fireworks are switched off for the confetti and switched back on by the delayed call two
        // seconds later.
        Signals.EventManager.Trigger(EventID.DISABLE_FIREWORK, true);

        // Every child of confettiPS must carry a ParticleSystem. Bursts are staggered by 0.15
        // seconds per child: the first fires at 0, the second at 0.15 and the third at 0.3.
        for (int i = 0; i < confettiPS.transform.childCount; i++)
        {
            ParticleSystem cPS = confettiPS.transform.GetChild(i).GetComponent<ParticleSystem>();

            // One burst of exactly 75 particles in a single cycle, at the child's staggered time.
            // SetBurst(0) overwrites the first burst slot, so repeated calls replace the burst
            // rather than add another.
            ParticleSystem.Burst burst = new ParticleSystem.Burst(confettiBurstTime, 75, 75, 1, 0.1f);
            cPS.emission.SetBurst(0, burst);

            confettiBurstTime += 0.15f;

            cPS.Play();
        }

        VibrationManager.VibrateHeavy();

        DOVirtual.DelayedCall(2f, () => Signals.EventManager.Trigger(EventID.ENABLE_FIREWORK));

        AudioController.instance.PlaySound(AudioController.instance.SuccessClip);

        // The exit is optional. With no exit set in GameManager, its door and confetti are skipped
        // and the rest of the method still runs.
        if(GameManager.Instance.exit)
        {
            GameManager.Instance.exit.Open();
            // Found by name under the exit, active or not; without such a child the next lines throw.
            GameObject exitConfetti = GameManager.Instance.exit.transform.Find("EXIT_CONFETTI").gameObject;

            UnityEngine.Debug.Log("aasdqwzsxt");
            UnityEngine.Debug.Log(exitConfetti);


            exitConfetti.gameObject.SetActive(true);

            UnityEngine.Debug.Log(exitConfetti.gameObject.activeInHierarchy);

            // Uses the same 0.15-second stagger as the canvas confetti, but with 40 particles per
            // burst.
            var exitConfettiBurstTime = 0f;

            for (int i = 0; i < exitConfetti.transform.childCount; i++)
            {
                ParticleSystem cPS = exitConfetti.transform.GetChild(i).GetComponent<ParticleSystem>();

                ParticleSystem.Burst burst = new ParticleSystem.Burst(exitConfettiBurstTime, 40, 40, 1, 0.1f);
                cPS.emission.SetBurst(0, burst);

                exitConfettiBurstTime += 0.15f;

                cPS.Play();
            }

            // After 3 seconds the first two children take alpha 0 in their start colour, so only
            // particles emitted after that are invisible. The exit confetti needs at least two children.
            DOVirtual.DelayedCall(3f, () =>
            {
                exitConfetti.transform.GetChild(0).GetComponent<ParticleSystem>().startColor = new Color(exitConfetti.transform.GetChild(0).GetComponent<ParticleSystem>().startColor.r,
                                                                                                         exitConfetti.transform.GetChild(0).GetComponent<ParticleSystem>().startColor.g,
                                                                                                         exitConfetti.transform.GetChild(0).GetComponent<ParticleSystem>().startColor.b,
                                                                                                         0f);

                exitConfetti.transform.GetChild(1).GetComponent<ParticleSystem>().startColor = new Color(exitConfetti.transform.GetChild(1).GetComponent<ParticleSystem>().startColor.r,
                                                                                                         exitConfetti.transform.GetChild(1).GetComponent<ParticleSystem>().startColor.g,
                                                                                                         exitConfetti.transform.GetChild(1).GetComponent<ParticleSystem>().startColor.b,
                                                                                                         0f);
            });
        }

        GameManager.Instance.playerBehaviour.DisableAnimations();
        GameManager.Instance.playerBehaviour.animator.SetTrigger("Danceboys");

        // Loops over armyManager but checks armyMembers at the same index, so armyMembers must
        // hold at least as many entries, in matching order. Only members active in the hierarchy
        // get the dance trigger.
        for (int i = 0; i < GameManager.Instance.currentLevel.armyManager.Count; i++)
        {
            if(GameManager.Instance.currentLevel.armyMembers[i].activeInHierarchy == true)
                GameManager.Instance.currentLevel.armyManager[i].animator.SetTrigger("Danceboys");
        }

        LevelEndManager.ins.gameObject.SetActive(true);

        // Because Init clears noRoom, the continue button appears after a normal level end unless
        // a room check run since then found no room.
        if (noRoom == false)
        {
            StartCoroutine(ShowContinueCR());
        }
    }

    /// <summary>
    /// Writes the earned coins, and three times that amount into the claim text. The multiplier
    /// levelRatio starts at 1 + level index and grows with the running-row count; a
    /// globalLevelRatio above 15 replaces it. The result is (finish points + level coins) ×
    /// levelRatio, plus a life-zone bonus on super levels. When the energy tutorial flag is set,
    /// neither text is touched and their earlier values stay.
    /// </summary>
    private void SetCoinAmount()
    {
        var initialAmount = levelCoinAmount.Value;
        PlayerController playerController = FindObjectOfType<PlayerController>();
        // Row bands: below 30 players gives 1 + index, 30 to 38 gives 2 + index, 39 to 41 gives 3
        // + index, and exactly 42 gives 4 + index. For example, 35 players on index 2 gives 4.
        // Counts above 42 fall back to 1 + index.
        int levelRatio = 1 + LevelManager.CurrentLevelIndex;
        if(playerController.playersInRunningRow >= 30 && playerController.playersInRunningRow < 39)
        {
            levelRatio = 2 + LevelManager.CurrentLevelIndex;
        }
        if (playerController.playersInRunningRow >= 39 && playerController.playersInRunningRow < 42)
        {
            levelRatio = 3 + LevelManager.CurrentLevelIndex;
        }
        if (playerController.playersInRunningRow == 42)
        {
            levelRatio = 4 + LevelManager.CurrentLevelIndex;
        }
        // Overrides the row bands: a globalLevelRatio of 16 gives a multiplier of 20 whatever the
        // row count.
        if (GameManager.Instance.currentLevel.globalLevelRatio > 15)
        {
            levelRatio = 4 + GameManager.Instance.currentLevel.globalLevelRatio;
        }

        if (GameManager.Instance.entryEnergyTutorial == false)
        {
            if (GameManager.Instance.currentLevel.isSuperLevel == true)
            {
                // From life zone 20 up, the bonus is fixed at 20 × 10 = 200, which is what zone 20
                // itself would give.
                if (GameManager.Instance.playerCurrentLevel.CurrentLifeZone.Value >= 20)
                {
                    var result = (int)((PlayerController.ins.generatedPointsAtFinish + initialAmount) * levelRatio + 20 * 10);

                    earnedCoinAmountText.text = result.ToString();
                    // Moves the text's parent, and that parent's first child, to x 0 while keeping
                    // their y.
                    earnedCoinAmountText.transform.parent.gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, earnedCoinAmountText.transform.parent.gameObject.GetComponent<RectTransform>().anchoredPosition.y);
                    earnedCoinAmountText.transform.parent.gameObject.transform.GetChild(0).GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, earnedCoinAmountText.transform.parent.gameObject.transform.GetChild(0).GetComponent<RectTransform>().anchoredPosition.y);

                    claimx3CoinAmountText.text = (result * 3).ToString();
                }
                else
                {
                    // Below life zone 20 the bonus is zone * 10: 10 points, 5 level coins,
                    // multiplier 3 and zone 12 give 45 + 120 = 165.
                    var result = (int)((PlayerController.ins.generatedPointsAtFinish + initialAmount) * levelRatio + GameManager.Instance.playerCurrentLevel.CurrentLifeZone.Value * 10);

                    earnedCoinAmountText.text = result.ToString();
                    earnedCoinAmountText.transform.parent.gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, earnedCoinAmountText.transform.parent.gameObject.GetComponent<RectTransform>().anchoredPosition.y);
                    earnedCoinAmountText.transform.parent.gameObject.transform.GetChild(0).GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, earnedCoinAmountText.transform.parent.gameObject.transform.GetChild(0).GetComponent<RectTransform>().anchoredPosition.y);

                    claimx3CoinAmountText.text = (result * 3).ToString();
                }
            }
            else
            {
                // Normal levels get no bonus: 10 points and 5 level coins at multiplier 4 give 60,
                // and the claim text shows 180.
                var result = (int)((PlayerController.ins.generatedPointsAtFinish + initialAmount) * levelRatio);

                earnedCoinAmountText.text = result.ToString();
                earnedCoinAmountText.transform.parent.gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, earnedCoinAmountText.transform.parent.gameObject.GetComponent<RectTransform>().anchoredPosition.y);
                earnedCoinAmountText.transform.parent.gameObject.transform.GetChild(0).GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, earnedCoinAmountText.transform.parent.gameObject.transform.GetChild(0).GetComponent<RectTransform>().anchoredPosition.y);

                claimx3CoinAmountText.text = (result * 3).ToString();
            }
        }
    }

    /// <summary>
    /// WaitForSeconds uses scaled time, so a time scale of zero holds the button back.
    /// </summary>
    private IEnumerator ShowContinueCR()
    {
        yield return new WaitForSeconds(continueTimer);
        successButton.SetActive(true);
    }

    /// <summary>
    /// A room counts when GetUnlockedItemIndex returns 0 or more, meaning it still has an unplaced
    /// item. itemUnlocked reports whether any such room exists, and noRoom is set when none does;
    /// noRoom is never cleared here.
    /// </summary>
    void CheckRoom()
    {
        // The query is lazy, so Count() calls GetUnlockedItemIndex on each room every time it is
        // evaluated.
        var roomResults = rooms.Where((s) => s.GetUnlockedItemIndex() >= 0);
        if (roomResults.Count() <= 0)
        {
            noRoom = true;
            itemUnlocked.Value = false;
        }
        else
        {
            itemUnlocked.Value = true;
        }
    }

    /// <summary>
    /// Picks one room at random among those with an unplaced item, and takes that room's last
    /// unplaced item as currentItem. currentRoom is cleared first, so it stays null and noRoom is
    /// set when no room qualifies.
    /// </summary>
    void GetNextRoom()
    {
        var roomResults = rooms.Where((s) => s.GetUnlockedItemIndex() >= 0);

        currentRoom = null;

        if (roomResults.Count() <= 0)
        {
            noRoom = true;
        }
        else
        {
            // Random.Range with int arguments excludes the upper bound, so the index runs from 0
            // to count - 1.
            currentRoom = roomResults.ElementAt(Random.Range(0, roomResults.Count()));

            // Takes the last item whose placed flag is false. With placed flags [true, false,
            // false, true], the unplaced list is [item 1, item 2] and item 2 is chosen. The chosen
            // room passed the filter, so it has at least one such item.
            currentItem =
                currentRoom.items.Where((s) => s.placed.Value == false).ToList()[currentRoom.items.Where((s) => s.placed.Value == false).ToList().Count - 1];
        }
    }
}
