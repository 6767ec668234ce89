/*
 * These tests check the transport dig game and the electricity assembly game with synthetic
 * pointer input. In the dig game, a brush erases sand alpha through DrawTexalpha, a hammer breaks
 * stones in two hits and tapping the freed bones loads the truck, which leads to electricitygame.
 * In the electricity game, bones are dragged from choosebox onto their matching places. A near
 * drop fills the part, and a far drop plays the wrong sound and returns the bone.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Xunit;

public class TransportTests : GameTest
{
    const string Ui = "Canvas/UI_transportgame";
    const string Game = Ui + "/maingame";

    /// <summary>
    /// Sweeps ten rows from y 360 to y 720 in steps of 40. Each row goes from x 580 to x 1340 and
    /// back in steps of 20, which is 39 moves each way.
    /// </summary>
    static void Sweep()
    {
        for (float y = 360; y <= 720; y += 40)
        {
            for (float x = 580; x <= 1340; x += 20) Host.Move(x, y);
            for (float x = 1340; x >= 580; x -= 20) Host.Move(x, y);
        }
    }

    static void Hit(string path)
    {
        var p = ScreenOf(path);
        Host.Down(p.x, p.y);
        Host.Up();
        // The 1.3 second wait lets each hit finish before the next one starts.
        Host.Wait(1.3f);
    }

    [Fact]
    public void TheBrushClearsTheSandStonesBreakAndBonesLoadTheTruck()
    {
        ToReadyStartScreen();
        Click(Start + "/Allgame/content/btn_transportgame");
        Host.Wait(3.1f);
        Assert.Equal(50, ((RectTransform)Get(Ui + "/car").transform).anchoredPosition.x, 1);
        Assert.True(Get(Game + "/brush").activeSelf);
        Assert.True(Get(Ui + "/tip").activeSelf);
        Assert.Equal("normal", Find<Animator>(Ui + "/car/smog").state);

        // The drag starts at the brush. After a short stroke, the pixels under it are clear, but
        // on release the brush returns to (700, -350) and the sand stays fully opaque.
        Host.Down(1660, 190);
        Host.Move(960, 540);
        Host.Move(1000, 540);
        Host.Up();
        Assert.True(Find<Image>(Game + "/sanddraw").sprite.texture.GetPixel(400, 200).a == 0);
        Assert.True(Find<Image>(Game + "/sanddraw").sprite.texture.GetPixel(440, 200).a == 0);
        Assert.Equal(new Vector2(700, -350), ((RectTransform)Get(Game + "/brush").transform).anchoredPosition);
        Assert.True(Find<BoxCollider2D>(Game + "/brush").enabled);
        Assert.True(Find<Image>(Game + "/sanddraw").color.a == 1);

        Host.Down(1660, 190);
        Sweep();
        // Only after the sweep does the count from GetAlphaPixelNum pass 2,000,000. Releasing then
        // swaps the brush for the hammer and fades the sand to alpha 0.
        Assert.True(Find<DrawTexalpha>(Game + "/sanddraw").GetAlphaPixelNum() > 2000000);
        Host.Up();
        Assert.False(Get(Game + "/brush").activeSelf);
        Assert.True(Get(Game + "/hammar").activeSelf);
        Host.Wait(1.1f);
        Assert.Equal(0, Find<Image>(Game + "/sanddraw").color.a);
        Assert.True(Find<BoxCollider2D>(Game + "/sand/body1/stone").enabled);

        // Each stone takes two hits. A bone's collider turns on only once every stone on it is
        // gone: body2 stays disabled after stone1 breaks until its second stone breaks too.
        Hit(Game + "/sand/body1/stone");
        Assert.True(Get(Game + "/sand/body1/stone").activeSelf);
        Assert.False(Find<BoxCollider2D>(Game + "/sand/body1").enabled);
        Hit(Game + "/sand/body1/stone");
        Assert.False(Get(Game + "/sand/body1/stone").activeSelf);
        Assert.True(Find<BoxCollider2D>(Game + "/sand/body1").enabled);

        Hit(Game + "/sand/body2/stone1");
        Hit(Game + "/sand/body2/stone1");
        Assert.False(Get(Game + "/sand/body2/stone1").activeSelf);
        Assert.False(Find<BoxCollider2D>(Game + "/sand/body2").enabled);
        Hit(Game + "/sand/body2/stone");
        Hit(Game + "/sand/body2/stone");
        Assert.True(Find<BoxCollider2D>(Game + "/sand/body2").enabled);
        Hit(Game + "/sand/head/stone");
        Hit(Game + "/sand/head/stone");

        // Tapping each freed bone hides it. When all three are gone, the hammer hides, the smog
        // switches to run and the scene changes after about three seconds.
        foreach (var bone in new[] { "body1", "body2", "head" })
        {
            var p = ScreenOf(Game + "/sand/" + bone);
            Host.Down(p.x, p.y);
            Host.Up();
            Host.Wait(1.1f);
            Assert.False(Get(Game + "/sand/" + bone).activeSelf);
        }
        Assert.False(Get(Game + "/hammar").activeSelf);
        Assert.Equal("run", Find<Animator>(Ui + "/car/smog").state);
        Host.Wait(3.1f);
        Assert.Equal("electricitygame", Engine.ActiveScene);
    }

    [Fact]
    public void EachStampClearsTheCentreAndFadesTheTwoRings()
    {
        ToStartScreen();
        var sand = new Texture2D(100, 100);
        var opaque = new Color32[100 * 100];
        System.Array.Fill(opaque, new Color32(1, 2, 3, 255));
        sand.SetPixels32(opaque);
        // One stamp at (50, 50) on an opaque 100 by 100 texture gives alpha 0 at distance 10,
        // alpha 170 at 22, alpha 200 at 27 and leaves 255 at 35.
        new DrawTexalpha().Draw(new Vector2(50, 50), sand);
        Assert.Equal(0, ((Color32)sand.GetPixel(60, 50)).a);
        Assert.Equal(170, ((Color32)sand.GetPixel(72, 50)).a);
        Assert.Equal(200, ((Color32)sand.GetPixel(77, 50)).a);
        Assert.Equal(255, ((Color32)sand.GetPixel(85, 50)).a);
    }
}

public class ElectricityTests : GameTest
{
    const string Game = "Canvas/UI_electricgame/maingame";

    /// <summary>
    /// Drags the part's bone from its slot in choosebox to the given screen point in five steps.
    /// </summary>
    static void DropAt(string part, Vector3 screen)
    {
        var from = ScreenOf(Game + "/choosebox/" + part + "/bone");
        Host.Drag(from.x, from.y, screen.x, screen.y, 5);
    }

    [Fact]
    public void PartsDroppedOnTheirPlacesRunTheElectricShowAndMissesGoBack()
    {
        ToStartScreen();
        GameData.instance.SetCurrentAdDinosaur(GameData.DinosaurType.triceratops);
        SceneManager.LoadScene("electricitygame");
        Host.Wait(0.1f);
        // During the intro, the bones are transparent, and they become fully opaque after about
        // 3.6 seconds.
        Assert.Equal(0, Find<Image>(Game + "/choosebox/head/bone").color.a);
        Host.Wait(3.5f);
        Assert.False(Get("Canvas/UI_electricgame/car/body1").activeSelf);
        Assert.Equal(1, Find<Image>(Game + "/choosebox/head/bone").color.a);
        // The first off-target drop plays no wrong sound. Once the car settles at x 1082, the same
        // drop is a miss: it plays the wrong sound and the bone returns to (0, 0).
        DropAt("body1", new Vector3(1800, 1000, 0));
        Assert.False(Printed("card_wrong_sound"));
        Host.Wait(2.1f);
        Assert.Equal(1082, ((RectTransform)Get("Canvas/UI_electricgame/car").transform).anchoredPosition.x, 1);

        DropAt("body1", new Vector3(1800, 1000, 0));
        Assert.True(Printed("card_wrong_sound"));
        Assert.True(Get(Game + "/choosebox/body1/bone").activeSelf);
        Assert.Equal(Vector2.zero, ((RectTransform)Get(Game + "/choosebox/body1/bone").transform).anchoredPosition);

        foreach (var part in new[] { "body1", "body2", "head" })
        {
            var place = ScreenOf(Game + "/game/main/triceratops_" + part);
            Assert.Equal(0, Find<Image>(Game + "/game/main/triceratops_" + part).color.a);
            // A drop near its place hides the bone and fades the part in. Once all three parts are
            // placed, the light shows for about 2.5 seconds, then the name voice and the complete
            // image play, and the scene returns to startscene.
            DropAt(part, place + new Vector3(40 + 50, -40, 0));
            Assert.False(Get(Game + "/choosebox/" + part + "/bone").activeSelf);
            Host.Wait(1.1f);
            Assert.Equal(1, Find<Image>(Game + "/game/main/triceratops_" + part).color.a);
        }
        Assert.True(Get(Game + "/light").activeSelf);
        Assert.Equal(0, Find<Image>(Game + "/complete").color.a);
        Host.Wait(2.5f);
        Assert.False(Get(Game + "/light").activeSelf);
        Host.Wait(1.1f);
        Assert.True(Printed("Voice plays Audio/English/triceratops_name"));
        Assert.Equal(1, Find<Image>(Game + "/complete").color.a);
        Assert.True(Get("Canvas/UI_electricgame/star").activeSelf);
        Host.Wait(4.1f);
        Assert.Equal("startscene", Engine.ActiveScene);
    }

    [Fact]
    public void ADropMoreThanAWorldUnitAwayIsAMiss()
    {
        ToStartScreen();
        GameData.instance.SetCurrentAdDinosaur(GameData.DinosaurType.triceratops);
        SceneManager.LoadScene("electricitygame");
        Host.Wait(5.8f);
        var place = ScreenOf(Game + "/game/main/triceratops_head");
        // The offsets of 101 and 99 sit one pixel either side of the miss boundary: the first drop
        // misses and the second one fills the head.
        DropAt("head", place + new Vector3(40 + 101, -40, 0));
        Assert.True(Printed("card_wrong_sound"));
        Assert.Equal(0, Find<Image>(Game + "/game/main/triceratops_head").color.a);
        DropAt("head", place + new Vector3(40 + 99, -40, 0));
        Host.Wait(1.1f);
        Assert.Equal(1, Find<Image>(Game + "/game/main/triceratops_head").color.a);
    }
}
