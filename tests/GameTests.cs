using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test loads the example's scene afresh and plays it with the start's own commands.
public class GameTests
{
	readonly StringWriter log = new();

	public GameTests()
	{
		Console.SetError(log);
		Scene.Load();
	}

	static GameManager Game => GameManager.Instance;

	/// <summary>
	/// Each answer must begin with t=, as Status does, so a refused command fails the test at once.
	/// </summary>
	static void Run(params string[] commands)
	{
		foreach (var command in commands)
			Assert.StartsWith("t=", Scene.Run(command));
	}

	/// <summary>
	/// Two clicks of one frame each: the menu's play button, then the selection button with jet one
	/// selected (CurrentSelectedjet starts at 0), which starts the run.
	/// </summary>
	static void StartRun() => Run("click MainMenu OnPlayButtonClick", "click CharacterSelection OnSelectionButtonClick");

	/// <summary>
	/// Obj returns the first object of that name, live or not. For Enemy or EnemyBullet that is the
	/// prefab, so copies are read through Live and Count.
	/// </summary>
	static GameObject Obj(string name) => Engine.Scene.First(o => o.name == name);

	static Transform Live(string name) => Engine.Scene.First(o => o.name == name && o.activeInHierarchy).transform;

	static int Count(string name) => Engine.Scene.Count(o => o.name == name && o.activeInHierarchy);

	static float X(string name) => Obj(name).transform.localPosition.x;

	int Logged(string text) => log.ToString().Split('\n').Count(line => line.Contains(text));

	[Fact]
	public void LaunchOpensTheMenuAndAsksForOneAd()
	{
		Assert.True(Obj("MainMenu").activeSelf);
		Assert.Equal(1, AdsManager.Instance.counter);
		Assert.Equal(3, Logged("interstitial loaded"));
	}

	[Fact]
	public void MenuAsksForAnAdOnlyOnItsFirstOpening()
	{
		Run("click MainMenu OnPlayButtonClick", "click CharacterSelection OnHomeButtonClicked");
		Assert.True(Obj("MainMenu").activeSelf);
		Assert.Equal(1, Logged("interstitial shown"));
	}

	[Fact]
	public void SoundAndMusicButtonsMuteUnmuteAndSwap()
	{
		Run("click MainMenu OnSoundButtonOnClick", "click MainMenu OnMusicButtonOnClick");
		Assert.Equal((1, 1), (Game.IsSoundOn, Game.IsMusicOn));
		Assert.True(Obj("SoundOff").activeSelf && !Obj("SoundOn").activeSelf && Obj("MusicOff").activeSelf && !Obj("MusicOn").activeSelf);
		Run("click MainMenu OnSoundButtonOffClick", "click MainMenu OnMusicButtonffClick");
		Assert.Equal((0, 0), (Game.IsSoundOn, Game.IsMusicOn));
		Assert.True(Obj("SoundOn").activeSelf && !Obj("SoundOff").activeSelf && Obj("MusicOn").activeSelf && !Obj("MusicOff").activeSelf);
		Assert.Equal(2, Logged("play Click (muted)"));
		Assert.Equal(1, Logged("music muted"));
	}

	[Fact]
	public void MenuShowsTheButtonsThatMatchTheFlags()
	{
		Game.IsSoundOn = 1;
		Run("click MainMenu SetSoundAndMusic");
		Assert.True(Obj("SoundOff").activeSelf && !Obj("SoundOn").activeSelf && Obj("MusicOn").activeSelf);
		Assert.Equal(1, Logged("sound effects muted"));
	}

	[Fact]
	public void StoreLinkOpensFromMenuSelectionAndGameOver()
	{
		Run("click MainMenu OpenURL", "click MainMenu OnPlayButtonClick", "click CharacterSelection OpenURL",
			"click CharacterSelection OnSelectionButtonClick", "wait 70", "hit EnemyBullet", "click GameOver OpenURL");
		// The wait of 70 frames lets a live EnemyBullet appear; without one, the hit command would
		// be refused.
		Assert.Equal(3, Logged("OpenURL https://"));
	}

	[Fact]
	public void ArrowsSlideTheJetsAndHomeGoesBack()
	{
		Run("click MainMenu OnPlayButtonClick", "click CharacterSelection OnLeftArrowButtonClicked", "wait 17");
		// The click frame plus 17 frames give the tween 18 updates, or 0.3 s. At that point -1500
		// is halfway along the linear slide from 0 to -3000.
		Assert.InRange(X("Jet1"), -1550, -1450);
		Run("wait 20");
		Assert.Equal((-3000f, 0f), (X("Jet1"), X("Jet2")));
		Assert.True(Obj("RightArrow").activeSelf);
		Run("click CharacterSelection OnLeftArrowButtonClicked", "wait 40");
		Assert.Equal((-3000f, 0f), (X("Jet2"), X("Jet3")));
		Assert.False(Obj("LeftArrow").activeSelf);
		Assert.Equal(2, Logged("play Slide"));
		Run("click CharacterSelection OnHomeButtonClicked");
		Assert.True(Obj("MainMenu").activeSelf && !Obj("CharacterSelection").activeSelf);
	}

	[Fact]
	public void ArrowsDoNothingPastTheEnds()
	{
		Run("click MainMenu OnPlayButtonClick", "click CharacterSelection OnRightArrowButtonClicked", "wait 40");
		Assert.Equal((0f, 3000f), (X("Jet1"), X("Jet2")));
		Run("click CharacterSelection OnLeftArrowButtonClicked", "wait 40", "click CharacterSelection OnLeftArrowButtonClicked", "wait 40",
			"click CharacterSelection OnLeftArrowButtonClicked", "wait 40");
		Assert.Equal((-3000f, -3000f, 0f), (X("Jet1"), X("Jet2"), X("Jet3")));
	}

	[Fact]
	public void JetOneStartsARunAndTheCameraGlidesToRest()
	{
		StartRun();
		Assert.True(Obj("Hud").activeSelf && !Obj("CharacterSelection").activeSelf && Obj("Terrain").activeSelf && Obj("PlayerJet1").activeSelf);
		Assert.True(Live("Main Camera").position.z < -12.8f);
		Run("wait 64");
		Assert.Equal(3, Count("Enemy"));
		// The camera starts at z -13.2, set in Scene.Load, and 64 frames later it has settled
		// exactly at -12.8.
		Assert.Equal(-12.8f, Live("Main Camera").position.z);
	}

	[Fact]
	public void JetsNotBoughtKeepTheSelectionOpen()
	{
		Run("click MainMenu OnPlayButtonClick", "click CharacterSelection OnLeftArrowButtonClicked", "click CharacterSelection OnSelectionButtonClick");
		Run("click CharacterSelection OnLeftArrowButtonClicked", "click CharacterSelection OnSelectionButtonClick");
		// Selecting jets 2 and 3 starts nothing while their purchase flags are 0. Setting
		// IsJet3Purchased directly lets jet 3 start.
		Assert.True(Obj("CharacterSelection").activeSelf);
		Assert.False(Game.isGameStarted);
		Game.IsJet3Purchased = 1;
		Run("click CharacterSelection OnSelectionButtonClick");
		Assert.True(Obj("PlayerJet3").activeSelf && !Obj("CharacterSelection").activeSelf);
	}

	[Fact]
	public void StickAndArrowsFlyTheJetWhichRollsAgainstTheCamera()
	{
		StartRun();
		Run("axis Horizontal 1 30", "key UpArrow 30");
		var jet = Live("PlayerJet1");
		// From the start at (0, 1, -10), each 30-frame hold lasts 0.5 s: x moves 0.5 and then y
		// moves 0.4.
		Assert.Equal(0.5, jet.position.x, 3);
		Assert.Equal(1.4, jet.position.y, 3);
		Assert.True(jet.rotation.z > 0 && Live("Main Camera").rotation.z < 0);
	}

	[Fact]
	public void JetStopsAtItsBounds()
	{
		StartRun();
		Run("axis Horizontal -5 60", "axis Vertical 5 60");
		Assert.Equal((-1f, 2.5f), (Live("PlayerJet1").position.x, Live("PlayerJet1").position.y));
	}

	[Fact]
	public void SpaceFiresTwinBulletsEverySixteenFramesWithTheFireSound()
	{
		StartRun();
		Run("key Space 48");
		Assert.Equal(6, Count("Bullet"));
		Run("key Space 30", "wait 1");
		Assert.Equal(2, Logged("play player_shooting"));
		Assert.Equal(1, Logged("pause player_shooting"));
	}

	[Fact]
	public void WFiresASeekerForAMissilePoint()
	{
		StartRun();
		Run("key W 1");
		Assert.Equal((1, 2), (Count("Seeker"), Game.MissilePoints));
	}

	[Fact]
	public void SeekersWaitBetweenShotsAndStopWhenTheStockIsSpent()
	{
		StartRun();
		Run("key W 51");
		Assert.Equal(1, Count("Seeker"));
		Run("key W 1", "key W 51", "key W 60");
		Assert.Equal((3, 0), (Count("Seeker"), Game.MissilePoints));
	}

	[Fact]
	public void EnemiesComeInThreesAndShootAtTheJet()
	{
		StartRun();
		Run("wait 64");
		Assert.Equal((3, 3), (Count("Enemy"), Count("EnemyBullet")));
		var shot = Live("EnemyBullet");
		float before = Gap(shot, Live("PlayerJet1"));
		Run("wait 30");
		// Closing 1.5 units in 30 frames (0.5 s) is 3 per second, the speed Scene.Load gives the
		// EnemyBullet prefab.
		Assert.Equal(1.5, before - Gap(shot, Live("PlayerJet1")), 2);
		Run("wait 90");
		// Scene.Load gives that prefab lifetime 2, and 120 more frames are 2 s of game time.
		Assert.False(shot.gameObject.activeInHierarchy);
	}

	static float Gap(Transform a, Transform b)
	{
		var d = a.position - b.position;
		return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
	}

	[Fact]
	public void MissilesComeFromTenSecondsOn()
	{
		StartRun();
		// 590 frames are 9.83 s and 610 frames are 10.17 s, which brackets the ten-second mark.
		Run("wait 590");
		Assert.Equal(0, Count("Missile"));
		Run("wait 20");
		var missile = Live("Missile").position;
		// A z below 20 shows the missile has left its generator, placed at z 20, moving toward
		// smaller z.
		Assert.Contains(missile.x, new[] { -0.5f, 0.7f });
		Assert.True(missile.z < 20);
	}

	[Fact]
	public void TerrainLoopsAndTheMenuCarAndJetSpin()
	{
		Run("wait 30");
		Assert.True(Live("Car").rotation.y > 0 && Live("Jet").rotation.z > 0);
		StartRun();
		Run("wait 181");
		Assert.True(Live("Ground1").position.z > 50);
	}

	[Fact]
	public void SShakesCameraAndGuiAndEscapeRestoresTime()
	{
		StartRun();
		Run("wait 60", "key S 1");
		Assert.Equal(25, CameraScript.ShakeAmount);
		Run("wait 1");
		Assert.NotEqual(0, Live("GUI").position.x);
		Assert.Equal(Live("GUI").position.x, Live("Main Camera").position.x);
		Run("wait 25");
		Assert.Equal(0, CameraScript.ShakeAmount);
		Assert.Equal((0f, new Vector3(0, 0, 0)), (Live("Main Camera").position.x, Live("GUI").position));
		Run("click GameManager OpenPauseScreen", "key Escape 1");
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void PauseStopsGameTimeUntilResumed()
	{
		StartRun();
		Run("wait 70", "click GameManager OpenPauseScreen");
		Assert.True(Obj("Pause").activeSelf && !Obj("Hud").activeSelf);
		float z = Live("Enemy").position.z;
		Run("wait 60");
		Assert.Equal(z, Live("Enemy").position.z);
		Run("click Pause OnPlayButtonClick");
		Assert.True(Obj("Hud").activeSelf && !Obj("Pause").activeSelf);
		Assert.True(Live("Enemy").position.z > z);
	}

	[Fact]
	public void PauseHomeEndsTheRunAndStopsBothSpawners()
	{
		StartRun();
		Run("wait 70", "click GameManager OpenPauseScreen", "click Pause OnHomeButtonClick");
		Assert.True(Obj("MainMenu").activeSelf && !Obj("PlayerJet1").activeSelf && !Obj("Terrain").activeSelf);
		Run("wait 780");
		Assert.Equal((0, 0), (Count("Enemy"), Count("Missile")));
	}

	[Fact]
	public void HitEndsTheRunAndGameOverRestartsOrGoesHome()
	{
		StartRun();
		Run("key W 1", "wait 70", "hit EnemyBullet");
		Assert.Equal(2, Count("EnemyBullet"));
		Assert.True(Obj("GameOver").activeSelf && !Obj("Hud").activeSelf && !Obj("PlayerJet1").activeSelf && !Game.isGameStarted);
		Assert.Equal(2, Logged("interstitial shown"));
		Run("click GameOver OnRestartButtonClick");
		Assert.True(Obj("Hud").activeSelf && Obj("PlayerJet1").activeSelf && !Obj("GameOver").activeSelf);
		Assert.Equal(3, Game.MissilePoints);
		Run("hit EnemyBullet", "click GameOver OnHomeButtonClick");
		Assert.True(Obj("MainMenu").activeSelf && !Obj("GameOver").activeSelf);
	}

	[Fact]
	public void BannersAreCreatedShownHiddenRefreshedAndDestroyed()
	{
		var ads = GoogleAds.Instance();
		ads.CreateBannerCustomPos();
		ads.CreateBannerBottomRight();
		ads.HideBanner();
		ads.ShowBanner();
		ads.B1Refresh();
		ads.B1Destroy();
		// Each banner line is split into at most three parts and the third is kept, so "banner 1
		// created at 300, 100" yields "created at 300, 100".
		var banner = log.ToString().Split('\n').Where(line => line.StartsWith("banner ")).Select(line => line.Split(' ', 3)[2].Trim());
		Assert.Equal(new[] { "created at 300, 100", "created at LowerRight", "hidden", "shown", "refreshed", "destroyed" }, banner);
		Assert.Throws<NullReferenceException>(() => ads.ShowBanner());
	}
}
