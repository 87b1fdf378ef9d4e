/*
 * Marks the level manager as ignored, raises the level-changed event and counts one more skipped
 * level.
 */
using UnityEngine;

public class SkipLevelRw : MonoBehaviour
{
    public void SkipLevel()
    {
        this.levelManager.IsIgnored = true;
        GeneralEvents.OnLevelChanged.Raise();
        GeneralValues.currentSkippedLevel++;
    }

    [SerializeField]
    private LevelManager levelManager;
}
