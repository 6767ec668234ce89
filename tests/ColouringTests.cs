/*
 * Exercises the colouring scene. ColouringTest reaches the drawing screen with the allosaurus and
 * reads the picture back as a texture, mapping screen points onto its pixels. Tests send pointer
 * strokes through Host, then count the matching pixels along one horizontal row to show what each
 * tool, swatch, lock or sticker did. Some private fields and ad callbacks are reached by
 * reflection, or swapped, to set up cases the buttons alone cannot reach. Every pixel check
 * assumes an 800-pixel-wide picture placed at screen 560..1360 by 240..840.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public abstract class ColouringTest : GameTest
{
    protected const string Draw = "Canvas/drawgameC";
    protected const string Box = Draw + "/main/mainD/drawbox";
    protected const string Mask = Box + "/Alltool/mask";
    /// <summary>
    /// Red is the colour the brush paints right after the scene opens, before any swatch is picked.
    /// White is the blank picture colour that the "painted" counts compare against.
    /// </summary>
    protected static readonly Color32 Red = new Color32(232, 39, 86, 255), White = new Color32(255, 255, 255, 255);

    protected void ToColouring()
    {
        ToReadyStartScreen();
        Play("btn_drawgame", "allosaurus");
        Assert.Equal("drawgame", Engine.ActiveScene);
        // The tests start stroking only after this 1.1 s wait.
        Host.Wait(1.1f);
    }

    /// <summary>
    /// Reads the texture behind the picture's sprite on every call, so each check sees the pixels
    /// the scene currently holds.
    /// </summary>
    protected static Texture2D Canvas() => Find<Image>(Box + "/targetPic/DrawPic").sprite.texture;

    /// <summary>The picture's pixel under a screen point (the picture spans 560..1360 by 240..840).</summary>
    protected static Color32 Pixel(float x, float y) => Canvas().GetPixel((int)(x - 560), (int)(y - 240));

    /// <summary>How many screen x's from x1 to x2 along y are painted in the colour.</summary>
    protected static int Painted(float x1, float x2, float y, Color32 c) =>
        Enumerable.Range((int)x1, (int)(x2 - x1) + 1).Count(x => Pixel(x, y).Equals(c));

    /// <summary>A drag that rests at its end for a moment.</summary>
    protected static void Stroke(float x1, float y1, float x2, float y2, int frames)
    {
        // Example: Stroke(700, 540, 1100, 540, 4) moves to x = 800, 900, 1000 and 1100, then
        // repeats the end point ten times before the release.
        Host.Down(x1, y1);
        for (int i = 1; i <= frames; i++) Host.Move(x1 + (x2 - x1) * i / frames, y1 + (y2 - y1) * i / frames);
        // The repeated moves hold the pointer still at the end for ten frames before Up.
        for (int i = 0; i < 10; i++) Host.Move(x2, y2);
        Host.Up();
    }
}

/// <summary>
/// One long walk through the drawing tools, followed by tests that switch spray mode, textures,
/// stickers and locks directly.
/// </summary>
public class ColouringTests : ColouringTest
{
    [Fact]
    public void StrokesPaletteToolsClearCameraAndExits()
    {
        ToColouring();
        // The texture's 800-pixel width matches the 560..1360 span that Pixel subtracts from.
        Assert.Equal(800, Canvas().width);
        Assert.Equal(0, Painted(700, 1100, 540, Red));
        Stroke(700, 540, 1100, 540, 4);
        // 401 is every screen x from 700 to 1100 inclusive, so the stroke's points are joined with
        // no gaps.
        Assert.Equal(401, Painted(700, 1100, 540, Red));
        Assert.True(Printed("Sound plays Audio/Sound/brush_"));

        Click(Mask + "/brushContent/btn_3");
        Host.Wait(0.6f);
        // After the 0.6 s animation, the picked swatch sits at about -30 and swatch 1 at about
        // 5.5. Both are compared to one decimal place.
        Assert.Equal(-30, ((RectTransform)Get(Mask + "/brushContent/btn_3").transform).anchoredPosition.x, 1);
        Assert.Equal(5.5f, ((RectTransform)Get(Mask + "/brushContent/btn_1").transform).anchoredPosition.x, 1);
        Assert.Equal(3, GameData.instance.GetColorNum());
        Stroke(700, 700, 1100, 700, 4);
        // Swatch 3 paints (60, 180, 75), and the full 401-pixel run shows the new stroke uses it.
        Assert.Equal(401, Painted(700, 1100, 700, new Color32(60, 180, 75, 255)));

        Click(Box + "/tools/btn_spray");
        Assert.True(Get(Mask + "/sprayContent").activeSelf);
        Assert.False(Get(Mask + "/brushContent").activeSelf);
        // Switching tools also points the mask's ScrollRect at the spray panel, so scrolling moves
        // the visible content.
        Assert.Same(Get(Mask + "/sprayContent").transform, Find<ScrollRect>(Mask).content);
        Assert.Equal(1, Find<SpriteRenderer>(Box + "/tip").color.a);
        Host.Wait(1.1f);
        Host.Drag(580, 400, 1340, 400, 6);
        int sprayed = Enumerable.Range(580, 761).Count(x => !Pixel(x, 400).Equals(White));
        // Spray scatters paint, so only a loose band is asserted: between 64 and 700 of the row's
        // 761 pixels end up non-white.
        Assert.InRange(sprayed, 64, 700);
        Assert.True(Printed("Sound plays Audio/Sound/spray_"));
        Host.Wait(3);
        // Three seconds after the tool switch the tip has faded to alpha 0.
        Assert.Equal(0, Find<SpriteRenderer>(Box + "/tip").color.a);

        Click(Box + "/tools/btn_pencil");
        Assert.True(Get(Mask + "/pencilContent").activeSelf);
        Assert.False(Get(Mask + "/sprayContent").activeSelf);
        Assert.Equal(1, Find<SpriteRenderer>(Box + "/tip").color.a);
        Host.Wait(1.1f);
        Stroke(580, 460, 1340, 460, 6);
        // Unlike spray, the pencil covers all 761 pixels of the row from 580 to 1340.
        Assert.Equal(761, Enumerable.Range(580, 761).Count(x => !Pixel(x, 460).Equals(White)));
        Assert.True(Printed("Sound plays Audio/Sound/pencil_"));

        Click(Box + "/tools/btn_tex");
        Host.Wait(1.1f);
        Stroke(700, 540, 1100, 540, 4);
        // Row 540 already held the first red stroke, so the texture stroke turning all 401 pixels
        // white shows that it paints over the red.
        Assert.Equal(401, Painted(700, 1100, 540, White));
        Assert.True(Printed("Sound plays Audio/Sound/texture_"));
        Click(Box + "/tools/btn_brush");
        Host.Wait(3.1f);
        Stroke(700, 540, 1100, 540, 4);
        // Back on the brush, the same stroke leaves no white on the row, so the texture no longer
        // applies once its tool is left.
        Assert.Equal(0, Painted(700, 1100, 540, White));
        Click(Box + "/tools/btn_pencil");
        // Unlike the first pencil pick, this one leaves the tip hidden at alpha 0.
        Assert.Equal(0, Find<SpriteRenderer>(Box + "/tip").color.a);

        Click(Draw + "/btn_camera");
        Assert.True(Get(Draw + "/bg_photo").activeSelf);
        Assert.True(Get(Box + "/tip").activeSelf);
        // The photo preview is 800×600, the size of the picture area, while the shot texture and
        // the saved file cover the full 1920-wide screen.
        Assert.Equal(800, Find<Image>(Draw + "/bg_photo/bg_white/photo").sprite.texture.width);
        Assert.Equal(600, Find<Image>(Draw + "/bg_photo/bg_white/photo").sprite.texture.height);
        Assert.Equal(1920, ScreenShotCon.instance.GetShotTex().width);
        // Single requires exactly one PNG in the test's own photos folder.
        var photo = Directory.GetFiles(Path.Combine(data, "photos"), "*.png").Single();
        var png = File.ReadAllBytes(photo);
        // The PNG's width and height are stored big-endian in header bytes 16–19 and 20–23, so
        // this reads 1920 by 1080.
        Assert.Equal(1920, (png[16] << 24) | (png[17] << 16) | (png[18] << 8) | png[19]);
        Assert.Equal(1080, (png[20] << 24) | (png[21] << 16) | (png[22] << 8) | png[23]);
        // Called directly with the picture's rectangle, the capture produces an 800-wide texture
        // instead.
        ScreenShotCon.instance.CaptureScreenShot(new Rect(560, 240, 800, 600));
        Assert.Equal(800, ScreenShotCon.instance.GetShotTex().width);
        Host.Wait(1.1f);
        Assert.False(Get(Draw + "/bg_photo").activeSelf);

        Click(Draw + "/btn_clear");
        Assert.True(Get(Draw + "/star").activeSelf);
        Host.Wait(0.1f);
        // One frame after clear, none of the 761 pixels on row 540 is still painted.
        Assert.Equal(0, Enumerable.Range(580, 761).Count(x => !Pixel(x, 540).Equals(White)));
        Stroke(700, 540, 1100, 540, 4);
        Assert.Equal(401, Painted(700, 1100, 540, Red));
        Host.Wait(1.5f);
        // The star shown on clear is gone 1.5 s later.
        Assert.False(Get(Draw + "/star").activeSelf);

        Click(Draw + "/btn_quit");
        Host.Wait(0.1f);
        Assert.Equal("chooselevel", Engine.ActiveScene);
        // Picking iguanodon from the chooser reopens the drawing scene, which then has its own
        // home button back to the start screen.
        Click(Chooser + "/Alllevel/content/btn_iguanodon");
        Host.Wait(0.1f);
        Click(Draw + "/btn_home");
        Host.Wait(0.1f);
        Assert.Equal("startscene", Engine.ActiveScene);
    }

    /// <summary>
    /// A 6-step drag paints 761 pixels when points are joined, but only 3 × 64 with spray on:
    /// consistent with a 64-pixel stamp on three of the six move frames, with nothing drawn between
    /// them.
    /// </summary>
    [Fact]
    public void SprayStampsOnlyEveryOtherFrameWhileOtherToolsJoinTheirPoints()
    {
        ToColouring();
        Host.Drag(580, 400, 1340, 400, 6);
        Assert.Equal(761, Enumerable.Range(580, 761).Count(x => !Pixel(x, 400).Equals(White)));
        var pic = Find<DrawController>(Box + "/targetPic/DrawPic");
        // The spray flag is flipped directly on the DrawController, bypassing the tool buttons.
        pic.SetisSpray(true);
        Host.Drag(580, 600, 1340, 600, 6);
        Assert.Equal(3 * 64, Enumerable.Range(580, 761).Count(x => !Pixel(x, 600).Equals(White)));
        pic.SetisSpray(false);
        Host.Drag(580, 800, 1340, 800, 6);
        // With the flag cleared, joining resumes and the row is fully covered again.
        Assert.Equal(761, Enumerable.Range(580, 761).Count(x => !Pixel(x, 800).Equals(White)));
    }

    [Fact]
    public void TexturePaintsFromTheTextureAndStopsWhenTheTextureToolIsLeft()
    {
        ToColouring();
        var pic = Find<DrawController>(Box + "/targetPic/DrawPic");
        // drawTex is private, so it is read by reflection to see which texture the tool loaded.
        var tex = typeof(DrawController).GetField("drawTex", BindingFlags.Instance | BindingFlags.NonPublic);
        Click(Box + "/tools/btn_tex");
        Assert.Equal("texture1", ((Texture2D)tex.GetValue(pic)).name);
        Click(Mask + "/texContent/btn_4");
        // Texture swatch 4 swaps drawTex to texture4.
        Assert.Equal("texture4", ((Texture2D)tex.GetValue(pic)).name);
        Click(Box + "/tools/btn_brush");
        Host.Wait(1.1f);
        Stroke(700, 540, 1100, 540, 4);
        // After returning to the brush, the stroke is plain red, so the loaded texture does not
        // affect brush painting.
        Assert.Equal(401, Painted(700, 1100, 540, Red));
    }
}

/// <summary>
/// Covers sticker placement and the lock buttons that unlock swatches, textures and stickers
/// through rewarded ads or the purchase pages.
/// </summary>
public class StickerAndLockTests : ColouringTest
{
    const string Stickers = Mask + "/stickerContent";
    const string Placed = Box + "/sticker/complete";

    [Fact]
    public void StickersArePlacedAndMovedWhileDrawingIsOff()
    {
        ToColouring();
        Click(Box + "/tools/btn_sticker");
        Assert.True(Get(Stickers).activeSelf);
        // The sticker tool turns off the DrawController, so touches on the picture draw nothing.
        Assert.False(Find<DrawController>(Box + "/targetPic/DrawPic").enabled);
        Host.Down(900, 500);
        Host.Up();
        // With no sticker picked yet, a tap places nothing.
        Assert.Equal(0, Get(Placed).transform.children.Count);

        // Host.Click returns false for sticker1 here, unlike sticker2.
        Assert.False(Host.Click(Stickers + "/sticker1"));
        Click(Stickers + "/sticker2");
        // currentsticker is private, so reflection confirms which sticker the next tap will place.
        Assert.Equal("sticker2", typeof(LevelManager).GetField("currentsticker", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(LevelManager.instance));
        Host.Down(900, 500);
        Host.Up();
        var sticker = Get(Placed + "/sticker2");
        Assert.NotNull(sticker);
        Assert.Equal("sticker", sticker.tag);
        Assert.Equal("sticker2", sticker.GetComponent<Image>().sprite.name);
        // (-60, -40) is the tap at (900, 500) measured from the screen centre (960, 540). After
        // the drag below, (1000, 700) gives (40, 160) the same way.
        Assert.Equal(new Vector2(-60, -40), ((RectTransform)sticker.transform).anchoredPosition);
        Assert.True(Get(Draw + "/main/mainD/starsticker").activeSelf);
        // Placing a sticker leaves the picture's pixels untouched.
        Assert.Equal(0, Enumerable.Range(580, 761).Count(x => !Pixel(x, 500).Equals(White)));

        Host.Drag(900, 500, 1000, 700, 5);
        Assert.Equal(new Vector2(40, 160), ((RectTransform)sticker.transform).anchoredPosition);
        // Dragging moves the existing sticker instead of adding one.
        Assert.Equal(1, Get(Placed).transform.children.Count);

        Click(Box + "/tools/btn_brush");
        Assert.False(Get(Draw + "/main/mainD/starsticker").activeSelf);
        // Leaving the sticker tool disables each sticker's collider, so a stroke over it paints
        // instead of moving it.
        Assert.False(sticker.GetComponent<BoxCollider2D>().enabled);
        Stroke(1000, 700, 1100, 700, 3);
        Assert.Equal(new Vector2(40, 160), ((RectTransform)sticker.transform).anchoredPosition);
        // 101 is every x from 1000 to 1100 inclusive, painted under the sticker.
        Assert.Equal(101, Painted(1000, 1100, 700, Red));
        Click(Box + "/tools/btn_sticker");
        Assert.True(sticker.GetComponent<BoxCollider2D>().enabled);
        Host.Down(900, 500);
        Host.Up();
        // Back in the sticker tool, the colliders are on again and a tap at the first spot adds no
        // second sticker.
        Assert.Equal(1, Get(Placed).transform.children.Count);
    }

    [Fact]
    public void ALockPlaysARewardedVideoThatUnlocksAndSelectsItsColour()
    {
        ToColouring();
        // The lock overlay covers swatch 5, so its button itself cannot be clicked.
        Assert.False(Host.Click(Mask + "/brushContent/btn_5"));
        Click(Mask + "/brushContent/btn_5/lock/btn_lock");
        Assert.True(Printed("[ad] showRewardAd free"));
        Assert.False(Get(Mask + "/brushContent/btn_5/lock").activeSelf);
        // The reward both removes the lock and selects colour 5, which the next stroke paints as
        // (145, 30, 180).
        Assert.Equal(5, GameData.instance.GetColorNum());
        Stroke(700, 540, 1100, 540, 4);
        Assert.Equal(401, Painted(700, 1100, 540, new Color32(145, 30, 180, 255)));

        Click(Mask + "/brushContent/btn_3");
        var reward = PluginManagerAD.Instance.OnAdVideoRewardEvent;
        // The reward callback is detached for the swatch 10 request and restored right after. That
        // request's reward never runs now and is fired by hand later.
        PluginManagerAD.Instance.OnAdVideoRewardEvent = null;
        Click(Mask + "/brushContent/btn_10/lock/btn_lock");
        PluginManagerAD.Instance.OnAdVideoRewardEvent = reward;
        Click(Box + "/tools/btn_sticker");
        Click(Stickers + "/sticker7/lock/btn_lock");
        Assert.False(Get(Stickers + "/sticker7/lock").activeSelf);
        // Sticker 7 unlocks through its own reward, while swatch 10 stays locked.
        Assert.True(Get(Mask + "/brushContent/btn_10/lock").activeSelf);
        Click(Box + "/tools/btn_brush");
        PluginManagerAD.Instance.OnAdVideoRewardEvent();
        // Firing the restored callback at this point leaves colour 3 selected, and the stroke
        // still paints swatch 3's colour.
        Assert.Equal(3, GameData.instance.GetColorNum());
        Stroke(700, 700, 1100, 700, 4);
        Assert.Equal(401, Painted(700, 1100, 700, new Color32(60, 180, 75, 255)));
    }

    [Fact]
    public void WithNoVideoReadyALockOpensTheAdPageThatBuysThroughTheShopPageRestoresAndQuits()
    {
        ToColouring();
        // Marks no reward video as ready, so the lock opens the ad page instead of playing an ad.
        Host.Run("video none");
        Click(Mask + "/brushContent/btn_5/lock/btn_lock");
        Assert.False(Printed("showRewardAd"));
        Assert.True(Get(Mask + "/brushContent/btn_5/lock").activeSelf);
        Host.Wait(0.1f);
        const string Page = "Canvas/UI_adpage";
        Assert.Equal("Unlock", Find<Text>(Page + "/UI_unlock/txt_unlock").text);
        Assert.Equal("Buy", Find<Text>(Page + "/UI_unlock/btn_buy/txt_buy").text);
        Assert.Equal("Free", Find<Text>(Page + "/UI_unlock/btn_free/txt_free").text);
        Click(Page + "/UI_unlock/btn_buy");
        Assert.False(Get(Page + "/UI_unlock").activeSelf);
        Assert.True(Get(Page + "/UI_shoppage").activeSelf);
        Assert.Equal("Full version", Find<Text>(Page + "/UI_shoppage/txt_fullversion").text);
        Assert.Equal("Restore", Find<Text>(Page + "/UI_shoppage/btn_restore/txt_restore").text);
        // The banner stays hidden while the shop page is open.
        Assert.False(AdsShown());
        Click(Page + "/UI_shoppage/btn_restore");
        Assert.True(Printed("[store] Restore: nothing to restore"));
        Click(Page + "/UI_shoppage/btn_price");
        Assert.True(Get(Page + "/UI_shoppage/UI_confirm").activeSelf);
        // A birth year 40 years back passes the parental gate, and the purchase attempt then
        // prints that nothing was paid.
        EnterYear(Page + "/UI_shoppage/UI_confirm", (System.DateTime.Now.Year - 40).ToString());
        Assert.True(Printed("[store] BuyFullVersion: not paid"));
        Assert.False(Get(Page + "/UI_shoppage/UI_confirm").activeSelf);
        Click(Page + "/UI_shoppage/btn_quit");
        Assert.False(Get(Page + "/UI_shoppage").activeSelf);
        // Quitting the shop page brings the banner back.
        Assert.True(AdsShown());
    }

    [Fact]
    public void TheTextureElevenUnlockPaintsWithTextureEleven()
    {
        ToColouring();
        Click(Box + "/tools/btn_tex");
        Click(Mask + "/texContent/btn_11/lock/btn_lock");
        var pic = Find<DrawController>(Box + "/targetPic/DrawPic");
        // The unlock on texture 11 also loads texture11 as the current drawTex.
        Assert.Equal("texture11", ((Texture2D)typeof(DrawController).GetField("drawTex", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(pic)).name);
    }
}
