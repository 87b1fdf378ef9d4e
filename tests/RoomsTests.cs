/*
 * Tests scene 1's rooms: browsing with the arrows, tapping items to buy them or read their story,
 * answering an item puzzle, the unlocked item, and which rooms a save brings in. Tests tap screen
 * points and read texts, button states, the live save data and, by reflection, RoomManager's
 * private rooms. Several edit the save or the static Scenes.ItemUnlocked and then reload scene 1
 * with Engine.LoadScene, so the change is seen as the scene starts.
 */
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// Scene 1 as the host builds it: 30 garden coins; the kitchen's key, oven (25 coins) and clock puzzle
// at screen x 156, 540, 924 (y 960); the unlocked key at 540 384.
public class RoomsTests
{
    static string Text(string name) => Commands.Find(name).GetComponent<TMP_Text>().text;
    static bool Enabled(string name) => Commands.Find(name).GetComponent<Button>().interactable;
    static PlayerSaveData Save => SaveLoad.instance.playerSaveData;
    static LevelEndRoom[] Rooms => (LevelEndRoom[])typeof(RoomManager).GetField("rooms", BindingFlags.NonPublic | BindingFlags.Instance)
        .GetValue(Object.FindObjectOfType<RoomManager>());
    /// <summary>
    /// Touch and release at a screen point, then 30 frames for the tap's effect to show.
    /// </summary>
    static void Click(int x, int y) => World.Run($"touch {x} {y}", "release", "frames 30");

    [Fact]
    public void BrowseBuyAndPurchaseTheRoomBackToTheMainScene()
    {
        World.Start(1);
        World.Run("frames 10");
        Assert.Equal("30", Text("Coins"));
        Assert.Equal("Kitchen", Text("RoomTitle"));
        Assert.False(Enabled("LeftArrow"));
        // Tapping the oven buys it: 30 coins less its price of 25 leaves 5, and the second tap
        // below charges nothing.
        Click(540, 960);
        Assert.Equal("The old oven still bakes bread.", Text("ItemIntro"));
        Assert.Equal("5", Text("Coins"));
        Click(540, 960);
        Assert.Equal("5", Text("Coins"));
        // Two right presses from the Kitchen reach the Bedroom, the last room, with 70 frames
        // after each.
        World.Run("press RightArrow", "frames 70", "press RightArrow", "frames 70");
        Assert.Equal("Bedroom", Text("RoomTitle"));
        Assert.False(Enabled("RightArrow"));
        World.Run("press LeftArrow", "frames 70");
        Assert.Equal("Living Room", Text("RoomTitle"));
        Assert.Equal(Commands.Find("Living Room(Clone)").transform.position.x, Commands.Find("Main Camera").transform.position.x);
        Assert.Equal(1, Save.roomData.currentRoomIndex);
        // Purchase returns to scene 0; loading scene 1 again shows that the save kept the 5 coins,
        // item 22 under key 2, and the room index back at 0.
        World.Run("press Purchase");
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Engine.LoadScene(1);
        Assert.Equal(5, Save.playerGardenData.money);
        Assert.Equal(22, Save.roomData.levelInfoData[2].roomItems[22].itemId);
        Assert.Equal(0, Save.roomData.currentRoomIndex);
    }

    [Fact]
    public void PuzzleTurnsDownAWrongAnswerAndTakesEitherRightOne()
    {
        World.Start(1);
        World.Run("frames 10");
        var clock = (ItemPuzzle)Rooms[0].roomItems[2];
        Click(924, 960);
        Assert.Equal("Which of these tell the time?", Text("ItemTitle"));
        Assert.Equal("Watch", Text("Answer3"));
        // A wrong answer closes the choices and records nothing in answerUser.
        World.Run("press Answer1");
        Assert.False(Commands.Find("ChoiceCanvas").activeSelf);
        Assert.Empty(clock.answerUser);
        // Opening the clock and then the key replaces the puzzle with the key's story, clearing
        // the title and hiding the third answer.
        Click(924, 960);
        Click(156, 960);
        Assert.Equal(("A key to the garden gate.", ""), (Text("ItemIntro"), Text("ItemTitle")));
        Assert.False(Commands.Find("Answer3").activeSelf);
        // Choosing index 2 on the ChoiceManager with no puzzle open leaves the clock's answers
        // untouched.
        Commands.Find("ChoiceCanvas").GetComponent<ChoiceManager>().SetActiveIndex(2);
        Assert.Empty(clock.answerUser);
        Click(924, 960);
        World.Run("press Answer3");
        Assert.False(Commands.Find("ChoiceCanvas").activeSelf);
        Assert.Equal(new[] { 2 }, clock.answerUser);
    }

    [Fact]
    public void ClosingAnItemsStoryMarksItUnderTheRoomsSavedKey()
    {
        World.Start(1);
        World.Run("frames 10");
        Click(156, 960);
        Assert.Equal("A key to the garden gate.", Text("ItemIntro"));
        // Closing marks item 1 under key 1, while item 21 under the same key stays unmarked.
        World.Run("press Close");
        Assert.True(Save.roomData.levelInfoData[1].roomItems[1].doneStoryText);
        Assert.False(Save.roomData.levelInfoData[1].roomItems[21].doneStoryText);
    }

    [Fact]
    public void TheUnlockedItemSpawnsOnceAndTakingItPaysTwentyAndGoesHome()
    {
        World.Start(1);
        World.Run("frames 10");
        // The unlocked item is told apart by its world position (0, 23, 0) and is not among the
        // Kitchen's 3 room items.
        Assert.False(Scenes.ItemUnlocked.Value);
        Assert.Equal(3, Rooms[0].roomItems.Count);
        Assert.Contains(Object.FindObjectsOfType<RoomItem>(), r => r.transform.position == new Vector3(0, 23, 0));
        World.Run("touch 540 384", "release");
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Engine.LoadScene(1);
        World.Run("frames 10");
        Assert.Equal(10, Save.playerGardenData.money);
        Assert.DoesNotContain(Object.FindObjectsOfType<RoomItem>(), r => r.transform.position == new Vector3(0, 23, 0));
    }

    [Fact]
    public void ARoomBoughtEarlierUnlocksItsOwnItem()
    {
        World.Start(1);
        // The save is rebuilt to hold only key 2 with item 22 and written before the reload, so
        // the new scene reads it and unlocks that room's item, the Sofa.
        Save.roomData.levelInfoData.Clear();
        Save.roomData.levelInfoData[2] = new RoomInfoData { roomItems = { [22] = new LevelEndRoomDataItem { itemId = 22 } } };
        SaveLoad.instance.SaveGame();
        Scenes.ItemUnlocked.Value = true;
        Engine.LoadScene(1);
        World.Run("frames 10");
        var unlocked = Assert.Single(Object.FindObjectsOfType<RoomItem>(), r => r.transform.position == new Vector3(0, 23, 0));
        Assert.Equal("Sofa", unlocked.levelEndRoomItem.itemTitle);
    }

    [Fact]
    public void OnlyRoomsBoughtInTheSaveAreShown()
    {
        World.Start(1);
        Scenes.ItemUnlocked.Value = false;
        Save.roomData.levelInfoData[2] = new RoomInfoData { roomItems = { [22] = new ItemPurchasable { itemId = 22 } } };
        SaveLoad.instance.SaveGame();
        Engine.LoadScene(1);
        World.Run("frames 10");
        Assert.Null(Commands.Find("Kitchen(Clone)"));
        Assert.NotNull(Commands.Find("Living Room(Clone)"));
        Assert.False(Enabled("LeftArrow") || Enabled("RightArrow"));
    }

    [Fact]
    public void WithTheFirstRoomDoneTheNextOneStartsWithItsItems()
    {
        World.Start(1);
        Scenes.ItemUnlocked.Value = false;
        // The first room's item list is emptied before any frame runs; the scene then opens on the
        // Living Room and builds its Sofa.
        Rooms[0].roomItems.Clear();
        World.Run("frames 10");
        Assert.Equal("Living Room", Text("RoomTitle"));
        Assert.NotNull(Commands.Find("Sofa(Clone)"));
    }
}
