// App start-up: records when the third-party set-up has completed.
public class Initializer
{
    public static readonly Initializer Instance = new Initializer();

    private bool initCompleted;

    public bool InitCompleted
    {
        get { return initCompleted; }
        set
        {
            initCompleted = value;
            Debug2.Log("init completed");
        }
    }
}
