/*
 * Each time the object is enabled, this sets the Text on the same GameObject to a
 * watch-a-video-for-money prompt in the saved language, with English for unknown codes.
 */
using UnityEngine;
using UnityEngine.UI;

public class languageSystemForAd : MonoBehaviour {


    void OnEnable()
    {
        if (PlayerPrefs.GetString("Language") == "TR")
        {
            GetComponent<Text>().text = "5,000 PARA KAZANMAK \n İÇİN VİDEO İZLE!";
        }
        else if (PlayerPrefs.GetString("Language") == "ALM")
        {
            GetComponent<Text>().text = "5000 UHR VIDEOS \n GELD VERDIENEN";
        }
        else
        {
            GetComponent<Text>().text = "WATCH A VIDEO AND \n GET 5,000 MONEY!";
        }
    }
}
