// Tutorial progress: whether the swipe step is done.
public class TutorialManager
{
    public static readonly TutorialManager Instance = new TutorialManager();

    public bool leftSwipeFinished;
}
