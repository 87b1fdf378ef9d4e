/*
 * Once ActivateItemSelector has set the flag, each primary-button press casts a ray from the
 * camera through the pointer, up to 100 units, against itemLayer. On a hit, the RoomItem and its
 * levelEndRoomItem go to the Init callback and the levelEndRoomItem is returned. A miss returns
 * null and invokes no callback. The raycast never sets currentSelectedItem; callers set and clear
 * it.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

public class ItemSelector : MonoBehaviour
{
    [SerializeField] private Camera cam;
    private Ray ray;
    private RaycastHit hit;
    [SerializeField] private LayerMask itemLayer;

    private bool isEnable;

    public RoomItem currentSelectedItem;

    public Action<LevelEndRoomItem, RoomItem> itemSelected;

    public void Init(Action<LevelEndRoomItem, RoomItem> itemSelectedAction)
    {
        itemSelected = itemSelectedAction;
    }

    public void ActivateItemSelector()
    {
        isEnable = true;
    }

    public LevelEndRoomItem SelectItem()
    {
        ray = cam.ScreenPointToRay(Input.mousePosition);
        if (Physics.Raycast(ray, out hit, 100, itemLayer))
        {
            // The hit object's RoomItem names the room item it shows.
            var roomItem = hit.collider.GetComponent<RoomItem>();
            itemSelected?.Invoke(roomItem.levelEndRoomItem, roomItem);
            return roomItem.levelEndRoomItem;
        }

        return null;
    }

    public void SetCurrentSelectedItem(RoomItem item)
    {
        currentSelectedItem = item;
    }

    public void ClearCurrentItem()
    {
        currentSelectedItem = null;
    }

    private void Update()
    {
        if (isEnable && Input.GetMouseButtonDown(0)) SelectItem();
    }
}
