/*
 * Spins the object around local Z; with speed 2 it turns 720 degrees per second.
 */
using DG.Tweening;
using UnityEngine;

public class AxeScript : MonoBehaviour
{
    public float speed;
    private float rotation;

    void Start()
    {
    }

    void Update()
    {
        rotation += Time.deltaTime * 360 * speed;
        transform.localEulerAngles = new Vector3(0, 0, -rotation);
    }
}
