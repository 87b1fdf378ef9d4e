// Player characters and obstacles, through scene 0 as the host builds it.
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test restarts scene 0; statics such as shieldOn, GameManager.KATSU and PlayerChar.isEsport
/// are shared by both characters and outlive a single action.
/// </summary>
public class CharactersTests
{
    static GameManager Gm => GameManager.Instance;
    static GameObject Find(string name) => Commands.Find(name);
    static Animator Skin(int i) => Find("LeftSkin" + i).GetComponent<Animator>();
    static string Label(string name) => Find(name).GetComponent<TMP_Text>().text;
    /// <summary>
    /// Texts of the CoinText clones that are active; finished pop-ups are deactivated, so this
    /// lists only messages still on screen.
    /// </summary>
    static string[] PopUps() => Engine.AllObjects.Where(o => o.activeSelf && o.name == "CoinText(Clone)").Select(o => o.GetComponent<TMP_Text>().text).ToArray();

    [Fact]
    public void CharactersWearTheSkinMoveThrowAndShowTheirName()
    {
        World.Start(0);
        // Waits out the loading screen, which RunnerTests shows gone by 400 frames.
        World.Run("frames 400");
        Assert.True(Find("LeftSkin0").activeSelf);
        World.Run("press SkinButton");
        Assert.False(Find("LeftSkin0").activeSelf);
        Assert.True(Find("LeftSkin1").activeSelf);
        var body = Find("LeftBody").GetComponent<SkinnedMeshRenderer>();
        Assert.Equal(("Body1", "BodyMesh1", true), (body.sharedMaterial.name, body.sharedMesh.name, body.gameObject.activeInHierarchy));
        Assert.Equal("HandSkin1(Clone)", Gm.leftHand.GetChild(0).name);

        World.Run("press StartButton", "frames 250");
        Assert.True(Skin(1).GetBool("IsMoving"));
        Assert.Equal("Stumble", Skin(1).LastTrigger);
        // Only the worn skin's Animator is triggered; hidden skin 0 has recorded no trigger at
        // all.
        Assert.Null(Skin(0).LastTrigger);
        World.Run("touch 100 900", "move 900 900", "release");
        Assert.Equal("Throw", Skin(1).LastTrigger);
        LevelManager.Instance.LevelEnd();
        Assert.False(Skin(1).GetBool("IsMoving"));

        // The label stays empty until the setName preference is 1 and UpdateName runs; it then
        // holds two capitalised words followed by two digits.
        Assert.Equal("", Label("LeftNameLabel"));
        PlayerPrefs.SetInt(GameManager.setName, 1);
        Gm.leftCharacter.UpdateName();
        Assert.Matches("^[A-Z][a-z]+[A-Z][a-z]+[0-9]{2}$", Label("LeftNameLabel"));
    }

    [Fact]
    public void ShieldCountsDownFiveSecondsThenSwitchesOff()
    {
        World.Start(0);
        World.Run("frames 2");
        Gm.leftCharacter.ActivateShield();
        Assert.True(PlayerCharacterScript.shieldOn && Find("LeftShield").activeSelf && Find("LeftShieldUI").activeSelf);
        World.Run("frames 150");
        Assert.Equal(0.5f, Find("LeftShieldFill").GetComponent<Image>().fillAmount, 0.05f);
        // With the left shield running, the right character's ActivateShield shows nothing;
        // shieldOn is one static flag for both.
        Gm.rightCharacter.ActivateShield();
        Assert.False(Find("RightShield").activeSelf);
        World.Run("frames 150");
        Assert.True(PlayerCharacterScript.shieldOn);
        // Still on at 300 frames and off by 312, so at 60 frames a second the shield ends between
        // 5 and 5.2 seconds after it started.
        World.Run("frames 12");
        Assert.False(PlayerCharacterScript.shieldOn || Find("LeftShield").activeSelf || Find("LeftShieldUI").activeSelf);
    }

    [Fact]
    public void StackCountLabelAndPopUps()
    {
        World.Start(0);
        World.Run("frames 2");
        Gm.leftCharacter.UpdateStackCountUI(12);
        Assert.Equal("x12", Label("LeftStackCount"));
        // KATSU drops the x prefix; being static, it is cleared at once so it does not leak into
        // later checks.
        GameManager.KATSU = true;
        Gm.leftCharacter.UpdateStackCountUI(12);
        GameManager.KATSU = false;
        Assert.Equal("12", Label("LeftStackCount"));

        World.Run("call LeftCharacter PlayerChar.Count Hello", "press EmojiButton");
        var text = Find("CoinText(Clone)");
        var emoji = Find("Emoji(Clone)");
        Assert.Equal("Hello", text.GetComponent<TMP_Text>().text);
        Assert.True(text.transform.position.y > Gm.leftCharacter.transform.position.y);
        Assert.Contains(emoji.GetComponent<SpriteRenderer>().sprite, Gm.positiveEmojies);
        World.Run("frames 80");
        Assert.False(text.activeSelf || emoji.activeSelf);
        World.Run("call LeftCharacter PlayerChar.Count Again");
        // The Hello pop-up is inactive by now, so only the new text is listed.
        Assert.Equal(new[] { "Again" }, PopUps());

        Gm.leftCharacter.Stumble();
        Assert.Equal("Stumble", Skin(0).LastTrigger);
        Assert.Equal("Stumble", Find("Audio").GetComponent<AudioSource>().Played.Last().name);

        // The state behaviour is driven directly: entering sets the weight of layer layerIndex,
        // here 2, to 1 while base layer 0 stays at 1, and exiting sets it back to 0.
        var stateScript = ScriptableObject.CreateInstance<StateMachineScript>();
        stateScript.layerIndex = 2;
        stateScript.OnStateEnter(Skin(0), default, 0);
        Assert.Equal((1f, 1f), (Skin(0).GetLayerWeight(2), Skin(0).GetLayerWeight(0)));
        stateScript.OnStateExit(Skin(0), default, 0);
        Assert.Equal(0f, Skin(0).GetLayerWeight(2));
    }

    [Fact]
    public void PlayersPassEachObstacleAndGetItsEffectOnce()
    {
        World.Start(0);
        World.Run("frames 400");
        Gm.rightCharacter.GetComponent<BalloonDamage>().IsGambling = true;
        World.Run("press StartButton", "frames 250");
        var left = Gm.leftCharacter.playerChar;
        Assert.True(left.tutorialgRU && left.trickCancelled && !left.footCollider.enabled);
        // Filtering for Stumble shows it fired exactly once while the player passed the obstacle.
        Assert.Equal(new[] { "Stumble" }, left.animator.Triggers.Where(t => t == "Stumble"));
        Assert.Contains("FAST START", PopUps());
        Assert.Equal(2, Engine.AllObjects.Count(o => o.activeSelf && o.name == "FloatingMoney(Clone)"));
        World.Run("frames 160");
        Assert.Equal(new[] { "Jump" }, Find("JumpPad").GetComponent<Animator>().Triggers);
        Assert.Equal(2, Gm.leftCharacter.GetComponent<BalloonDamage>().health);
        Assert.Equal(3, Gm.rightCharacter.GetComponent<BalloonDamage>().health);
        Assert.NotEqual(0f, Find("Axe").transform.localEulerAngles.z);
        Assert.NotEqual(0f, Find("FanBlades").transform.localEulerAngles.z);
        Assert.True(Find("VacuumParticle").activeSelf);
        var cash = Find("Cash").transform;
        Assert.EndsWith("Pole", cash.parent.name);
        Assert.Equal(10, Engine.AllObjects.Count(o => o.name == "Dollar(Clone)"));
        World.Run("frames 20");
        Assert.DoesNotContain(Engine.AllObjects, o => o.activeSelf && o.name == "FloatingMoney(Clone)");
        Assert.False(cash.gameObject.activeSelf);
        Assert.Contains("VACUUMED!", PopUps());
        // Assert.Single fails if both characters or neither is still moving, so exactly one has
        // stopped.
        Assert.Single(new[] { Skin(0), Find("RightSkin0").GetComponent<Animator>() }, a => !a.GetBool("IsMoving"));
    }

    // Stumbling settles a combo after 1.35 s on flat ground, counts a fast start before that, and
    // always resets the flat time and combo; in esport mode it only trips.
    [Fact]
    public void StumbleSettlesCombos()
    {
        World.Start(0);
        World.Run("frames 2");
        var chr = Gm.rightCharacter.playerChar;
        var combo = chr.comboHandlerScript;
        combo.minimumCombonecessaryToCombo = 3;
        // Each case is flat time in seconds, combo and expected pop-up: 2 s with combo 5 reaches
        // the threshold of 3 and gives COMBO, 1 s is under 1.35 s and gives FAST START, and combo
        // 1 is below 3 and shows nothing.
        var cases = new[] { (2f, 5f, "COMBO"), (1f, 5f, "FAST START"), (2f, 1f, null) };
        foreach (var (flat, current, popUp) in cases)
        {
            // The 80 frames let the previous case's pop-up go inactive, as the same wait does in
            // StackCountLabelAndPopUps, so Single sees only this case's text.
            World.Run("frames 80");
            chr.flatSurfaceTime = flat;
            combo.currentCombo = current;
            // The stumble bar is set off by sending its OnTriggerEnter message with the
            // character's collider, with no movement needed.
            Find("StumbleBar").SendMessage("OnTriggerEnter", chr.GetComponent<Collider>());
            Assert.Equal((0f, 0f), (chr.flatSurfaceTime, combo.currentCombo));
            if (popUp == null) Assert.Empty(PopUps());
            else Assert.Contains(popUp, PopUps().Single());
        }
        PlayerChar.isEsport = true;
        combo.currentCombo = 5;
        Find("StumbleBar").SendMessage("OnTriggerEnter", chr.GetComponent<Collider>());
        PlayerChar.isEsport = false;
        Assert.Equal(5f, combo.currentCombo);
    }
}
