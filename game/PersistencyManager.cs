// Holds the saved game data: the prices of the start screen's upgrade buttons.
public class PersistencyManager : Singleton<PersistencyManager>
{
    public GameData GameData;
}
