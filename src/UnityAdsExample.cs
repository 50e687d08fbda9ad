/*
 * Initializes Unity Ads with gameId on start, only where the platform supports it.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdsExample:MonoBehaviour{
	public string gameId;
	void Start () {
		if (Advertisement.isSupported) {
			Advertisement.Initialize (gameId);
		} 
	}


}
