/*
 * Counts seconds and shows an interstitial each time the count reaches 300. A countdown label
 * appears during the last five seconds before each interstitial.
 */
using UnityEngine;
using UnityEngine.UI;

public class counterInGame : MonoBehaviour {

	public float timer;
	public Text sayac;

	void Start () {
		// Starting at 300 makes the first Update show an interstitial and restart the count from
		// 0.
		timer = 300f;
		sayac.gameObject.SetActive(false);
	}
	
	
	void Update () {

		timer += Time.deltaTime;

		if(timer >= 295)
		{
			sayac.gameObject.SetActive(true);
			if (PlayerPrefs.GetString("Language") == "TR")
			{
				// Rounding up shows whole seconds left; a timer of 297.2 shows 3.
				sayac.text = Mathf.CeilToInt(300f - timer).ToString () + " saniye içinde reklam";

			}
			else if (PlayerPrefs.GetString("Language") == "ALM")
			{
				sayac.text = "Ad in .. " + Mathf.CeilToInt(300f - timer).ToString ();
			}
			else
			{
				sayac.text = "Ad in .. " + Mathf.CeilToInt(300f - timer).ToString ();
			}
		}
		else
		{
			sayac.gameObject.SetActive(false);
		}

		// görüntülü reklam
		if(timer >= 300)
		{		
			ReklamScript.InsterstitialGoster();
			timer = 0;
		}
	}
}
