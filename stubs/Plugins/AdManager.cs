// Stand-in for the interstitial ad plug-in's AdManager (an ad service, not rebuilt): no ad is shown here;
// the host or a test sets isInterstitialOpen as the ad would while an interstitial shows.
using UnityEngine;

public class AdManager : MonoBehaviour {

	public bool isInterstitialOpen = false;
}
