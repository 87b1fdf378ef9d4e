/*
 * Runs early as a singleton that survives scene loads and counts sessions at startup.
 */
using UnityCommon.Variables;
using UnityCommon.Singletons;
using UnityEngine.SceneManagement;
using UnityEngine;

[DefaultExecutionOrder(-100)]
public class CSInitializer : SingletonBehaviour<CSInitializer>
{
    [SerializeField] IntVariable sessionFirstLevel;

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        SceneManager.sceneLoaded += OnSceneLoaded;
    }

    void Start()
    {
        // Sessions are counted across launches in the preferences.
        sessionFirstLevel.Value = PlayerPrefs.GetInt(nameof(sessionFirstLevel)) + 1;
        PlayerPrefs.SetInt(nameof(sessionFirstLevel), sessionFirstLevel.Value);
    }

    void OnSceneLoaded(Scene scene, LoadSceneMode mode)
    {
    }
}
