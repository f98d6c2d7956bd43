/*
 * Localizes the menu, settings, garage and daily reward labels into Turkish, German or English. On
 * Awake it reads the saved language code from PlayerPrefs and calls the matching Set method. The
 * public Set methods and changeLanguage can also be called later to switch language at runtime.
 * Each Set method first saves its code under the Language key, then overwrites the assigned Text
 * labels, so the choice persists and the other language scripts reading that key agree. The daily
 * reward button captions and the panel header are rewritten only while their panel is active.
 */
using UnityEngine;
using UnityEngine.UI;

public class languageSystem : MonoBehaviour
{

    /// <summary>
    /// Only its activeInHierarchy state is read, to decide whether panelHeaderText gets the
    /// settings title.
    /// </summary>
    public GameObject settingsPanel;
    /// <summary>
    /// Apart from panelHeaderText, every Text field in these two declarations is written
    /// unconditionally by each Set method, so all must be assigned. An unassigned one throws a
    /// NullReferenceException partway through, after the code is saved and with only the earlier
    /// labels changed.
    /// </summary>
    public Text panelHeaderText, creditsText, optionsText, driveText, garageText, moreGamesText, aboutUsText;
    public Text settingsText, languageText, soundText, controlsText, tiltControlText, steeringWheelControlText, buttonsControlText, gearText, onText, offText, graphicText, lowText, mediumText, highText, unitsText,
        checkPointModeText, freeModeText, trafficModeText, driftModeText, city1, city2,selectText,selectedText,buyText,customizeText,wheelSmokeText,saveText,toUnlockText,reachText,orText,fiveDayText,insufficientMoneyText;
    public GameObject dailyRewardsPanel;
    /// <summary>
    /// Each Set method indexes this from 0 to 6, so it must hold at least seven entries. A shorter
    /// array throws IndexOutOfRangeException, and extra entries are left untouched.
    /// </summary>
    public Text[] days;
    /// <summary>
    /// Any length works, including zero; the loops cover every entry, but only while
    /// dailyRewardsPanel is active.
    /// </summary>
    public Text[] winRewardButtonsText;
    public Text carText,loadingText;

    /// <summary>
    /// Awake runs before any Start, so the labels are localized before the first frame is drawn.
    /// </summary>
    void Awake()
    {
        // Only the exact codes TR and ALM select Turkish or German. An unset key or any other
        // stored value falls through to English, which then stores ENG.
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
        // This stores the short code, not the name passed to changeLanguage; Awake here and the
        // other language scripts compare against these codes.
        PlayerPrefs.SetString("Language", "TR");
        creditsText.text = "HAKKINDA";
        optionsText.text = "AYARLAR";
        driveText.text = "BAŞLA";
        garageText.text = "GARAJ";
        moreGamesText.text = "DAHA FAZLA";
        aboutUsText.text = "GELİŞTİRİCİLER";

        settingsText.text = "AYARLAR";
        languageText.text = "DİL";
        soundText.text = "SES";
        controlsText.text = "KONTROLLER";
        tiltControlText.text = "EĞİM";
        steeringWheelControlText.text = "DİREKSİYON";
        buttonsControlText.text = "BUTON";
        gearText.text = "VİTES";
        onText.text = "AÇIK";
        offText.text = "KAPALI";
        graphicText.text = "GRAFİK";
        lowText.text = "DÜŞÜK";
        mediumText.text = "ORTA";
        highText.text = "YÜKSEK";
        unitsText.text = "BİRİMLER";
        checkPointModeText.text = "CHECKPOİNT MODU";
        freeModeText.text = "SERBEST MOD";
        trafficModeText.text = "TRAFİK MODU";
        driftModeText.text = "DRİFT MODU";
        city1.text = "ŞEHİR 1";
        city2.text = "ŞEHİR 2";

        loadingText.text = "Yükleniyor...";
        selectText.text = "SEÇ";
        selectedText.text = "SEÇİLDİ";
        buyText.text = "SATIN AL";
        customizeText.text = "ÖZELLEŞTİR";
        wheelSmokeText.text = "Tekerlek Dumanı";
        saveText.text = "Kaydet";
        toUnlockText.text = "AÇMAK iÇiN";
        reachText.text = "-Ulaş";
        orText.text = "ya da";
        fiveDayText.text = "5 gün ard arda oyuna giriş yapın.";
        insufficientMoneyText.text = "Yetersiz para ya da KM";

        // These fixed slots hold the captions for the first through seventh reward day.
        days[0].text = "İlk Gün";
        days[1].text = "İkinci Gün";
        days[2].text = "Üçüncü Gün";
        days[3].text = "Dördüncü Gün";
        days[4].text = "Beşinci Gün";
        days[5].text = "Altıncı Gün";
        days[6].text = "Yedinci Gün";

        // Reward button captions change only while the rewards panel is active in the hierarchy;
        // when it is hidden they keep whatever text they already held.
        if (dailyRewardsPanel.activeInHierarchy == true)
        {
            for (int i = 0; i < winRewardButtonsText.Length; i++)
            {
                winRewardButtonsText[i].text = "ÖDÜLÜ AL";
            }
        }

        carText.text = "Araba";

        // The header label is written only when the settings panel is active in the hierarchy;
        // otherwise it keeps its current text.
        if (settingsPanel.activeInHierarchy == true)
        {
            panelHeaderText.text = "Ayarlar";
        }

    }

    /// <summary>
    /// This mirrors SetTurkish step for step with German strings and the ALM code; the same array
    /// bounds and panel checks apply.
    /// </summary>
    public void SetGerman()
    {
        PlayerPrefs.SetString("Language", "ALM");
        creditsText.text = "KREDITEN";
        optionsText.text = "EINSTELLUNGEN";
        driveText.text = "FAHRT";
        garageText.text = "GARAGE";
        moreGamesText.text = "MEHR SPIELE";
        aboutUsText.text = "ENTWICKLER";

        settingsText.text = "EINSTELLUNGEN";
        languageText.text = "SPRACHE";
        soundText.text = "KLINGEN";
        controlsText.text = "KONTROLLEN";
        tiltControlText.text = "NEIGUNG";
        steeringWheelControlText.text = "LENKRAD";
        buttonsControlText.text = "TASTE";
        gearText.text = "GANG";
        onText.text = "AN";
        offText.text = "AUS";
        graphicText.text = "GRAFIK";
        lowText.text = "NIEDRIG";
        mediumText.text = "MITTEL";
        highText.text = "HOCH";
        unitsText.text = "EINHEITEN";
        checkPointModeText.text = "CHECKPOINT MODUS";
        freeModeText.text = "FREIER MODUS";
        trafficModeText.text = "VERKEHRSMODUS";
        driftModeText.text = "DRIFTMODUS";
        city1.text = "STADT 1";
        city2.text = "STADT 2";

        loadingText.text = "Laden...";
        selectText.text = "WÄHLEN";
        selectedText.text = "AUSGEWÄHLT";
        buyText.text = "KAUFEN";
        customizeText.text = "ANPASSEN";
        wheelSmokeText.text = "Rad Rauch";
        saveText.text = "Sparen";
        toUnlockText.text = "AUFSCHLIESSEN";
        reachText.text = "-Erreichen";
        orText.text = "oder";
        fiveDayText.text = "Melden Sie sich am Spiel für 5 Tage an.";
        insufficientMoneyText.text = "Nicht genügend geld oder KM";

        days[0].text = "Erster Tag";
        days[1].text = "Zweiter Tag";
        days[2].text = "Dritter Tag";
        days[3].text = "Vierter Tag";
        days[4].text = "Fünfter Tag";
        days[5].text = "Sechster Tag";
        days[6].text = "Siebte Tag";

        if (dailyRewardsPanel.activeInHierarchy == true)
        {
            for (int i = 0; i < winRewardButtonsText.Length; i++)
            {
                winRewardButtonsText[i].text = "GEWINNEN";
            }
        }

        carText.text = "Auto";

        if (settingsPanel.activeInHierarchy == true)
        {
            panelHeaderText.text = "Einstellungen";
        }
    }

    /// <summary>
    /// This is also the fallback for Awake and changeLanguage; it stores ENG and follows the same
    /// order and panel checks as the other two.
    /// </summary>
    public void SetEnglish()
    {
        PlayerPrefs.SetString("Language", "ENG");
        creditsText.text = "CREDITS";
        optionsText.text = "SETTINGS";
        driveText.text = "DRIVE";
        garageText.text = "GARAGE";
        moreGamesText.text = "MORE GAMES";
        aboutUsText.text = "DEVELOPERS";

        settingsText.text = "SETTINGS";
        languageText.text = "LANGUAGE";
        soundText.text = "SOUND";
        controlsText.text = "CONTROLS";
        tiltControlText.text = "TILT";
        steeringWheelControlText.text = "STEERING WHEEL";
        buttonsControlText.text = "BUTTON";
        gearText.text = "GEAR";
        onText.text = "ON";
        offText.text = "OFF";
        graphicText.text = "GRAPHIC";
        lowText.text = "LOW";
        mediumText.text = "MEDIUM";
        highText.text = "HIGH";
        unitsText.text = "UNITS";
        checkPointModeText.text = "CHECKPOINT MODE";
        freeModeText.text = "FREE MODE";
        trafficModeText.text = "TRAFFIC MODE";
        driftModeText.text = "DRIFT MODE";
        city1.text = "CITY 1";
        city2.text = "CITY 2";

        loadingText.text = "Loading...";
        selectText.text = "SELECT";
        selectedText.text = "SELECTED";
        buyText.text = "BUY";
        customizeText.text = "CUSTOMIZE";
        wheelSmokeText.text = "Wheel Smoke";
        saveText.text = "Save";
        toUnlockText.text = "TO UNLOCK";
        reachText.text = "-Reach";
        orText.text = "or";
        fiveDayText.text = "Log in to the game for 5 days.";
        insufficientMoneyText.text = "Insufficient money or KM";

        days[0].text = "First Day";
        days[1].text = "Second Day";
        days[2].text = "Thirth Day";
        days[3].text = "Fourth Day";
        days[4].text = "Fifth Day";
        days[5].text = "Sixth Day";
        days[6].text = "Seventh Day";

        if (dailyRewardsPanel.activeInHierarchy == true)
        {
            for (int i = 0; i < winRewardButtonsText.Length; i++)
            {
                winRewardButtonsText[i].text = "WIN REWARD";
            }
        }

        carText.text = "Car";

        if (settingsPanel.activeInHierarchy == true)
        {
            panelHeaderText.text = "Settings";
        }
    }	

    /// <summary>
    /// This takes display names rather than stored codes. For example, changeLanguage("German")
    /// calls SetGerman, which stores ALM, while passing "TR" selects English. Any string other than
    /// Turkish or German, including null, ends in SetEnglish.
    /// </summary>
    public void changeLanguage(string language)
    {
        if (language == "Turkish")
        {
            SetTurkish();
        }
        else if( language == "German")
        {
            SetGerman();
        }
        else
        {
            SetEnglish();
        }
    }
}
