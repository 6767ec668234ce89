/*
 * Relaunches the game under a chosen device language and checks that the language name,
 * start-screen text, logo, font and voice folder all follow it. Launch must be called again after
 * setting the language, because the GameTest constructor has already booted in English.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LanguageTests : GameTest
{
    [Fact]
    public void TheDeviceLanguagePicksTextFontAndVoices()
    {
        Application.systemLanguage = SystemLanguage.ChineseSimplified;
        Launch();
        ToStartScreen();
        Assert.Equal("ChineseSimplified", LanguageManager.instance.GetLanguageName());
        Assert.Equal("给我们评分", Find<Text>(Start + "/btn_evalute/txt_evalute").text);
        Assert.Equal("ChineseSimplified", LanguageManager.instance.GetFont().name);
        Assert.Equal("logo_ChineseSimplified", Find<Image>(Start + "/sign").sprite.name);
        AudioManager.instance.PlayVoice("allosaurus_name");
        Assert.True(Printed("Voice plays Audio/Chinese/allosaurus_name"));
    }

    [Fact]
    public void AnUnlistedDeviceLanguageFallsBackToEnglish()
    {
        // Swedish is not one of the game's languages, so the name, text and voice folder all fall
        // back to English.
        Application.systemLanguage = SystemLanguage.Swedish;
        Launch();
        ToStartScreen();
        Assert.Equal("English", LanguageManager.instance.GetLanguageName());
        Assert.Equal("Rate Us", Find<Text>(Start + "/btn_evalute/txt_evalute").text);
        AudioManager.instance.PlayVoice("allosaurus_name");
        Assert.True(Printed("Voice plays Audio/English/allosaurus_name"));
    }
}
