using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;
using UnityEngine;

// The player's save (garden and rooms), kept in one file under the persistent data path; the
// scene's playerSaveData is the new player's save until that file exists.
public class SaveLoad : MonoBehaviour
{
    public static SaveLoad instance;
    public PlayerSaveData playerSaveData = new PlayerSaveData();

    private static readonly JsonSerializerOptions options = new JsonSerializerOptions
    {
        IncludeFields = true,
        TypeInfoResolver = new DefaultJsonTypeInfoResolver { Modifiers = { KeepItemData } }
    };

    private static string FilePath => Path.Combine(Application.persistentDataPath, "save.json");

    // A saved room item keeps its id, count and own data, not the room asset's art and prefabs.
    private static void KeepItemData(JsonTypeInfo info)
    {
        if (!typeof(LevelEndRoomItem).IsAssignableFrom(info.Type)) return;
        foreach (var property in info.Properties.Where(p => p.Name != "itemId" && p.Name != "itemCount" &&
                     !typeof(LevelEndRoomDataItem).IsAssignableFrom(((MemberInfo)p.AttributeProvider).DeclaringType)).ToList())
            info.Properties.Remove(property);
    }

    private void Awake()
    {
        instance = this;
        if (File.Exists(FilePath))
            playerSaveData = JsonSerializer.Deserialize<PlayerSaveData>(File.ReadAllText(FilePath), options);
    }

    public void SaveGame()
    {
        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllText(FilePath, JsonSerializer.Serialize(playerSaveData, options));
    }

    public void SaveRoomData(RoomData data)
    {
        playerSaveData.roomData = data;
        SaveGame();
    }

    public static void Save(InventoryManager inventory, (List<ItemCollectibleType>, List<ItemCollectibleType>) collectibles,
        string fieldData, string animalNestData, string boatData, string buildingData, string buffDebuffData)
    {
        var garden = instance.playerSaveData.playerGardenData;
        garden.fieldData = fieldData;
        garden.animalNestData = animalNestData;
        garden.boatData = boatData;
        garden.buildingData = buildingData;
        garden.buffDebuffData = buffDebuffData;
        instance.SaveGame();
    }
}
