// Counts the stack purchases the hands receive.
public class PrivovioBuyManager
{
    public static readonly PrivovioBuyManager Instance = new PrivovioBuyManager();

    public void AddStack(PlayerChar side)
    {
        GameManager.Instance.BuyCount++;
    }
}
