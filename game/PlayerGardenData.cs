using System;

// The garden's part of the save: its coins, and its data blocks, which this game only carries along.
[Serializable]
public class PlayerGardenData
{
    public int money;
    public string fieldData;
    public string animalNestData;
    public string boatData;
    public string buildingData;
    public string buffDebuffData;
}
