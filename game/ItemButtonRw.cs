/*
 * A component with empty Start and Update; it has no behaviour of its own.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemButtonRw : MonoBehaviour
{
    private void Start()
    {
    }

    private void Update()
    {
    }
}
