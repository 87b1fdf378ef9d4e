/*
 * Adds a question, its choices and two integer lists, both created empty rather than null.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class ItemPuzzle : LevelEndRoomDataItem
{
    public string questionDependant;
    public string[] answerChoices;
    public List<int> answerDependant = new List<int>();
    public List<int> answerUser = new List<int>();
}
