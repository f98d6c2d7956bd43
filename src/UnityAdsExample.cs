/*
 * Initializes Unity Ads with the game ID set in the inspector, but only when the platform supports
 * it.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdsExample : MonoBehaviour 
{
	public string gameId;

	void Start () 
	{

		if (Advertisement.isSupported) 
		{
			Advertisement.Initialize (gameId);
		}
	}
}
