/*
 * On each level load, only chapter 3 level 30 points the VCam-tagged virtual camera at the
 * FinalItem-tagged transform; every other level just logs a message.
 */
using System;
using Cinemachine;
using UnityEngine;

public class FinalCamScript : MonoBehaviour
{
	private CinemachineVirtualCamera cinemachineVirtualCam;

	private void Awake()
	{
		LevelManager.Instance.LevelLoadEvent += LevelLoadEvent;
	}

	private void LevelLoadEvent(object sender, EventArgs e) 
	{
		if (ChapterController.getCurrentChapter == ChapterController.Chapters.Chapter3 && LevelManager.Instance.level == 30)
		{
			cinemachineVirtualCam = GameObject.FindWithTag("VCam").GetComponent<CinemachineVirtualCamera>();
			cinemachineVirtualCam.m_Follow = GameObject.FindWithTag("FinalItem").transform;
		}
		else 
		{
			Debug.Log("Not Final Level");
		}
	}
}
