using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pools the text and emoji pop-ups: a free (inactive) one is reused, otherwise a new one is made.
/// </summary>
public class ObjectPoolManager : MonoBehaviour
{
    public static ObjectPoolManager instance;
    [SerializeField] private CoinTextScript coinTextPrefab;
    [SerializeField] private EmojiScript emojiPrefab;
    private readonly List<CoinTextScript> coinTexts = new List<CoinTextScript>();
    private readonly List<EmojiScript> emojis = new List<EmojiScript>();

    private void Awake()
    {
        instance = this;
    }

    public CoinTextScript GetCoinText()
    {
        return Get(coinTexts, coinTextPrefab);
    }

    public EmojiScript GetEmojiText()
    {
        return Get(emojis, emojiPrefab);
    }

    private T Get<T>(List<T> pool, T prefab) where T : Component
    {
        T item = pool.Find(p => !p.gameObject.activeSelf);
        if (item == null)
        {
            item = Instantiate(prefab, transform);
            pool.Add(item);
        }
        return item;
    }
}
