/*
 * Runs the per-hand money stacks of a two-character run, plus the screen fades, skins and events
 * around them. When LevelManager raises its start event, gameOn turns on and both hands get
 * startStackCount stacks. While gameOn holds, a mouse press raises OnStackEvent if either hand has
 * stacks, and each frame every stack is eased toward its character's shoot point. leftS and rightS
 * hold the live Stack instances per hand and are shared by the creation, clearing and skin
 * methods, while leftlist and rightlist serve both as stack counts and as indexes into
 * stackPrefabs. A second class, HapticManager, keeps a vibration on/off flag in step with saved
 * preferences and an off icon.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using DG.Tweening;
using System.Linq;
using TMPro;
using UnityCommon.Variables;

/// <summary>
/// The Singleton base supplies Instance, which the static onStack handler uses to reach this
/// object.
/// </summary>
public class GameManager : Singleton<GameManager>
{
    public CameraBehaviour cameraBehaviour;
    public PrefabContainer prefabContainer;
    public MoneyTextureHolder moneyTextureHolder;
    public Material goldenMoneyMat;
    public Material moneyMat;

    /// <summary>
    /// Set true by LevelStartEvent and false by LevelEndEvent; Update does nothing while it is
    /// false.
    /// </summary>
    [HideInInspector]
    public bool gameOn;

    /// <summary>
    /// When true, SetCharacterSkin keeps the current hand children and stack lists and only swaps
    /// the body material and mesh.
    /// </summary>
    public bool isFinal = false;

    public PlayerCharacterScript leftCharacter;
    public PlayerCharacterScript rightCharacter;

    public GameObject pf;
    public Transform leftHand, rightHand, playerHolder;

    public event EventHandler OnStackEvent;
    public event EventHandler JumpEvent;
    public event EventHandler<LotteryEventArgs> LotteryEvent;
    public event EventHandler<SetMoneySkinEventArgs> SetMoneySkinEvent;
    public event EventHandler<SetCharacterSkinEventArgs> SetCharacterSkinEvent;
    public static Action OnStartGame;
    /// <summary>
    /// The lambda reads Instance each time it is invoked, so it reaches whichever GameManager is
    /// current at the moment of the call.
    /// </summary>
    public static EventHandler onStack = (sender, e) => Instance.OnStack();

    public enum MatchType { One_vs_One }
    public static MatchType matchType;
    public static bool KATSU;
    public const string setName = "setName";
    public static PlayerChar localPlayerChar => PlayerChar.LeftPlayerChar;
    public static PlayerChar rightPlayerChar => PlayerChar.RightPlayerChar;
    public static P3ScreenBLL P3ScreenBLL = new P3ScreenBLL();

    public Level currentLevel;
    public VideoIconShake VideoIconShakeSuccess;
    public ExitDoor exit;
    public PlayerBehaviour playerBehaviour;
    public bool entryEnergyTutorial;
    public PlayerLevelData playerCurrentLevel;
    public CameraSplitterScript cameraSplitterScript;
    public DollarPool DollarPool;
    [SerializeField] DollarImagePool dollarImagePool;

    public Transform finishLine;
    public Transform finalPoint, finalPointEnd, finalCam;

    public string[] positiveDoorTexts;
    public int[] positiveValues;
    public string[] negativeDoorTexts;
    public int[] negativeValues;

    public int[] scalingValues;

    public Sprite[] positiveSprites;
    public Sprite[] negativeSprites;

    public Sprite[] positiveEmojies;
    public Sprite[] negativeEmojies;

    [SerializeField]
    private Color outlineCol;

    public int totalCount = 0;

    /// <summary>
    /// Set from startStackCount in Start. CreateStacks raises it by one and uses it as an index
    /// into stackPrefabs, while ReArrangeStacks uses it as the number of stacks to add.
    /// </summary>
    public int leftlist;
    public int rightlist;
    public int lefshow;
    public int rightshow;
    /// <summary>
    /// Live stacks held in each hand; Update moves them each frame, and they are emptied when skins
    /// change or DestroyStacksOnHand runs.
    /// </summary>
    public List<Stack> leftS = new List<Stack>();
    public List<Stack> rightS = new List<Stack>();

    private int itemBought;
    private int buyCount;
    private int left;
    private int right;

    public GameObject moneyRoad;
    public GameObject finalItem;

    [SerializeField]
    private IntVariable startStackCount;

    [SerializeField] Image transitionImage;

    [SerializeField]
    private IntVariable activeMoneyIndex;

    /// <summary>
    /// True only when both hands are empty; a click then raises no stack event.
    /// </summary>
    bool noMoneyStack { get { return (!leftS.Any() && !rightS.Any()); } }

    #region Score Methods
    public int ItemBought { get { return itemBought; } set { itemBought = value; } }
    public int BuyCount { get { return buyCount; } set { buyCount = value; } }
    public int Left { get { return left; } set { left = value; } }
    public int Right { get { return right; } set { right = value; } }
    #endregion

    #region Transition Methods
    /// <summary>
    /// Fades the overlay to opaque black over two seconds, then runs action if one is given. DOKill
    /// first stops any running fade, so the new one starts from the overlay's current colour.
    /// raycastTarget is turned on so the overlay catches clicks while it covers the screen.
    /// </summary>
    public void ScreenInTransition(Action action = null)
    {
        transitionImage.DOKill();
        transitionImage.raycastTarget = true;
        transitionImage.DOColor(Color.black, 2f).OnComplete(() => 
        {
            if (action != null)
                action();
        });
    }

    /// <summary>
    /// Reverse of ScreenInTransition: it fades to transparent over two seconds and drops
    /// raycastTarget at the start, so input reaches the UI beneath while the fade runs.
    /// </summary>
    public void ScreenOutTransition(Action action = null)
    {
        transitionImage.DOKill();
        transitionImage.raycastTarget = false;
        transitionImage.DOColor(new Color(0, 0, 0, 0), 2f).OnComplete(() => 
        {
            if (action != null)
                action();
        });
    }
    #endregion

    #region Init
    public void LoadGame()
    {
        LevelManager.Instance.CreateLevel();
    }

    /// <summary>
    /// Returns defaultValue when the key has never been saved.
    /// </summary>
    public int GetSavedValue(string key, int defaultValue)
    {
        return PlayerPrefs.GetInt(key, defaultValue);
    }

    // The dollar image of the active money skin.
    public int GetDollarValueFX(out DollarImagePool pool)
    {
        // Hands back the serialized pool through the out parameter and the active money index as
        // the return value, so callers get both from one call.
        pool = dollarImagePool;
        return activeMoneyIndex.Value;
    }

    /// <summary>
    /// leftlist and rightlist are set from startStackCount before the level handlers are attached
    /// here.
    /// </summary>
    void Start()
    {
        SetStartStackCount();
        // The run hands out the start stacks and holds the game on from level start to level end.
        LevelManager.Instance.LevelStartEvent += (sender, e) => { gameOn = true; ShareStartStack(); };
        LevelManager.Instance.LevelEndEvent += (sender, e) => gameOn = false;
    }

    void Update()
    {
        if (gameOn)
        {
            // Only the frame in which the button goes down counts, so holding it raises one stack
            // event, not one per frame.
            if (Input.GetMouseButtonDown(0))
            {

                if (!noMoneyStack)
                {
                    OnStack();
                }
            }

            // Each stack moves a fraction of its remaining distance to the shoot point every
            // frame, so it slows as it nears it. With rate 12 at 60 frames per second, that
            // fraction is 12/60 = 0.2. The right hand uses 12 when StageController is initialized
            // and not shooting0, and 5 otherwise.
            if (rightS.Count > 0)
            {
                for (int i = 0; i < rightS.Count; i++)
                {
                    if (StageController.initialized)
                    {
                        if (!StageController.shooting0)
                        {
                            rightS[i].transform.position = Vector3.Lerp(rightS[i].transform.position, rightCharacter.shootPosition.position, 12 * Time.deltaTime);
                        }

                        else
                        {
                            rightS[i].transform.position = Vector3.Lerp(rightS[i].transform.position, rightCharacter.shootPosition.position, 5 * Time.deltaTime);
                        }
                    }
                    else
                    {
                        rightS[i].transform.position = Vector3.Lerp(rightS[i].transform.position, rightCharacter.shootPosition.position, 5 * Time.deltaTime);
                    }
                }
            }

            // Same easing for the left hand, except that its rate while shooting0 is 3 rather than
            // 5.
            if (leftS.Count > 0)
            {
                for (int i = 0; i < leftS.Count; i++)
                {
                    if (StageController.initialized)
                    {
                        if (!StageController.shooting0)
                        {
                            leftS[i].transform.position = Vector3.Lerp(leftS[i].transform.position, leftCharacter.shootPosition.position, 12 * Time.deltaTime);
                        }

                        else
                        {
                            leftS[i].transform.position = Vector3.Lerp(leftS[i].transform.position, leftCharacter.shootPosition.position, 3 * Time.deltaTime);
                        }
                    }
                    else
                    {
                        leftS[i].transform.position = Vector3.Lerp(leftS[i].transform.position, leftCharacter.shootPosition.position, 5 * Time.deltaTime);
                    }
                }
            }
        }
    }
    #endregion

    #region Character Setters
    /// <summary>
    /// Unless isFinal, each hand loses every child but "PrivovioSet", gets a fresh copy of handSkin
    /// at zero local position and rotation, and both stack lists are emptied. In every case, both
    /// characters' body renderers, found at GetChild(0).GetChild(0), get the skin's material and
    /// mesh, and listeners then receive the skin.
    /// </summary>
    public void SetCharacterSkin(CharacterSkin characterSkin)
    {
        if (!isFinal)
        {
            foreach (Transform t in new Transform[] { leftHand, rightHand })
            {
                for (int i = 0; i < t.childCount; i++)
                {
                    // Children named "PrivovioSet" are kept. Destroy takes effect at the end of the
                    // frame, so childCount and GetChild(i) stay stable during this loop.
                    if (t.GetChild(i).gameObject.name != "PrivovioSet")
                        Destroy(t.GetChild(i).gameObject);
                }

                GameObject handSkin = Instantiate(characterSkin.handSkin);
                // Setting parent keeps the world position, so the local position and angles are
                // zeroed afterwards to seat the skin on the hand.
                handSkin.transform.parent = t;
                handSkin.transform.localPosition = Vector3.zero;
                handSkin.transform.localEulerAngles = Vector3.zero;
            }
            // The lists are emptied because their stacks were hand children just queued for
            // destruction.
            leftS.Clear();
            rightS.Clear();
        }

        leftCharacter.transform.GetChild(0).GetChild(0).GetComponent<SkinnedMeshRenderer>().material = characterSkin.mainMaterial;
        rightCharacter.transform.GetChild(0).GetChild(0).GetComponent<SkinnedMeshRenderer>().material = characterSkin.mainMaterial;

        leftCharacter.transform.GetChild(0).GetChild(0).GetComponent<SkinnedMeshRenderer>().sharedMesh = characterSkin.mainMesh;
        rightCharacter.transform.GetChild(0).GetChild(0).GetComponent<SkinnedMeshRenderer>().sharedMesh = characterSkin.mainMesh;
        SetCharacterSkinEvent?.Invoke(this, new SetCharacterSkinEventArgs { CharacterSkin = characterSkin });
    }

    /// <summary>
    /// Clears every hand child except "PrivovioSet" from both hands, then tells the stacks the new skin.
    /// </summary>
    public void SetMoneySkin(MoneySkin moneySkin)
    {
        foreach (Transform t in new Transform[] { leftHand, rightHand })
        {
            for (int i = 0; i < t.childCount; i++)
            {
                if (t.GetChild(i).gameObject.name != "PrivovioSet")
                    Destroy(t.GetChild(i).gameObject);
            }
        }
        // The stacks in these lists were among the destroyed hand children, so any stack creation
        // afterwards starts from empty hands.
        leftS.Clear();
        rightS.Clear();
        SetMoneySkinEvent?.Invoke(this, new SetMoneySkinEventArgs { MoneySkin = moneySkin });
    }
    #endregion

    #region Utility Methods
    public void Jump()
    {
        // Copying the delegate to a local before the null check means a listener removed between
        // the check and the call cannot make the call hit null.
        EventHandler handler = JumpEvent;
        if (handler != null)
        {
            handler(this, EventArgs.Empty);
        }
    }

    public void Lottery(float value, PlayerCharacterScript playerCharacter)
    {
        // Same copy-then-check pattern as Jump; the args carry the value and the character it
        // applies to.
        EventHandler<LotteryEventArgs> handler = LotteryEvent;
        if (handler != null)
        {
            handler(this, new LotteryEventArgs() { Value = value, PlayerCharacter = playerCharacter });
        }
    }

    /// <summary>
    /// leftlist and rightlist both start at startStackCount.
    /// </summary>
    void SetStartStackCount()
    {
        leftlist = startStackCount.Value;
        rightlist = startStackCount.Value;
        lefshow = 1;
        rightshow = 2;
    }

    /// <summary>
    /// Adds one more stack to each hand.
    /// </summary>
    public void IncreaseStartStackCount()
    {
        StartCoroutine(LeftStackerCoroutine(1));
        StartCoroutine(RightStackerCoroutine(1));
    }

    /// <summary>
    /// Called from the LevelStartEvent handler, giving each hand startStackCount stacks.
    /// </summary>
    void ShareStartStack()
    {
        StartCoroutine(LeftStackerCoroutine(startStackCount.Value));
        StartCoroutine(RightStackerCoroutine(startStackCount.Value));
    }

    /// <summary>
    /// Adds leftlist (or rightlist) more stacks to the chosen hand, placed upward from local y 0,
    /// but only if that hand already holds a stack; existing stacks stay. The spacing for both
    /// hands comes from the scaleValue of the first child under leftCharacter's parent.
    /// PrivovioBuyManager is then told that a stack was added.
    /// </summary>
    public void ReArrangeStacks(PlayerChar playerChar)

    {
        PlayerCharacterScript p = leftCharacter.transform.parent.GetChild(0).GetComponent<PlayerCharacterScript>();

        float yPos = 0;

        // Example: a scaleValue of 2 gives a gap of 1 * 2 * 0.725 = 1.45, so three new stacks sit
        // at y 0, 1.45 and 2.9.
        float gap = 1f * p.scaleValue * 0.725f;

        if (playerChar == PlayerChar.LeftPlayerChar)
        {
            if (leftS.Any())
            {
                for (int k = 0; k < leftlist; k++)
                {
                    Stack s = Instantiate(prefabContainer.stackMoneyPref, leftHand).GetComponent<Stack>().GetComponent<Stack>();

                    s.transform.localPosition = new Vector3(0, 0 + yPos, 0);
                    s.transform.localEulerAngles = Vector3.zero;
                    leftS.Add(s);

                    yPos += gap;
                }

                PrivovioBuyManager.Instance.AddStack(PlayerChar.LeftPlayerChar);
            }
        }

        else
        {
            if (rightS.Any())
            {
                for (int k = 0; k < rightlist; k++)
                {
                    Stack s = Instantiate(prefabContainer.stackMoneyPref, rightHand).GetComponent<Stack>().GetComponent<Stack>();

                    s.transform.localPosition = new Vector3(0, 0 + yPos, 0);
                    s.transform.localEulerAngles = Vector3.zero;
                    rightS.Add(s);

                    yPos += gap;
                }

                PrivovioBuyManager.Instance.AddStack(PlayerChar.RightPlayerChar);
            }
        }
    }

    /// <summary>
    /// For each stack with exactly one child, adds one of the first three foodCollection prefabs at
    /// random, 0.4 units above the stack, and plays the stack's MoneyAnimation0 if it has one.
    /// Stacks with any other child count are left alone, including stacks that already received
    /// food.
    /// </summary>
    public void UpgradeDollars(List<Stack> handList)
    {
        foreach (Stack stack in handList)

        {
            if (stack.gameObject.transform.childCount == 1)
            {
                // The int Range excludes its upper bound, so r is 0, 1 or 2.
                int r = UnityEngine.Random.Range(0, 3); //3 type of different food

                GameObject food = Instantiate(prefabContainer.foodCollection[r], stack.transform);

                food.transform.localPosition = new Vector3(0, 0.4f, 0);
                Vector3 v = food.transform.localPosition;
                v.z = 0;
                food.transform.localPosition = v;

                food.transform.localEulerAngles = Vector3.zero;

                MoneyAnimation0 moneyAnimation = stack.GetComponent<MoneyAnimation0>();

                if (moneyAnimation != null)

                {
                    moneyAnimation.MoneyAnimation00();
                }
            }
        }
    }
    #endregion
    #region Events
    /// <summary>
    /// Raised by a mouse press in Update and through the static onStack handler.
    /// </summary>
    void OnStack()
    {
        EventHandler handler = OnStackEvent;
        if (handler != null)
        {
            handler(this, EventArgs.Empty);
        }
    }
    #endregion
    #region Crowd Destroyer Magazine
    /// <summary>
    /// Adds left stacks to the left hand and right stacks to the right hand. If left is zero or
    /// negative, nothing is added to either hand, whatever right is.
    /// </summary>
    public void CreateStackEfficient(int left, int right)

    {
        if (left <= 0)

        {
            return;
        }

        StartCoroutine(LeftStackerCoroutine(left));
        StartCoroutine(RightStackerCoroutine(right));

    }

    /// <summary>
    /// Creates all count stacks in the frame it is started, then yields once. Each stack is
    /// parented to the left hand, turned to 90 degrees about local x, moved onto the hand's local x
    /// and z axis while keeping the prefab's y, and appended to leftS. A count of zero or less
    /// creates nothing.
    /// </summary>
    IEnumerator LeftStackerCoroutine(int count)
    {

        for (int i = 0; i < count; i++)
        {
            Stack s = Instantiate(prefabContainer.stackMoneyPref, leftHand).GetComponent<Stack>();

            Vector3 localEulerAngles = s.transform.localEulerAngles;
            localEulerAngles.x = 90f;
            s.transform.localEulerAngles = localEulerAngles;
            leftS.Add(s);

            Vector3 localPosition = s.transform.localPosition;
            localPosition.x = 0f;
            localPosition.z = 0f;
            s.transform.localPosition = localPosition;
        }

        yield return new WaitForSeconds(0);
    }

    /// <summary>
    /// Same as LeftStackerCoroutine, but for the right hand and rightS.
    /// </summary>
    IEnumerator RightStackerCoroutine(int count)
    {

        for (int i = 0; i < count; i++)
        {
            Stack s = Instantiate(prefabContainer.stackMoneyPref, rightHand).GetComponent<Stack>();

            Vector3 localEulerAngles = s.transform.localEulerAngles;
            localEulerAngles.x = 90f;
            s.transform.localEulerAngles = localEulerAngles;
            rightS.Add(s);

            Vector3 localPosition = s.transform.localPosition;
            localPosition.x = 0f;
            localPosition.z = 0f;
            s.transform.localPosition = localPosition;
        }

        yield return new WaitForSeconds(0);
    }

    /// <summary>
    /// Advances both stack levels by one, clamped to the last index of stackPrefabs. It then clears
    /// both hands and puts a single stack of each hand's new level on that hand.
    /// </summary>
    public void CreateStacks(int leftQuantity, int rightQuantity, bool instant)
    {
        // Example: with six stackPrefabs and leftlist at 5, the increment gives 6, which is
        // clamped back to index 5, so repeated calls stay on the last prefab.
        leftlist++;
        rightlist++;
        if (leftlist > prefabContainer.stackPrefabs.Length - 1)
        {
            leftlist = prefabContainer.stackPrefabs.Length - 1;
        }
        if (rightlist > prefabContainer.stackPrefabs.Length - 1)
        {
            rightlist = prefabContainer.stackPrefabs.Length - 1;
        }
        // Every stack in both hands is removed before the two new ones are made, so after this
        // call each list holds exactly one stack.
        DestroyStacksOnHand(leftQuantity, rightQuantity);
        Stack s = Instantiate(prefabContainer.stackPrefabs[leftlist], leftHand).GetComponent<Stack>();
        s.transform.localPosition = Vector3.zero;
        Vector3 localEulerAngles = s.transform.localEulerAngles;
        localEulerAngles.x = 90f;
        s.transform.localEulerAngles = localEulerAngles;

        // The x scale starts at 150 and tweens to a uniform scale of 1 over 0.3 seconds, so the
        // stack shrinks into place sideways.
        if (instant)
        {
            Vector3 v = s.transform.localScale;
            v.x = 150;
            s.transform.localScale = v;
            s.transform.DOScale(1, 0.3f).SetEase(Ease.InOutSine);
        }

        leftS.Add(s);

        Stack r = Instantiate(prefabContainer.stackPrefabs[rightlist], rightHand).GetComponent<Stack>();
        r.transform.localPosition = Vector3.zero;
        // Takes the left stack's angles, including the x of 90.
        r.transform.localEulerAngles = localEulerAngles;
        if (instant)
        {
            // Copied right after the left tween starts, so the right stack also begins at an x
            // scale of 150 and tweens the same way.
            r.transform.localScale = s.transform.localScale;
            r.transform.DOScale(1, 0.3f).SetEase(Ease.InOutSine);
        }
        rightS.Add(r);
    }

    /// <summary>
    /// Each stack is deactivated at once because Destroy only takes effect at the end of the frame.
    /// This keeps it from being seen or hit for the rest of this frame, and the lists are emptied
    /// afterwards.
    /// </summary>
    public void DestroyStacksOnHand(int leftQuantity, int rightQuantity)
    {
        foreach (Stack s in leftS)
        {
            s.gameObject.SetActive(false);
            Destroy(s.gameObject);
        }
        leftS.Clear();


        foreach (Stack s in rightS)
        {
            s.gameObject.SetActive(false);
            Destroy(s.gameObject);
        }
        rightS.Clear();

    }
    #endregion

    #region Money Transfer Methods
    /// <summary>
    /// Moves tr to the bank point in 0.3 seconds with an accelerating ease, then re-enables its
    /// collider and sends it down out of view.
    /// </summary>
    public void TransferToBank(Transform tr)
    {
        tr.DOMove(PrivovioCoinsManager.Instance.finalTransform.position, 0.3f).SetEase(Ease.InExpo).OnComplete(() =>
        {
            tr.GetComponent<Collider>().enabled = true;
            GetComponent<GameManager>().GetObjOutOfSight(tr.gameObject);
        });
    }
    #endregion

    void SetMoneyUp()
    {
        foreach (Transform tr in new Transform[] { leftHand, rightHand })
        {
            for (int i = 0; i < tr.childCount; i++)
            {
                // Moves every hand child up by one unit per second while this runs each frame.
                // "PrivovioSet" children move too.
                tr.GetChild(i).transform.localPosition += Vector3.up * Time.deltaTime;
            }
        }
    }

    /// <summary>
    /// Tweens only the world y, to -10 over 0.13 seconds; x and z stay where they are.
    /// </summary>
    public void GetObjOutOfSight(GameObject obj)
    {
        obj.transform.DOMoveY(-10, 0.13f).SetEase(Ease.InOutSine);
    }

    /// <summary>
    /// Arguments for LotteryEvent, filled in by Lottery.
    /// </summary>
    public class LotteryEventArgs : EventArgs
    {
        public float Value;
        public PlayerCharacterScript PlayerCharacter;
    }

    public class SetCharacterSkinEventArgs : EventArgs
    {
        public CharacterSkin CharacterSkin;
    }

    public class SetMoneySkinEventArgs : EventArgs
    {
        public MoneySkin MoneySkin;
    }
}
/// <summary>
/// Keeps a shared haptic flag in step with saved preferences and shows hapticOffImage only while
/// haptics are off.
/// </summary>
public class HapticManager : MonoBehaviour
{
    [SerializeField] BoolVariable isHapticOn;

    [SerializeField] BoolVariable isHapticSet;

    [SerializeField] GameObject hapticOffImage;

    private void Start()
    {
        // On start, the saved setting, defaulting to on, overwrites the flag before the icon is
        // set.
        isHapticOn.SetValue(Preferences.GetBool(Preferences.Haptic, true));
        SetVibrationImage();
    }

    void SetVibrationImage()
    {

        hapticOffImage.SetActive(!isHapticOn.Value);

    }
    public void ToggleVibration()
    {
        // The old value is read first so the saved int reflects the new state: turning haptics on
        // writes 1, and turning them off writes 0.
        bool isHaptic = isHapticOn.Value;
        isHapticOn.SetValue(!isHaptic);
        PlayerPrefs.SetInt(Preferences.Haptic, isHaptic ? 0 : 1);
        SetVibrationImage();
    }

}
