using UnityCommon.Variables;
using UnityEngine;
using UnityEngine.UI;
using Firebase.Analytics;

public class ShopItemBehaviour : MonoBehaviour
{
    [SerializeField]
    private GameObject selectedImage;
    [SerializeField]
    private GameObject activeImage;
    [SerializeField]
    private Button itemButton;
    /// <summary>
    /// The two images are public, while the selection and active indicators stay serialized and
    /// private.
    /// </summary>
    public Image coupleImage;
    public Image lockImage;

    public void Activate() { }
    public void Deactivate() { }
    public void SetItemImage(Sprite coupleSprite) { }
    public void OnItemSelected() { }
    public void ReleaseItem() { }
}
