/*
 * Slides the first child bar across this RectTransform to show how far the player has moved along
 * z from its Start position toward finishPoint.
 */
using UnityEngine;
public class ProgressIndicator : MonoBehaviour
{
	RectTransform progressBar;
	RectTransform rectTransform;
	[SerializeField] Transform player;
	[SerializeField] Transform finishPoint;
	float fromMin;
	float fromMax;
	float toMin;
	float toMax;
	
	void Awake()
	{
	    progressBar = transform.GetChild(0).GetComponent<RectTransform>();
	    rectTransform = GetComponent<RectTransform>();
	}

	void Start()
	{
	    fromMin = finishPoint.position.z;
	    fromMax = player.transform.position.z;
	    toMin = rectTransform.sizeDelta.x / 2f;
	    toMax = rectTransform.sizeDelta.x / -2f;
	}
	
	void Update()
	{
       progressBar.anchoredPosition = new Vector3(Remap(player.transform.position.z, fromMin, fromMax, toMin, toMax), 0f, 0f);
	}
	
	float Remap(float from, float fromMin, float fromMax, float toMin, float toMax)
	{
	    var fromAbs  =  from - fromMin;
	    var fromMaxAbs = fromMax - fromMin;      
	   
	    // normal is 1 at the start z and 0 at the finish. For width 400, start z 0, finish z 100
	    // and player z 50, normal is 0.5, giving 200 - 0.5*400 = 0.
	    var normal = fromAbs / fromMaxAbs;

	    var toMaxAbs = toMax - toMin;
	    return toMin + (normal * toMaxAbs);
	}
}
