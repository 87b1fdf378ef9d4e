using UnityCommon.Variables;

// The player's money as a variable, for the start screen's upgrade buttons.
public class MoneyVariable : Singleton<MoneyVariable>
{
    public IntVariable moneyVariable;
}
