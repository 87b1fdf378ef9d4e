/*
 * Component with a public float length, a SpriteRenderer and a TextMeshPro label, plus setters
 * taking a float, a Color and a string.
 */
using TMPro;
using UnityEngine;

public class MinigamePlatformArea : MonoBehaviour
{
	public float length;
    [SerializeField] private SpriteRenderer areaSprite;
    [SerializeField] private TextMeshPro multiplierText;

    public void SetLength(float lengthAmount)
	{
	}

	public void SetSpriteColor(Color color)
	{
	}
    public void SetMultiplierText(string amount)
    {
    }
}
