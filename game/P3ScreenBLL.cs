using UnityEngine;

/// <summary>
/// The on-screen messages: combo praise and the vacuum death line.
/// </summary>
public class P3ScreenBLL
{
    private readonly string[] comboTexts = { "NICE COMBO!", "GREAT COMBO!", "SUPER COMBO!" };

    public string GetComboText()
    {
        return comboTexts[Random.Range(0, comboTexts.Length)];
    }

    public string GetVaccumDeathText()
    {
        return "VACUUMED!";
    }
}
