/*
 * Unity calls OnTriggerEnter when another collider enters this trigger; the component keeps a
 * Collider and an isTriggered flag.
 */
using Cinemachine;
using UnityEngine;

public class ObstacleScript : MonoBehaviour
{
   private Collider col;
   private bool isTriggered;

    private void Awake()
    {
        
    }
    private void OnTriggerEnter(Collider other)
    {
    }
}
