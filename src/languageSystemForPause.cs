/*
 * Localizes the pause menu into Turkish, German or English, along with its score labels in the
 * DriftArena scene. Awake picks the Set method from the saved Language code, using English for an
 * unset or unknown code. Each Set method saves its code back under the same key and codes that
 * languageSystem uses, so a change made here carries over to the menu. The Set methods are public,
 * so they can also switch the language at runtime.
 */
using UnityEngine;
using UnityEngine.UI;

public class languageSystemForPause : MonoBehaviour {

    /// <summary>
    /// Each Set method writes every one of these except scoreText, moneyEarnedText and
    /// highScoreText unconditionally, so those must be assigned in every scene that uses this
    /// script.
    /// </summary>
    public Text gamePausedText,resumeTest,restartText,returnToMenuText,languageText, creditsText,controlsText,tiltControlText,steeringWheelControlText,buttonsControlText,rateUsText,scoreText,moneyEarnedText,highScoreText,loadingText;

	// Use this for initialization
	void Awake ()
    {
        if (PlayerPrefs.GetString("Language") == "TR")
        {
            SetTurkish();
        }
        else if (PlayerPrefs.GetString("Language") == "ALM")
        {
            SetGerman();
        }
        else
        {
            SetEnglish();
        }
    }

    public void SetTurkish()
    {
        PlayerPrefs.SetString("Language", "TR");
        gamePausedText.text = "OYUN DURDU";
        resumeTest.text = "Devam et";
        restartText.text = "Yeniden Başlat";
        returnToMenuText.text = "Menüye Dön";
        languageText.text = "DİL";
        creditsText.text = "GELİŞTİRİCİLER";
        controlsText.text = "KONTROLLER";
        tiltControlText.text = "Sensör";
        steeringWheelControlText.text = "Direksiyon";
        buttonsControlText.text = "Buton";
        rateUsText.text = "BİZİ OYLA!";
        loadingText.text = "Yükleniyor...";

        // The three score labels are touched only when the loaded scene is named DriftArena.
        // Elsewhere they are neither read nor written, so they need to be assigned only there.
        if(Application.loadedLevelName == "DriftArena")
        {
            scoreText.text = "Skor :";
            moneyEarnedText.text = "Kazanılan Para :";
            highScoreText.text = "Yüksek Skor :";
        }
        
    }

    public void SetGerman()
    {
        PlayerPrefs.SetString("Language", "ALM");
        gamePausedText.text = "SPIEL PAUSIERT";
        resumeTest.text = "Fortsetzen";
        restartText.text = "Neustart";
        returnToMenuText.text = "Zurück zum Menü";
        languageText.text = "SPRACHE";
        creditsText.text = "ENTWICKLER";
        controlsText.text = "KONTROLLEN";
        tiltControlText.text = "Neigung";
        steeringWheelControlText.text = "Lenkrad";
        buttonsControlText.text = "Taste";
        rateUsText.text = "BEWERTEN SIE UNS!";
        loadingText.text = "Laden...";

        // This uses the same scene check as SetTurkish, with German captions.
        if (Application.loadedLevelName == "DriftArena")
        {
            scoreText.text = "Ergebnis :";
            moneyEarnedText.text = "Verdientes Geld :";
            highScoreText.text = "Highscore :";
        }
    }

    public void SetEnglish()
    {
        PlayerPrefs.SetString("Language", "ENG");
        gamePausedText.text = "GAME PAUSED";
        resumeTest.text = "Resume";
        restartText.text = "Restart";
        returnToMenuText.text = "Return to Menu";
        languageText.text = "LANGUAGE";
        creditsText.text = "DEVELOPERS";
        controlsText.text = "CONTROLS";
        tiltControlText.text = "Tilt";
        steeringWheelControlText.text = "Steering Wheel";
        buttonsControlText.text = "Button";
        rateUsText.text = "RATE US!";
        loadingText.text = "Loading...";

        if (Application.loadedLevelName == "DriftArena")
        {
            scoreText.text = "Score :";
            moneyEarnedText.text = "Money Earned :";
            highScoreText.text = "High Score :";
        }
    }
}
