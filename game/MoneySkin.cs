/// <summary>
/// Seven money skins, Skin1 through Skin7, numbered 0 to 6, so Skin1 is the default.
/// </summary>
public enum MoneySkin
{Skin1,Skin2, Skin3, Skin4, Skin5, Skin6, Skin7}
