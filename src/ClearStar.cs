/*
 * Fades in a clear star by counting fadeTime up by 0.01 each frame while blocking touches, then
 * shows it fully, plays its sound and unblocks.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClearStar : MonoBehaviour {
	
	public float fadeTime;
	public bool fadeInFlag = true;
	
	public float fadeinTime = 1;
	
	public GameObject unTcouchPanel;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		if(fadeInFlag)
		{
			if(unTcouchPanel != null)
			{
				unTcouchPanel.SetActive(true);
			}
			
			// The step is per frame, not per second, so a fadeinTime of 1 takes about 100 frames.
			fadeTime+= 0.01f;
			if(fadeTime> fadeinTime)
			{
				CanvasGroup fadepanel = GetComponent("CanvasGroup") as CanvasGroup;
				fadepanel.alpha = 1;
				fadeInFlag = false;
				
				audio.Play();
				
				if(unTcouchPanel != null)
				{
					unTcouchPanel.SetActive(false);
				}
			}
		}
	}
	
	public void fadeIn(float fTime)
	{
		fadeinTime = fTime;
		fadeTime = 0;
		fadeInFlag = true;
	}
}
