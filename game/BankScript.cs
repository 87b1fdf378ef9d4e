/*
 * Rewards a Player-tagged collider entering the trigger with a sound and a pooled floating-money
 * object spawned at the bank, pushed randomly and despawned after 2.5 s.
 */
using UnityEngine;
using TMPro;
using DG.Tweening;
using Lean.Pool;

public class BankScript : MonoBehaviour
{
    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Player")
        {
            InfiniteAudioManager.Instance.ProduceSoundImmediate(SoundResourceManager.Instance.coggsCollect);
            GameObject FloatingMoney = LeanPool.Spawn(SoundResourceManager.Instance.floatingMoneyPrefab);
            FloatingMoney.transform.position = transform.position;
            PoolsScript.Instance.DespawnDelayed(FloatingMoney, 2.5f, () => {

            });
            // Integer Random.Range excludes its maximum, so the side push is -20 to 10 and the
            // upward push is -10 or 0.
            FloatingMoney.GetComponent<Rigidbody>().AddForce(transform.right * Random.Range(-2, 2) * 10, ForceMode.Impulse);
            FloatingMoney.GetComponent<Rigidbody>().AddForce(transform.up * Random.Range(-1, 1) * 10, ForceMode.Impulse);
        }
    }
}
