using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Hands out an inactive dollar effect, making a new one when all are in use.
/// </summary>
public class DollarPool : MonoBehaviour
{
    [SerializeField] private GameObject dollarPrefab;
    private readonly List<GameObject> dollars = new List<GameObject>();

    public GameObject RequestToEmpty()
    {
        GameObject dollar = dollars.Find(d => !d.activeSelf);
        if (dollar == null)
        {
            dollar = Instantiate(dollarPrefab, transform);
            dollar.SetActive(false);
            dollars.Add(dollar);
        }
        return dollar;
    }
}
