/*
 * Shows the loading caption in the player's language, then loads the Garage scene. A stored
 * Language code wins; only when the key is missing does it choose from the device's system
 * language and save the matching code for later scenes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class languageSystemForLoading : MonoBehaviour {

    public Text loadingText;

    void Awake()
    {
            // HasKey tells a first launch apart from a stored choice, whatever that choice is.
            if (PlayerPrefs.HasKey("Language"))
            {  
                if(PlayerPrefs.GetString("Language") == "TR")
                {
                    loadingText.text = "Yükleniyor...";
                }
                else if(PlayerPrefs.GetString("Language") == "ALM")
                {
                    loadingText.text = "Laden...";
                }
                else
                {
                    loadingText.text = "Loading...";
                }
            }



            
            //eger ilk acilisda dil sistemi yoksa cihazin sistem dilini set ediyor
            else if (Application.systemLanguage == SystemLanguage.Turkish)
            {
                loadingText.text = "Yükleniyor...";
                PlayerPrefs.SetString("Language", "TR");
            }
            else if (Application.systemLanguage == SystemLanguage.German)
            {
                loadingText.text = "Laden...";
                PlayerPrefs.SetString("Language", "ALM");
            }
            else
            {
                loadingText.text = "Loading...";
                PlayerPrefs.SetString("Language", "ENG");
            }

        // This runs on both paths. The load is deferred by 0.15 seconds so that Awake returns and
        // the caption can be drawn before Garage replaces this scene.
        Invoke("loadScene",0.15f);
    }

    public void loadScene()
    {
        SceneManager.LoadScene("Garage", LoadSceneMode.Single);
    }
}
