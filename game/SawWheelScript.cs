/*
 * A saw wheel obstacle that holds a collider, a rotation script and a flag for whether it has been
 * triggered.
 */
using UnityEngine;
using DG.Tweening;

public class SawWheelScript : MonoBehaviour
{
    private Collider col;
    private ObstacleRotateScript wheelRotate;
    private bool isTriggered;

    private void Awake() { }
    private void Start() { }
    private void OnTriggerEnter(Collider other) { }
}
