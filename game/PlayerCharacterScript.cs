/*
 * Drives the player's visible character by showing one skin from characters and pointing its own
 * and playerChar's animator at that skin's Animator. Manager events become animation state: level
 * start and end set the moving bool, and a swipe fires the throw trigger. It also spawns pooled
 * text and emoji pop-ups above the character, shows the stack count and a generated name, and runs
 * a timed shield. Awake must run before any event or animation call, because it caches the
 * parameter hashes, subscribes to the managers and sets the animator.
 */
using System;
using Cinemachine;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityCommon.Variables;
using Logger = UnityCommon.Logger;
public class PlayerCharacterScript : MonoBehaviour
{
	private Animator animator;
	private bool _isMoving;
	[SerializeField] private GameObject[] characters;
	private int isMovingHash;
	private int throwHash;
	private int stumbleHash;
	public PlayerChar playerChar;
	[SerializeField] private IntVariable activeSkin;
	[SerializeField] private TextMeshProUGUI stackCountText;
	[SerializeField] private StringVariable charName;
	[SerializeField] private TextMeshProUGUI nameText;
	public static bool shieldOn;
	private readonly float shieldDuration = 5f;
	public Transform shootPosition;
	public float scaleValue = 1f;
	[SerializeField] private GameObject shield;
	[SerializeField] private GameObject shieldUI;
	[SerializeField] private Image shieldFill;

	public bool IsMoving
	{
		get { return _isMoving; }
		set
		{
			_isMoving = value;
			animator.SetBool(isMovingHash, value);
		}
	}

	void Awake()
	{
		// The parameter hashes are computed once so Animator calls skip string lookups. The names
		// must match parameters in every skin's controller.
		isMovingHash = Animator.StringToHash("IsMoving");
		throwHash = Animator.StringToHash("Throw");
		stumbleHash = Animator.StringToHash("Stumble");
		
	    
	    // GameManager, InputManager and LevelManager are looked up here if their Awake has not run yet.
	    GameManager.Instance.SetCharacterSkinEvent += SetCharacterSkinEvent;
	    InputManager.Instance.SwipeEvent += SwipeEvent;
	    LevelManager.Instance.LevelEndEvent += LevelEnd;
	    LevelManager.Instance.LevelStartEvent += LevelStart;
	    LevelManager.Instance.LevelLoadEvent += LevelLoad;
	    
	    // animator stays null until this call, so the IsMoving setter and the trigger calls depend
	    // on it having run.
	    SetCharacterSkin();
	    UpdateName();
	}

    private void SetCharacterSkinEvent(object sender, GameManager.SetCharacterSkinEventArgs e)
    {
	    SetCharacterSkin();
    }

    private void SwipeEvent(object sender, InputManager.SwipeEventArgs e)
    {
	    animator.SetTrigger(throwHash);
    }

    private void LevelEnd(object sender, EventArgs e)
    {
	    IsMoving = false;
    }
    
    private void LevelStart(object sender, EventArgs e)
    {
	    IsMoving = true;
    }
    
    private void LevelLoad(object sender, EventArgs e)
    {
    }

    public void UpdateName()
    {
	    // GetInt returns 0 for a key that was never saved, so the name stays blank until that
	    // preference holds a nonzero value. Otherwise every call draws a new random name and
	    // stores it in charName.
	    if (PlayerPrefs.GetInt(GameManager.setName) == 0)
	    {
		    nameText.text = "";
	    }
	    else
	    {
		    charName.SetValue(NameGenerator.GetUsername());
		    nameText.text = charName.Value;
	    }
    }
    
    public void CreateTextPopUp(string text, Color color)
    {
	    Vector3 textStartPos = transform.position;
	    textStartPos.y += EffectManager.instance.character.textEmojiGap;
	    
	    Vector3 finalPos = textStartPos;
	    finalPos.y += EffectManager.instance.character.textHeight;

	    float targetDuration = UnityEngine.Random.Range(EffectManager.instance.counter.hitTargetDurationPositions.x,
		    EffectManager.instance.counter.hitTargetDurationPositions.y);

	    CoinTextScript coinTextScript = ObjectPoolManager.instance.GetCoinText();
	    // Subtracting Vector3.back times 3 adds 3 to z, so the pop-up appears 3 units further
	    // along +z than the character.
	    coinTextScript.transform.position = textStartPos - Vector3.back * 3;
	    coinTextScript.activate(text, color,
		    EffectManager.instance.character.textScaleStart,
		    EffectManager.instance.character.textScaleEnd,
		    EffectManager.instance.character.roundTextScaleCurve,
		    finalPos, targetDuration, EffectManager.instance.character.roundTextTargetCurve);
    }

    public void Stumble()
    {
	    SFXManager.instance.OnLevelEvent(SFXManager.LevelEvent.PLAYER_STUMBLE);
	    animator.SetTrigger(stumbleHash);
    }
    
    private void ShieldEnabled(bool enable)
    {
	    PlayerCharacterScript.shieldOn = enable;
	    
	    shield.SetActive(enable);
	    shieldUI.SetActive(enable);
    }
    
    public void ActivateShield()
    {
	    // shieldOn is static, so a shield already active on any instance makes this return without
	    // refilling or starting a second timer.
	    if (PlayerCharacterScript.shieldOn)
	    {
		    return;
	    }
						
	    shieldFill.fillAmount = 1.0f;
						
	    ShieldEnabled(true);
						
	    StartCoroutine(ShieldDurationCounter());
    }
    
    private System.Collections.IEnumerator ShieldDurationCounter()
    {
	    // Each 0.1 s tick subtracts 0.1 and sets the fill to remaining/5, so 4.0 left gives 0.8.
	    // The shield turns off on the first tick that finds remaining at or below zero, about 5
	    // seconds in.
	    float remaining = shieldDuration;

	    while (true)
	    {
		    yield return new WaitForSeconds(0.1f);

		    if (remaining > 0.0f)
		    {
			    remaining -= 0.1f;
			    
			    shieldFill.fillAmount = remaining / shieldDuration;
		    }
		    else
		    {
			    ShieldEnabled(false);
			    break;
		    }
	    }
    }
    
    public void CreateEmojiPopUp(Sprite[] emoji)
    {
	    Vector3 emojiStartPos = transform.position;
	    emojiStartPos.x += 1.75f;
	    emojiStartPos.y += EffectManager.instance.character.textEmojiGap;
	    
	    Vector3 finalPos = emojiStartPos;
	    finalPos.y += EffectManager.instance.character.emojiHeight;

	    // The int overload of Random.Range excludes its upper bound, so any index from 0 to
	    // Length-1 can be picked. An empty array throws here.
	    Sprite sprite = emoji[UnityEngine.Random.Range(0, emoji.Length)];

	    float targetDuration = UnityEngine.Random.Range(EffectManager.instance.counter.hitTargetDurationPositions.x,
		    EffectManager.instance.counter.hitTargetDurationPositions.y);
	    
	    EmojiScript emojiScript = ObjectPoolManager.instance.GetEmojiText();
	    emojiScript.transform.position = emojiStartPos - Vector3.back * 3;
	    emojiScript.activate(sprite,
		    EffectManager.instance.character.textScaleStart,
		    EffectManager.instance.character.textScaleEnd, 
		    EffectManager.instance.character.rotationAngle,
		    EffectManager.instance.character.angleVariance,
		    EffectManager.instance.character.scaleCurve,
		    EffectManager.instance.character.popHeight,
		    EffectManager.instance.character.popDownScaleCurve,
		    finalPos, targetDuration, 
		    EffectManager.instance.character.targetScaleCurve);
    }

    public void UpdateStackCountUI(int count)
    {
	    // A count of 7 shows as "7" when GameManager.KATSU is set and as "x7" otherwise.
	    stackCountText.text = GameManager.KATSU ? $"{count}" : $"x{count}";
    }
    
    private void SetCharacterSkin()
    {
		foreach (GameObject character in characters)
		{
			character.SetActive(false);
		}
		
	    // A value outside the array's range throws here, after every skin has already been hidden.
	    characters[activeSkin.Value].SetActive(true);
	    
	    // Triggers and bools go to the visible skin's Animator from here on, the obstacles' too.
	    animator = characters[activeSkin.Value].GetComponent<Animator>();
	    playerChar.animator = animator;
    }
    
    public PlayerCharacterScript other;
}
