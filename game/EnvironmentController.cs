/*
 * Keeps one environment's objects active at a time and switches to the next every six levels.
 * Levels are grouped by integer division, (level − 1) / 6, so levels 1–6 form block 0 and levels
 * 7–12 form block 1. A switch happens when the saved previous level and the current level fall in
 * different blocks. The block number modulo the environment count picks the environment, cycling
 * back to the first.
 */
using System;
using System.Collections.Generic;
using UnityCommon.Singletons;
using UnityEngine;

public class EnvironmentController : SingletonBehaviour<EnvironmentController>
{
	public Dictionary<MyEnvironments, GameObject> environmentDict;
	public MyEnvironment[] myEnvironment;
	private MyEnvironments currentEnvironment;
	private GameObject activeObjects;

	private readonly int environmentChangePerLevel = 6;

	private void Awake()
	{
		base.Awake();
	}

	public void InitializeEnvironments()
	{
		environmentDict = new Dictionary<MyEnvironments, GameObject>();
		
		for (var i = 0; i < myEnvironment.Length; i++)
		{
			// Array index i becomes the enum key, so the array order must match the enum order.
			environmentDict.Add((MyEnvironments)i, myEnvironment[i].objects);
			
			myEnvironment[i].objects.SetActive(false);
		}

		SetEnvironment(currentEnvironment);
	}

	public void SetEnvironment(MyEnvironments environment)
	{
		// Get Last Level
		var previousLevel = GameManager.Instance.GetSavedValue(SaveKey.PREV_LEVEL.ToString(), 0);
		
		// Initialize Environment Once when Level is Resumed or Level First Loaded.
		if (activeObjects != null && Mathf.FloorToInt((previousLevel - 1) / environmentChangePerLevel) ==
		    Mathf.FloorToInt((LevelManager.Instance.level - 1) / environmentChangePerLevel))
		{
			// Returns when an environment is already shown and the level stays in the same block;
			// integer division truncates toward zero, so level 0 gives (0 − 1) / 6 = 0 and shares
			// block 0 with levels 1–6.
			return;
		}

		if (activeObjects != null)
		{
			activeObjects.SetActive(false);
		}
		
		currentEnvironment = environment;

		activeObjects = environmentDict[environment];
		activeObjects.SetActive(true);
	}

	/// <summary>
	/// Changes Environment Automatically Every x Level.
	/// </summary>
	public void AutoEnvironmentChange()
	{
		var previousLevel = GameManager.Instance.GetSavedValue(SaveKey.PREV_LEVEL.ToString(), 0);

		if (Mathf.FloorToInt((previousLevel - 1) / environmentChangePerLevel) !=
		    Mathf.FloorToInt((LevelManager.Instance.level - 1) / environmentChangePerLevel))
		{
			// Active Environment Index
			var activeEnvironmentIndex = Mathf.FloorToInt((LevelManager.Instance.level - 1) / environmentChangePerLevel) % myEnvironment.Length;

			// With three environments, level 19 gives 18 / 6 = 3 and 3 % 3 = 0, which cycles back
			// to the first environment.
			var previousEnvironmentIndex = Mathf.FloorToInt((previousLevel - 1) / environmentChangePerLevel) % myEnvironment.Length;

			// DeActivate Previous Environment
			environmentDict[(MyEnvironments)previousEnvironmentIndex].SetActive(false);

			// Active New Environment
			environmentDict[(MyEnvironments)activeEnvironmentIndex].SetActive(true);
		}
	}
}
