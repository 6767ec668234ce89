/*
 * These tests check the AudioManager switches and clip routing through its printed "plays" log
 * lines. The sound switch and the voice switch each silence only their own source, and overlapping
 * sounds move onto a short-lived clone source.
 */
using Xunit;

public class SoundTests : GameTest
{
    [Fact]
    public void EachSwitchSilencesItsOwnSource()
    {
        ToStartScreen();
        AudioManager.instance.SetSoundIsOn(false);
        AudioManager.instance.PlaySound("camera");
        // With sound off, neither the named sound nor the button sound prints, but voices still
        // play.
        AudioManager.instance.PlayButtonSound();
        Assert.False(Printed("Sound plays"));
        AudioManager.instance.PlayVoice("allosaurus_name");
        Assert.True(Printed("Voice plays Audio/English/allosaurus_name"));
        AudioManager.instance.SetVoiceIsOn(false);
        AudioManager.instance.PlayVoice("iguanodon_name");
        Assert.False(Printed("iguanodon_name"));
    }

    [Fact]
    public void AWordSoundOverAnotherPlaysOnATemporarySourceForTwoSeconds()
    {
        ToStartScreen();
        AudioManager.instance.PlaywordSound("levelup");
        Assert.True(Printed("Sound plays Audio/Sound/levelup"));
        // A second word sound while the first is playing goes to an AudioPrefab clone under
        // GameManager, and that clone is removed after about two seconds.
        AudioManager.instance.PlaywordSound("fireworks_sound");
        Assert.True(Printed("AudioPrefab(Clone) plays Audio/Sound/fireworks_sound"));
        Assert.NotNull(Get("GameManager/AudioPrefab(Clone)"));
        Host.Wait(2.1f);
        Assert.Null(Get("GameManager/AudioPrefab(Clone)"));
    }

    [Fact]
    public void EachToolPlaysItsOwnStrokeSoundsOneAtATime()
    {
        ToStartScreen();
        foreach (var (tool, clip) in new[] { ("pencil", "pencil_"), ("brush", "brush_"), ("spray", "spray_"), ("texture", "texture_") })
        {
            AudioManager.instance.SetTool(tool);
            // Two calls in a row print only one stroke sound for the tool. The 1.1 second wait
            // lets that sound end before the next tool is tested.
            AudioManager.instance.PlayToolSound();
            AudioManager.instance.PlayToolSound();
            Assert.Equal(1, CountPrinted("Sound plays Audio/Sound/" + clip));
            Host.Wait(1.1f);
        }
    }
}
