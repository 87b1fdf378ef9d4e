using UnityEngine;
using UnityEngine.UI;

// A purchase button, clickable only while the player can afford it.
public class BuyButton : MonoBehaviour
{
    public void Activate()
    {
        GetComponent<Button>().interactable = true;
    }

    public void DeActivate()
    {
        GetComponent<Button>().interactable = false;
    }
}
