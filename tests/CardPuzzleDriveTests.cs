/*
 * Drives three of the game's mini-games end to end: the dinosaur info card, the matching-card
 * puzzle and the driving game. Each test starts from the start screen, taps a game button and a
 * dinosaur, then moves simulated time with Host.Wait and feeds pointer input, checking scene
 * names, object activity, sprite names, tween state and lines the engine printed. The waits
 * outlast the game's own delays, so the order of clicks and waits matters. The puzzle helpers read
 * the card faces from the sprites rather than from fixed positions.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DinosaurCardTests : GameTest
{
    const string Card = "Canvas/DinosaurinfoMan";

    [Fact]
    public void TabsVoiceTheTextsAndTheDroppedFoodIsDraggedIntoTheMouthAndEaten()
    {
        ToReadyStartScreen();
        Play("btn_infogame", "allosaurus");
        Assert.Equal("infogame", Engine.ActiveScene);
        Assert.Equal("Allosaurus", Find<Text>(Card + "/bg_text/txt_name").text);
        Assert.Equal("It eats meat.", Find<Text>(Card + "/bg_text/txt_eat").text);
        Assert.False(Get(Card + "/bg_text/txt_eat").activeSelf);
        // The food starts at (184, 590); the egg tab later puts it back at this same point.
        Assert.Equal(new Vector2(184, 590), ((RectTransform)Get(Card + "/food").transform).anchoredPosition);

        Click(Card + "/bg_choose/btn_claw");
        Assert.True(Printed("Voice plays Audio/English/allosaurus_description"));
        Assert.True(Look(Card + "/bg_text/txt_info").activeSelf);
        Assert.False(Look(Card + "/bg_text/txt_name").activeSelf);

        Click(Card + "/bg_choose/btn_food");
        Assert.True(Printed("Voice plays Audio/English/allosaurus_food"));
        Assert.True(Look(Card + "/bg_text/txt_eat").activeSelf);
        // While the dropped food falls, its collider is off. After one second the collider is on
        // again and the food's y is -113, compared to one decimal place.
        Assert.False(Find<BoxCollider2D>(Card + "/food").enabled);
        Host.Wait(1);
        Assert.True(Find<BoxCollider2D>(Card + "/food").enabled);
        Assert.Equal(-113, ((RectTransform)Get(Card + "/food").transform).anchoredPosition.y, 1);
        Assert.True(Get(Card + "/tip").activeSelf);

        // The drag starts at the screen centre (960, 540, half of 1920 by 1080) moved by the
        // food's anchored position (184, -113), and ends at (1260, 640).
        Host.Drag(960 + 184, 540 - 113, 1260, 640, 10);
        Assert.False(Get(Card + "/tip").activeSelf);
        Assert.False(Find<BoxCollider2D>(Card + "/food").enabled);
        Assert.True(Printed("Sound plays Audio/Sound/eat_sound"));
        Assert.Equal("eye_laugh", Find<Image>(Card + "/main/mainD/eye").sprite.name);
        Assert.True(Find<DG.Tweening.DOTweenAnimation>(Card + "/main/mainD/mouth").IsPlaying);
        // By 0.6 seconds after eating, the food has faded to alpha 0.
        Host.Wait(0.6f);
        Assert.Equal(0, Find<Image>(Card + "/food").color.a);

        Click(Card + "/bg_choose/btn_egg");
        Assert.Equal(new Vector2(184, 590), ((RectTransform)Get(Card + "/food").transform).anchoredPosition);
        Assert.Equal(1, Find<Image>(Card + "/food").color.a);
        Assert.Equal("eye_normal", Find<Image>(Card + "/main/mainD/eye").sprite.name);
        Assert.False(Find<DG.Tweening.DOTweenAnimation>(Card + "/main/mainD/mouth").IsPlaying);
        Assert.True(Look(Card + "/bg_text/txt_name").activeSelf);

        Click(Card + "/btn_home");
        Host.Wait(0.1f);
        Assert.Equal("startscene", Engine.ActiveScene);
        Play("btn_infogame", "iguanodon");
        Click(Card + "/btn_quit");
        Host.Wait(0.1f);
        Assert.Equal("chooselevel", Engine.ActiveScene);
    }

    [Fact]
    public void TheEyeBlinksShutAfterASecondAndOpensTwoSecondsLater()
    {
        ToReadyStartScreen();
        Play("btn_infogame", "allosaurus");
        // 1.1 seconds is just past the first second, so the eye is shut (alpha 0). 2.05 more
        // seconds reach 3.15, past the reopening two seconds later.
        Host.Wait(1.1f);
        Assert.Equal(0, Find<Image>(Card + "/main/mainD/eye").color.a);
        Host.Wait(2.05f);
        Assert.True(Find<Image>(Card + "/main/mainD/eye").color.a > 0);
    }
}

public class PuzzleTests : GameTest
{
    const string Main = "Canvas/puzzlegameCon/main";

    /// <summary>
    /// The tests treat position i-1 in this array as the card named i, which is how the 1-based
    /// indices below address cards.
    /// </summary>
    static string[] Cards(string round) => Get(round + "/bg_box").transform.Cast<Transform>()
        .Select(t => t.Find("bg/target").GetComponent<Image>().sprite.name).ToArray();

    static void Pick(string round, int a, int b)
    {
        // Clicks the first card, clicks it again through the host, then clicks the second half a
        // second later. The 0.9 second wait lets the game react before the next check.
        Click(round + "/bg_box/" + a);
        Host.Wait(0.1f);
        Host.Click(round + "/bg_box/" + a);
        Host.Wait(0.5f);
        Click(round + "/bg_box/" + b);
        Host.Wait(0.9f);
    }

    static void SolveRound(string round)
    {
        var cards = Cards(round);
        foreach (var part in cards.Distinct())
        {
            // Cards already hidden by an earlier match are left out, so a part with fewer than two
            // visible cards is skipped.
            var pair = Enumerable.Range(1, cards.Length).Where(i => cards[i - 1] == part && Get(round + "/bg_box/" + i).activeSelf).ToArray();
            if (pair.Length < 2) continue;
            Pick(round, pair[0], pair[1]);
            // 2.5 seconds lets a matched pair fly onto the skeleton before the next pick.
            Host.Wait(2.5f);
        }
    }

    [Fact]
    public void PairsFlyOntoTheSkeletonMissesTurnBackAndRoundsFollowEachOther()
    {
        ToReadyStartScreen();
        Play("btn_puzzlegame", "allosaurus");
        string easy = Main + "/puzzleGameEasy";
        var cards = Cards(easy);
        Assert.Equal(2, cards.Count(c => c == "allosaurus_head"));
        Assert.Equal(2, cards.Count(c => c == "allosaurus_body"));
        Assert.False(Find<Button>(easy + "/bg_box/1").enabled);
        Host.Wait(1.6f);
        Assert.True(Find<Button>(easy + "/bg_box/1").enabled);
        Assert.True(Get(Main + "/tip").activeSelf);

        // Adding one turns the array indices into card names.
        int head = System.Array.IndexOf(cards, "allosaurus_head") + 1, body = System.Array.IndexOf(cards, "allosaurus_body") + 1;
        Host.Down(10, 10);
        Host.Up();
        Assert.False(Get(Main + "/tip").activeSelf);
        // A head and a body don't match. Both cards turn back with their bg off, all four cards
        // become clickable again, and the wrong sound is printed.
        Pick(easy, head, body);
        Assert.False(Get(easy + "/bg_box/" + head + "/bg").activeSelf);
        Assert.False(Get(easy + "/bg_box/" + body + "/bg").activeSelf);
        Assert.True(Enumerable.Range(1, 4).All(i => Find<Button>(easy + "/bg_box/" + i).enabled));
        Assert.True(Printed("card_wrong_sound"));

        int otherHead = System.Array.LastIndexOf(cards, "allosaurus_head") + 1;
        // The skeleton's head stays at alpha 0 until the two head cards are matched, and shows
        // fully 2.1 seconds after the match.
        Assert.Equal(0, Find<Image>(easy + "/bg_bone/mainD/allosaurus_head").color.a);
        Pick(easy, head, otherHead);
        Assert.False(Get(easy + "/bg_box/" + head).activeSelf);
        Assert.False(Get(easy + "/bg_box/" + otherHead).activeSelf);
        Host.Wait(2.1f);
        Assert.Equal(1, Find<Image>(easy + "/bg_bone/mainD/allosaurus_head").color.a);

        SolveRound(easy);
        // 4.2 seconds after the easy round is solved, it is gone and a cloned hard round of three
        // pairs has replaced it.
        Host.Wait(4.2f);
        Assert.Null(Get(easy));
        string hard = Main + "/puzzleGameHard(Clone)";
        Assert.Equal(new[] { "allosaurus_body1", "allosaurus_body1", "allosaurus_body2", "allosaurus_body2", "allosaurus_head", "allosaurus_head" },
            Cards(hard).OrderBy(c => c));

        SolveRound(hard);
        Host.Wait(1.2f);
        Assert.Null(Get(hard));
        // Solving the hard round moves the game on to iguanodon, starts a new easy round with its
        // cards and voices its name, with no shop.
        Assert.Equal(GameData.DinosaurType.iguanodon, GameData.instance.GetDinosaur());
        Assert.Equal(2, Cards(Main + "/puzzleGameEasy(Clone)").Count(c => c == "iguanodon_head"));
        Assert.True(Printed("Voice plays Audio/English/iguanodon_name"));
        Assert.Null(Get("Canvas/UI_shop"));
    }

    [Fact]
    public void FromTheThirteenthDinosaurTheShopOpensUnlessBought()
    {
        ToReadyStartScreen();
        Play("btn_puzzlegame", "velociraptor");
        Host.Wait(1.6f);
        SolveRound(Main + "/puzzleGameEasy");
        Host.Wait(4.2f);
        SolveRound(Main + "/puzzleGameHard(Clone)");
        Host.Wait(1.2f);
        Assert.Equal(GameData.DinosaurType.dilophosaurus, GameData.instance.GetDinosaur());
        Assert.NotNull(Get("Canvas/UI_shop"));
        Click("Canvas/UI_shop/btn_quit");
        Host.Wait(0.1f);
        Assert.Equal("chooselevel", Engine.ActiveScene);
    }

    [Fact]
    public void TheNextDinosaurWrapsAfterCarnotaurus()
    {
        ToStartScreen();
        // Two calls in a row give different results, so NextDinosaurType moves the stored dinosaur
        // on. After carnotaurus it wraps to allosaurus.
        GameData.instance.SetDinosaurType(GameData.DinosaurType.brontosaurus);
        Assert.Equal(GameData.DinosaurType.carnotaurus, GameData.instance.NextDinosaurType());
        Assert.Equal(GameData.DinosaurType.allosaurus, GameData.instance.NextDinosaurType());
    }
}

public class DriveTests : GameTest
{
    const string Train = "Canvas/traingameC";

    [Fact]
    public void HoldingDrivesTheRoadInStepsAndTheNinthStepEndsTheDrive()
    {
        ToReadyStartScreen();
        Play("btn_traingame", "allosaurus");
        Assert.True(Get(Train + "/UI_chooseCar").activeSelf);
        Assert.True(Get(Train + "/bg_jurassic").activeSelf);
        Assert.False(Get(Train + "/UI_chooseBoat").activeSelf);
        Click(Train + "/UI_chooseCar/truck");
        Assert.False(Get(Train + "/UI_chooseCar").activeSelf);
        Assert.Equal("allosaurus", Find<Image>(Train + "/car").sprite.name);
        Assert.True(Get(Train + "/tip").activeSelf);

        // Holding for 1.9 seconds and releasing moves the road one step, to x = -555.666. Three
        // idle seconds later it has not moved.
        Host.Down(960, 540);
        Assert.False(Get(Train + "/tip").activeSelf);
        Host.Wait(1.9f);
        Host.Up();
        Host.Wait(0.2f);
        Assert.Equal(-555.666f, ((RectTransform)Get(Train + "/roads").transform).anchoredPosition.x, 1);
        Host.Wait(3);
        Assert.Equal(-555.666f, ((RectTransform)Get(Train + "/roads").transform).anchoredPosition.x, 1);
        Assert.True(Printed("Sound plays Audio/Sound/crane"));

        Host.Down(960, 540);
        // Eight more 2.1 second steps make nine: 9 × -555.666 ≈ -5001, past -4900. The ninth step
        // ends the drive, stopping the wheel tween and showing the star.
        Host.Wait(8 * 2.1f);
        Assert.True(((RectTransform)Get(Train + "/roads").transform).anchoredPosition.x < -4900);
        Host.Up();
        Assert.False(Find<DG.Tweening.DOTweenAnimation>(Train + "/car/car/wheel").IsPlaying);
        Assert.True(Get(Train + "/star").activeSelf);
        Assert.True(Printed("drive_success_sound"));
        Host.Wait(3.1f);
        Assert.Equal("chooselevel", Engine.ActiveScene);
    }

    [Fact]
    public void WaterDinosaursGetTheBoatPicker()
    {
        ToReadyStartScreen();
        // ophthalmosaurus gets the boat picker and the water road instead of the car picker.
        Play("btn_traingame", "ophthalmosaurus");
        Assert.True(Get(Train + "/UI_chooseBoat").activeSelf);
        Assert.True(Get(Train + "/roads/water").activeSelf);
        Assert.False(Get(Train + "/UI_chooseCar").activeSelf);
        Click(Train + "/UI_chooseBoat/submarine2");
        Host.Wait(1.1f);
        Host.Down(960, 540);
        Assert.True(Printed("Sound plays Audio/Sound/submarine"));
        Host.Up();
    }
}
