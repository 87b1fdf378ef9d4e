public enum HouseItemType
{
    Main,
    Side
}
