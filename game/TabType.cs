/// <summary>
/// Two tab choices, Money (0, the default) and Couple (1).
/// </summary>
public enum TabType
{ Money, Couple}
