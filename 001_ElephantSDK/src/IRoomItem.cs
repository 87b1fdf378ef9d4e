public interface IRoomItem
{
}
