// Placement of one item in one room (LevelConstants).
public class RoomItemParameter
{
    public float Scale = 1;
    public float ShadowScale = 1;
    public float VFXLocation;
    public float VerticalLocation;
}
