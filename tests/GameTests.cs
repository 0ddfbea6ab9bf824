/*
 * Plays scenes by text commands sent through Run: waiting frames, clicks, hits between two named
 * objects, touches, presses, drags and typing. Each test then checks positions, label text,
 * component fields, the PlayerStats on "Solid" and the console output gathered in log. Every test
 * gets a new instance, so its scene is rebuilt with PlayerPrefs cleared. Some tests set fields
 * directly between commands to reach cases that play alone would take long to reach.
 */
using System;
using System.Linq;
using System.Reflection;
using OnePF;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class TitleTests : Scene
{
	/// <summary>
	/// Level 0 is loaded here instead of the default level 1.
	/// </summary>
	public TitleTests() : base(0) { }

	[Fact]
	public void TitleFadesOutAndInThenLoadsTheGame()
	{
		Run("wait 60");
		// Alpha is read after 60 frames and again after 160; by 250 frames the log must report
		// level 1 and Solid must exist.
		Assert.InRange(Get<Renderer>("Fade").material.color.a, 0.3f, 0.5f);
		Run("wait 100");
		Assert.InRange(Get<Renderer>("Fade").material.color.a, 0.5f, 0.7f);
		Run("wait 90");
		Assert.Contains("level 1 loaded", log.ToString());
		Assert.NotNull(GameObject.Find("Solid"));
	}
}

public class GameTests : Scene
{
	[Fact]
	public void DrainedBallComesBackAfterRestartAndPlay()
	{
		// 120 frames after the hit with Drain the ball is gone, and a restart on qwer1 and then
		// play on chik bring it back.
		Run("wait 1", "hit ball1(Clone) Drain", "wait 120");
		Assert.Null(GameObject.Find("ball1(Clone)"));
		Run("click qwer1", "wait 100", "click chik", "wait 2");
		Assert.NotNull(GameObject.Find("ball1(Clone)"));
	}

	[Fact]
	public void IntroSlidesForFiveHundredFrames()
	{
		Run("wait 100");
		// The third argument is a precision in decimal places: x is about 10 at frame 100 and
		// about 50 at frame 600.
		Assert.Equal(10, Position("Intro").x, 1);
		Run("wait 500");
		Assert.Equal(50, Position("Intro").x, 1);
	}

	[Fact]
	public void BumperPushesTheBallAwayWithAForceThatDecays()
	{
		Run("wait 1");
		var ball = Example.Find("ball1(Clone)");
		// This fixed position is needed so that the bumper's first push has only a negative x part
		// below -1.
		ball.transform.position = new Vector3(0.25f, 0.34f, 2.4f);
		Run("click Bumper", "touch Bumper");
		var push = ball.GetComponent<Rigidbody>().velocity;
		Assert.True(push.x < -1 && push.y == 0 && push.z == 0);
		Run("wait 20", "touch Bumper");
		// With a first push of -4, the second touch must change x velocity by between -2 and -0.1.
		Assert.InRange(ball.GetComponent<Rigidbody>().velocity.x - push.x, push.x / 2, -0.1f);
	}

	[Fact]
	public void BallScoresADiamond()
	{
		Run("wait 2");
		var ball = Get<Ball>("ball1(Clone)");
		var diamond = Example.Find("diamond(Clone)");
		// A multiplier of 10 must drop back to 1 after scoring, while coin and score each reach
		// only 1.
		ball.Multiplier = 10;
		Run("hit ball1(Clone) diamond(Clone)", "wait 2");
		Assert.Equal((1, 1), (Solid.coin, Solid.score));
		// A destroyed Unity object converts to false, so the hit diamond is gone and a new clone
		// replaces it.
		Assert.False(diamond);
		Assert.NotNull(GameObject.Find("diamond(Clone)"));
		Assert.Equal(1, ball.Multiplier);
		Assert.Equal("1a", Get<Renderer>("maps").material.mainTexture.name);
	}

	[Fact]
	public void ScoreShowsAfterPlayAndTheHighScoreOutlivesALevelLoad()
	{
		Run("wait 1");
		// The score label stays empty until play starts.
		Assert.Equal("", Text("ScoreLabel"));
		Run("click chik", "hit ball1(Clone) diamond(Clone)");
		Assert.Equal("Hi:1 Score:1", Text("ScoreLabel"));
		Assert.Equal("H:1", Text("CoinLabelMain"));
		Assert.Equal("H:1", Text("CoinLabelThird"));
		// Loading level 2 resets the score to 0 but keeps the high score of 1.
		Application.LoadLevel(2);
		Run("wait 1", "click chik", "wait 1");
		Assert.Equal("Hi:1 Score:0", Text("ScoreLabel"));
	}

	[Fact]
	public void DrainedBallGoesOnOnlyWithALife()
	{
		Run("wait 1", "hit ball1(Clone) Drain", "wait 120");
		// With no life, clicking Plane4 after a drain neither moves it nor brings back a ball.
		Assert.True(Position("Plane4").z > -8.3f);
		Run("click Plane4", "wait 1");
		Assert.True(Position("Plane4").z > -8.3f);
		Assert.Null(GameObject.Find("ball1(Clone)"));
		// With 2 lives, the label shows 2 and one click spends a life, opens Plane4 and GateSlider
		// and respawns the ball.
		Solid.lives = 2;
		Run("wait 2");
		Assert.Equal("2", Text("LivesLabel"));
		Run("click Plane4", "wait 100");
		Assert.Equal(1, Solid.lives);
		Assert.True(Position("Plane4").z < -21 && Position("GateSlider").x > 11);
		Assert.NotNull(GameObject.Find("ball1(Clone)"));
	}

	[Fact]
	public void RestartIsRefusedWhilePlayOrTheGateMoves()
	{
		var restart = Get<TapTarget>("qwer1");
		// A restart is refused during play and again right after a drain. It is accepted only once
		// 120 more frames have passed.
		Run("wait 1", "click chik", "click qwer1");
		Assert.False(restart.IsAnimating);
		Run("wait 120", "hit ball1(Clone) diamond(Clone)", "hit ball1(Clone) Drain", "click qwer1");
		Assert.False(restart.IsAnimating);
		Run("wait 120", "click qwer1");
		Assert.True(restart.IsAnimating);
		Run("wait 100");
		Assert.Equal((0, ""), (Solid.score, Text("ScoreLabel")));
		// After the restart animation, score and label are cleared and the four panels end at
		// these bounds.
		Assert.True(Position("ShelfB").z <= -22 && Position("ShelfA").x > 4 && Position("NearPanel").z < -20 && Position("FarPanel").x > 11);
		Assert.False(restart.IsAnimating);
	}

	[Fact]
	public void PlaySlidesTheMenuOffAndLiftMovesTheLifterToo()
	{
		Run("click chik", "wait 120");
		Assert.True(Position("Menu").x <= -11.85f);
		Assert.Equal("Hi:0 Score:0", Text("ScoreLabel"));
		// After a reload, Lift slides the menu and moves Lifter to z -3.5 but does not start play,
		// so the label stays empty.
		Application.LoadLevel(1);
		Run("wait 1", "click Lift", "wait 120");
		Assert.True(Position("Menu").x <= -11.85f);
		Assert.Equal(-3.5, Position("Lifter").z, 1);
		Assert.Equal("", Text("ScoreLabel"));
	}

	[Fact]
	public void HitSoundStopsAfterARestartUntilPlay()
	{
		var audio = Get<AudioSource>("qwer1");
		Run("click Colour");
		Assert.Equal("hit", audio.lastOneShot.name);
		Run("click qwer1");
		// Clearing the field makes the next check see only sounds played after the restart.
		audio.lastOneShot = null;
		Run("wait 100", "click Colour");
		Assert.Null(audio.lastOneShot);
		Run("click chik");
		Assert.Equal("hit", audio.lastOneShot.name);
	}

	[Fact]
	public void SoundToggleStopsAndPlaysTheMusic()
	{
		var sound = Example.Find("Sound");
		Run("wait 1", "click Sound");
		Assert.False(sound.GetComponent<AudioSource>().isPlaying);
		Assert.Equal("sound off", sound.renderer.material.mainTexture.name);
		Run("click Sound");
		Assert.True(sound.GetComponent<AudioSource>().isPlaying);
		Assert.Equal("sound on", sound.renderer.material.mainTexture.name);
	}

	[Fact]
	public void OnlySelectableOptionsChooseTheSkin()
	{
		// Option3 is not selectable, so the selection stays "a".
		Run("click Option3", "wait 1");
		Assert.False(Get<OptionSelector>("Option3").IsSelected);
		Assert.Equal("a", Solid.SelectedOption);
		Get<OptionSelector>("Option4").IsSelectable = true;
		Run("click Option4", "wait 1");
		Assert.Equal("d", Solid.SelectedOption);
		Assert.False(Get<OptionSelector>("Option1").IsSelected);
		Assert.EndsWith("d", Get<Renderer>("maps").material.mainTexture.name);
	}

	[Fact]
	public void ShopSellsTheSkinAndLivesOnlyForEnoughCoins()
	{
		Run("wait 1");
		// Four coins are too few. Nine buy the skin and leave 4, so the skin costs 5.
		Solid.coin = 4;
		Run("press BuySkin Cursed", "wait 1");
		Assert.Equal((4, ""), (Solid.coin, Text("SkinLabel")));
		Solid.coin = 9;
		Run("press BuySkin Cursed", "wait 1");
		Assert.Equal((4, "Bought", 1), (Solid.coin, Text("SkinLabel"), PlayerPrefs.GetInt("Skin2")));
		Assert.False(Example.Find("BuySkin").activeSelf);
		Assert.True(Get<OptionSelector>("Option2").IsSelectable);
		// The two presses together take 3 of the 4 coins and give one life.
		Run("press BuyLives Cursed", "press BuyLives Cursed");
		Assert.Equal((1, 1), (Solid.coin, Solid.lives));
	}

	[Fact]
	public void PurchaseFailsUnpaidAndAPaidOneAddsTheCoinPack()
	{
		Run("wait 1", "click NoAds");
		Assert.Contains("Billing is supported", log.ToString());
		Assert.Contains("Purchase failed", log.ToString());
		Assert.Equal(0, Solid.coin);
		// The test acts as the store for a paid purchase.
		var paid = (Action<Purchase>)typeof(OpenIABEventManager).GetField("purchaseSucceededEvent", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
		// The delegate is null unless some handler subscribed. Invoking it runs every handler,
		// taking coins from 0 to 100.
		paid(new Purchase { Sku = "no_ads" });
		Assert.Equal(100, Solid.coin);
	}

	[Fact]
	public void EveryFourthTapShowsAnAd()
	{
		// The fourth tap shows the ad and sets the counter back to 0.
		Run("click AdTap", "click AdTap", "click AdTap");
		Assert.DoesNotContain("Ad shown", log.ToString());
		Run("click AdTap");
		Assert.Contains("Ad shown: video", log.ToString());
		Assert.Equal(0, Get<AdTapCounter>("AdTap").TapCount);
	}

	[Fact]
	public void ThreeRewardedAdsADayGiveLives()
	{
		var reward = Get<RewardedAdButton>("Reward1");
		Run("wait 1");
		for (int ad = 0; ad < 3; ad++)
		{
			// Resetting lives each round makes every granted reward show as exactly 1.
			Solid.lives = 0;
			Run("click Reward1", "wait 3");
			Assert.Equal(1, Solid.lives);
		}
		Run("click Reward1", "wait 3");
		// Three occurrences split the log into four parts, so a fourth click on the same day shows
		// no ad.
		Assert.Equal(3, log.ToString().Split("Ad shown: rewardedVideo").Length - 1);
		Assert.Equal("come back tomorrow", reward.renderer.material.mainTexture.name);
		// Clearing LastDay lets the count reset on the next frame, so Reward2 raises lives from 1
		// to 2.
		reward.LastDay = 0;
		Run("wait 1");
		Assert.Equal(0, reward.RewardCount);
		Run("click Reward2", "wait 3");
		Assert.Equal(2, Solid.lives);
	}

	[Fact]
	public void FailedRewardedAdGivesNothingAndShowsTheMessage()
	{
		Run("wait 1");
		// After this call, the rewarded ad grants nothing and AdMessage becomes nearly opaque.
		Advertisement.Initialize(null, false);
		Run("click Reward2", "wait 3");
		Assert.Equal((0, 0), (Solid.lives, Get<RewardedAdButton>("Reward2").RewardCount));
		Assert.InRange(Get<UnityEngine.UI.Text>("AdMessage").color.a, 0.9f, 1f);
	}

	[Fact]
	public void ColourPressesPaintTheTargetAListedColour()
	{
		var listed = new[] { Color.white, Color.red, Color.green, Color.grey, Color.yellow, Color.blue, Color.black, Color.magenta, Color.cyan };
		var target = Get<Renderer>("ColourTarget").material;
		for (int press = 0; press < 20; press++)
		{
			Run("click Colour");
			Assert.Contains(target.color, listed);
		}
		// Twenty presses must each give one of the nine listed colours and must not all end on
		// white.
		Assert.NotEqual(Color.white, target.color);
	}

	[Fact]
	public void MoreHidesWhenClicked()
	{
		Run("click More");
		Assert.False(Example.Find("More").activeSelf);
	}

	[Fact]
	public void BannerIsMarkedClickedAndGoesAtFrameFive()
	{
		var banner = Get<AdBanner>("Banner");
		Run("click Banner");
		Assert.True(banner.Clicked && banner.gameObject);
		// Setting Frames to 5 makes the next frame remove the banner.
		banner.Frames = 5;
		Run("wait 1");
		Assert.False(banner.gameObject);
	}

	[Fact]
	public void LongSwipeLoadsLevelTwo()
	{
		var swipe = Get<SwipeLevelLoader>("Swipe");
		Run("drag Swipe 100");
		Assert.Equal(100, swipe.DragDistance);
		// A 100-unit drag is only recorded. A 1600-unit drag loads level 2 and removes the Swipe
		// object.
		Run("drag Swipe 1600");
		Assert.Contains("level 2 loaded", log.ToString());
		Assert.False(swipe.gameObject);
	}
}
