/*
 * Checks the intro, the main menu and the music box that survives scene loads. It covers button
 * feedback and actions, the sound toggle and its saved flag, and the music chosen for each stage
 * range. Clicking through the intro is how tests start the menu with sound on, since PlayerPrefs
 * starts empty and a missing key reads as 0.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Game {
	[Fact]
	public void IntroShowsForItsClipThenLoadsTheMenuWithSoundOn () {
		// The intro changes to the menu between 2.9 and 3.1 seconds.
		Do("wait 2.9");
		Assert.Equal("intro", Engine.level);
		Do("wait 0.2");
		Assert.Equal("menu", Engine.level);
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
	}

	[Fact]
	public void IntroSkipsOnAClick () {
		Do("down 10 10", "up 10 10");
		Assert.Equal("menu", Engine.level);
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
	}

	[Fact]
	public void SceneButtonShrinksOnPressClicksAndLoadsOnRelease () {
		Load("menu");
		PlayerPrefs.SetInt("sound", 1);
		string at = At("playButton");
		Do("down " + at);
		// The play button's width of 24 is divided by 1.1 while pressed. The click shows up as the
		// line the stub AudioSource prints on Play.
		Assert.Equal(24 / 1.1f, Find("playButton").transform.localScale.x, 3);
		Assert.True(Printed("sound clickSource click"));
		Do("up " + at);
		Assert.Equal("stages", Engine.level);
	}

	[Fact]
	public void ReleaseOffTheButtonRestoresItsSizeAndLoadsNothing () {
		Load("menu");
		Do("down " + At("playButton"), "up 10 470", "wait 0.1");
		Assert.Equal(24, Find("playButton").transform.localScale.x);
		Assert.Equal("menu", Engine.level);
	}

	[Fact]
	public void CreditsToggleHidesPlayAndShowsTheBackLabel () {
		Load("menu");
		Tap("creditsButton");
		Assert.Null(Find("playButton"));
		Assert.Equal("返回", Text("backLabel"));
		Tap("creditsButton");
		Assert.NotNull(Find("playButton"));
		Assert.Equal("", Text("backLabel"));
	}

	[Fact]
	public void SoundButtonFlipsTheFlagTheSpriteHalfAndTheMusicBox () {
		Do("down 10 10", "up 10 10", "wait 0.1");
		Tap("soundButton");
		Assert.Equal(0, PlayerPrefs.GetInt("sound"));
		Assert.Equal(0.5f, Find("soundButton").renderer.material.mainTextureOffset.x);
		Assert.False(Find("musicBox(Clone)").audio.enabled);
		Assert.False(Printed("sound clickSource click"));
		Tap("soundButton");
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		Assert.Equal(0f, Find("soundButton").renderer.material.mainTextureOffset.x);
		Assert.True(Find("musicBox(Clone)").audio.isPlaying);
		Assert.True(Printed("sound clickSource click"));
	}

	[Fact]
	public void OneMusicBoxIsMadeAndKeptAcrossScenes () {
		Do("down 10 10", "up 10 10", "wait 0.1");
		GameObject box = Find("musicBox(Clone)");
		Assert.True(box.audio.isPlaying);
		Load("stages");
		Load("menu");
		Assert.Same(box, Find("musicBox(Clone)"));
		Assert.Single(Engine.objects, o => o.name == "musicBox(Clone)");
	}

	[Fact]
	public void MusicBoxIsStoppedAtStartWhenSoundIsOff () {
		// Loading the menu directly skips the intro, so sound is still 0 and the box stays silent.
		Load("menu");
		Assert.False(Find("musicBox(Clone)").audio.isPlaying);
	}

	[Fact]
	public void StageFadesTheMusicBoxToItsRangesClip () {
		Do("down 10 10", "up 10 10", "wait 0.1");
		Load(5);
		Do("wait 2");
		Assert.True(Find("musicBox(Clone)").audio.volume < 0.9f);
		Do("wait 6");
		Assert.Equal("music2", Find("musicBox(Clone)").audio.clip.name);
		Assert.Equal(1, Find("musicBox(Clone)").audio.volume);
	}

	[Fact]
	public void StageMusicChangesAtTheEdgesOfEachRange () {
		Do("down 10 10", "up 10 10", "wait 0.1");
		// Up to stage 10 the clip is music2. From 11 it alternates every ten stages: music1 for 11
		// to 20, music3 for 21 to 30, and so on. Each load gets 8 seconds to finish fading.
		int[] stages = { 10, 11, 20, 21, 30, 31, 40, 41, 50, 51, 60 };
		string[] clips = { "music2", "music1", "music1", "music3", "music3", "music1", "music1", "music3", "music3", "music1", "music1" };
		for (int i = 0; i < stages.Length; i++) {
			Load(stages[i]);
			Do("wait 8");
			Assert.Equal(clips[i], Find("musicBox(Clone)").audio.clip.name);
		}
	}

	[Fact]
	public void ExitQuitsOnRelease () {
		Load("menu");
		Tap("exitButton");
		Assert.True(Printed("quit"));
		Assert.True(Engine.quit);
	}

	[Fact]
	public void LinkOpensItsAddressOnRelease () {
		Load("menu");
		Tap("linkButton");
		Assert.True(Printed("open http://example.com/"));
	}

	[Fact]
	public void LogoSpinsAndKeepsItsAngleAcrossLoads () {
		Load("menu");
		Do("wait 1");
		float angle = Find("logo").transform.eulerAngles.z;
		// The logo turns about 30 degrees in one second, and its angle goes on growing across two
		// loads.
		Assert.InRange(angle, 28, 34);
		Load("stages");
		Load("menu");
		Assert.True(Find("logo").transform.eulerAngles.z > angle);
	}
}
