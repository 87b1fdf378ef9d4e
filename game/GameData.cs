/*
 * Serializable holder of one integer array, incrementalPrice, with no logic.
 */
using System;

[Serializable]
public class GameData
{
    public int[] incrementalPrice;
}
