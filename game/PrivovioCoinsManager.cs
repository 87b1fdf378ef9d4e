using UnityEngine;

// The coin bank: money sent to the bank flies to finalTransform.
public class PrivovioCoinsManager : Singleton<PrivovioCoinsManager>
{
    public Transform finalTransform;
}
