/*
 * Declares the camera and environment enums and MyEnvironment, a serializable per-environment
 * bundle of scene objects, fog settings and sprite sets.
 */
using Cinemachine;
using ElephantSDK;
using UnityEngine;

/// <summary>
/// NONE sits between the camera names and FIRSTPERSON and THIRDPERSON, so it is not the last value.
/// </summary>
public enum MyVCam { Main, FinalCam, StartCam,NameCam,LeftNameCam,RightNameCam, NONE, FIRSTPERSON, THIRDPERSON }

public enum MyEnvironments { Skyscrapper, Sea, Desert, Forest, Asia, None }

[System.Serializable]
public class MyEnvironment
{
    public MyEnvironments environment;
    public GameObject objects;
    public bool fogOn;
    public Color fogColor;
    public Sprite[] gambleSprites, shieldSprites, lotterySprites, doorPlusSprites, doorMinusSprites, goldSprites, doorDivisionSprites, doorPercentageSprites;
}
