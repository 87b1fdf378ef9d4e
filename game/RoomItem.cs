/*
 * Sits on a spawned room item, links back to its asset, and runs the callback given to Init when
 * clicked. Selected, Reset, Appear and Deselected animate the root, its model and its shadow over
 * 0.25 seconds. They use per-item scale, shadow scale, height and effect values from
 * LevelConstants. These values are looked up by itemTitle and by the active room index: room "A"
 * when LevelEndManager's activeIndex is 0, otherwise room "B". Child 0 must be the model and child
 * 1 the shadow.
 */
using System;
using DG.Tweening;
using UnityCommon.Variables;
using UnityEngine;

public class RoomItem : MonoBehaviour
{
    public LevelEndRoomItem levelEndRoomItem;
    public Transform doorParent;
    private Action onClick;

    public void Init(Action onClickAction)
    {
        onClick = onClickAction;
    }

    /// <summary>
    /// Unity only sends this to objects with a collider. Without an Init call, clicking does
    /// nothing.
    /// </summary>
    private void OnMouseDown()
    {
        onClick?.Invoke();
    }

    // The item bounces, then the action runs.
    public void SimpleAction(Action action)
    {
        transform.DOPunchScale(Vector3.one * 0.2f, 0.25f).OnComplete(action.Invoke);
    }

    public void Selected()
    {
        // This is a relative move: the item drops 1.7 units from wherever it is, while the model
        // rises to its configured height.
        transform.DOMoveY(-1.7f, 0.25f).SetRelative().SetEase(Ease.OutCubic);
        
        IntVariable activeRoomId = GameManager.Instance.playerCurrentLevel.GetActiveRoomIndex(LevelEndManager.ins.activeIndex == 0 ? "A" : "B");

        transform.DOScale(Vector3.one * LevelConstants.GetRoomItemParameter(levelEndRoomItem.itemTitle, activeRoomId.Value).Scale, 0.25f);

        var shadow = transform.GetChild(1);
        shadow.DOScale(Vector3.one * LevelConstants.GetRoomItemParameter(levelEndRoomItem.itemTitle, activeRoomId.Value).ShadowScale, 0.25f);

        var model = transform.GetChild(0);
        model.DOLocalMove(Vector3.up * LevelConstants.GetRoomItemVerticalLocation(levelEndRoomItem.itemTitle, activeRoomId.Value), 0.25f);

        GameObject itemEffect = LevelEndManager.ins.roomEffects.Find(s => s.name == levelEndRoomItem.itemTitle);
        // Items without an effect named after their title skip this step. An effect that exists is
        // switched on at its configured height.
        if (itemEffect)
        {
            itemEffect.SetActive(true);
            itemEffect.transform.localPosition = new Vector3(itemEffect.transform.localPosition.x, 
                                                             LevelConstants.GetRoomItemParameter(levelEndRoomItem.itemTitle, activeRoomId.Value).VFXLocation, 
                                                             itemEffect.transform.localPosition.z);
        }
    }

    public void Reset()
    {
        IntVariable activeRoomId = GameManager.Instance.playerCurrentLevel.GetActiveRoomIndex(LevelEndManager.ins.activeIndex == 0 ? "A" : "B");

        transform.DOScale(Vector3.one * LevelConstants.GetRoomItemParameter(levelEndRoomItem.itemTitle, activeRoomId.Value).Scale, 0.25f);

        // Moving to world y 0, with the model back at local zero, undoes Selected's offsets.
        transform.DOMoveY(0, 0.25f).SetEase(Ease.OutQuint);

        var shadow = transform.GetChild(1);
        shadow.DOScale(Vector3.one * LevelConstants.GetRoomItemParameter(levelEndRoomItem.itemTitle, activeRoomId.Value).ShadowScale, 0.25f);

        var model = transform.GetChild(0);
        model.DOLocalMove(Vector3.zero, 0.25f);
    }

    public void Appear()
    {
        IntVariable activeRoomId = GameManager.Instance.playerCurrentLevel.GetActiveRoomIndex(LevelEndManager.ins.activeIndex == 0 ? "A" : "B");

        // From() makes each tween start at the given value and end at the current one, so the item
        // grows from 0.01 scale. The delay is 0.1 + 0.15 × the sibling index of the room base
        // named after the item, so index 2 waits 0.4 seconds.
        transform.DOScale(Vector3.one * 0.01f, 0.25f).From().SetDelay(0.1f + 0.15f * LevelEndManager.ins.roomBases.Find(s => s.name == levelEndRoomItem.itemTitle).transform.GetSiblingIndex());
        var shadow = transform.GetChild(1);
        shadow.DOScale(Vector3.one * 0.01f, 0.25f).From().SetDelay(0.1f + 0.15f * LevelEndManager.ins.roomBases.Find(s => s.name == levelEndRoomItem.itemTitle).transform.GetSiblingIndex());
        var model = transform.GetChild(0);
        // The model is placed at its height first, so the From tween lifts it from local zero up
        // to that height.
        model.localPosition = Vector3.up * LevelConstants.GetRoomItemVerticalLocation(levelEndRoomItem.itemTitle, activeRoomId.Value);
        model.DOLocalMove(Vector3.zero, 0.25f).From().SetDelay(0.1f + 0.15f * LevelEndManager.ins.roomBases.Find(s => s.name == levelEndRoomItem.itemTitle).transform.GetSiblingIndex());
    }

    public void Deselected()
    {
        IntVariable activeRoomId = GameManager.Instance.playerCurrentLevel.GetActiveRoomIndex(LevelEndManager.ins.activeIndex == 0 ? "A" : "B");

        transform.DOScale(Vector3.one * LevelConstants.GetRoomItemParameter(levelEndRoomItem.itemTitle, activeRoomId.Value).Scale, 0.25f);

        // After sinking to world y −3, the object is deactivated, not destroyed.
        transform.DOMoveY(-3, 0.25f).SetEase(Ease.InQuart).OnComplete(RemoveObject);

        var shadow = transform.GetChild(1);
        shadow.DOScale(Vector3.one * LevelConstants.GetRoomItemParameter(levelEndRoomItem.itemTitle, activeRoomId.Value).ShadowScale, 0.25f);

        var model = transform.GetChild(0);
        model.DOLocalMove(-Vector3.up * LevelConstants.GetRoomItemVerticalLocation(levelEndRoomItem.itemTitle, activeRoomId.Value), 0.25f);
    }

    private void RemoveObject()
    {
        gameObject.SetActive(false);
    }
}
