/*
 * Checks that the device culture, or a saved Language pref that overrides it, picks the loading
 * text and saved language code, then that five frames reach Loading and five more reach Garage.
 */
using UnityEngine;
using Xunit;

public class LoadingTests
{
	[Theory]
	[InlineData("tr-TR", "", "Yükleniyor...", "TR")]
	[InlineData("de-DE", "", "Laden...", "ALM")]
	[InlineData("fr-FR", "", "Loading...", "ENG")]
	[InlineData("de-DE", "Language s TR", "Yükleniyor...", "TR")]
	public void LanguagePicksTextAndPrefThenGarageLoads(string device, string prefs, string text, string code)
	{
		using Play play = new Play(prefs, device);
		Assert.Equal(text, play.Get("loadingText.text"));
		Assert.Equal(code, PlayerPrefs.GetString("Language"));
		play.Run("frames 5");
		Assert.Equal("Loading", Application.loadedLevelName);
		play.Run("frames 5");
		Assert.Equal("Garage", Application.loadedLevelName);
	}
}
