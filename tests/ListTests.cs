/*
 * Checks the chapter list (scene stages) and the stage list (chapter scenes) through presses and
 * drags. It covers how the tile row scrolls and snaps, which tiles open at which saved progress,
 * the star counts and next-unlock texts built from PlayerPrefs, the loading text and the back
 * label. Progress and per-stage flags are written to PlayerPrefs before Load, so the scene finds
 * them when it starts.
 */
using UnityEngine;
using Xunit;

public class ListTests : Game {
	static bool Open (string tile) {
		// GetComponent gives a real null when the script is absent, so ?? falls back to the stage
		// tile's script. A tile counts as open when its unLocked object is active.
		Component s = Find(tile).GetComponent(typeof(menuChaptersSelecter)) ?? Find(tile).GetComponent(typeof(menuStageSelecter));
		return s is menuChaptersSelecter ? ((menuChaptersSelecter)s).unLocked.active : ((menuStageSelecter)s).unLocked.active;
	}

	[Fact]
	public void ScrollDragsGlidesEasesBackSnapsAndIsRestored () {
		PlayerPrefs.SetInt("progress", 120);
		Load("stages");
		Transform set = Find("chapters").transform;
		// A 224-pixel drag to the left moves the row only 28 units, and after release it settles
		// at -40. A quicker flick glides past -60 before resting at -200, then a drag to the right
		// brings it to -160.
		Do("down 400 240", "move 176 240");
		Assert.Equal(-28, set.position.x, 1);
		Do("up 176 240", "wait 1");
		Assert.Equal(-40, set.position.x, 1);
		Do("down 400 240", "move 300 240", "up 200 240", "wait 0.1");
		Assert.True(set.position.x < -60);
		Do("wait 3");
		Assert.Equal(-200, set.position.x, 1);
		Do("down 400 240", "move 640 240", "up 640 240", "wait 1");
		Assert.Equal(-160, set.position.x, 1);
		Tap("chapter5");
		Do("wait 0.1");
		Assert.Equal("chapter5", Engine.level);
		// After entering chapter 5, the back label returns to the list, which must come back at
		// the -160 it was left at.
		Vector3 back = Find("back").transform.position;
		Hold(back.x, back.y, 0.1f);
		Do("wait 1");
		Assert.Equal("stages", Engine.level);
		Assert.Equal(-160, Find("chapters").transform.position.x, 1);
	}

	[Fact]
	public void ScrollEasesBackPastTheStart () {
		Load("stages");
		Do("down 400 240", "move 560 240", "up 560 240", "wait 1");
		Assert.Equal(0, Find("chapters").transform.position.x, 1);
	}

	[Fact]
	public void ChapterTileTapShowsLoadingAndLoadsTheChapter () {
		PlayerPrefs.SetInt("progress", 20);
		Load("stages");
		Assert.True(Open("chapter2"));
		Tap("chapter1");
		Assert.Equal("加载", Text("loading"));
		Do("wait 0.1");
		Assert.Equal("chapter1", Engine.level);
	}

	[Fact]
	public void ChaptersUnlockAtTheirProgressAndLockedOrDraggedTilesDoNotOpen () {
		PlayerPrefs.SetInt("progress", 19);
		Load("stages");
		Assert.True(Open("chapter1"));
		Assert.False(Open("chapter2"));
		// A short drag is not a tap. After the long drag, chapter2 is tapped while still locked at
		// 19; the chapter tile test shows it open at 20.
		Do("down 400 240", "move 340 240", "up 340 240", "wait 1");
		Assert.Equal("stages", Engine.level);
		Do("down 400 240", "move 120 240", "up 120 240", "wait 1");
		Tap("chapter2");
		Do("wait 0.1");
		Assert.Equal("stages", Engine.level);
		PlayerPrefs.SetInt("progress", 40);
		Load("stages");
		Assert.True(Open("chapter3"));
		Assert.False(Open("chapter4"));
	}

	[Fact]
	public void ChapterStarCountAddsTheFlagsOfItsTenStages () {
		// stage1 and stage10 belong to the chapter starting at 1, and stage11 to the next one.
		// Each total is ten stages times three flags, 30.
		PlayerPrefs.SetInt("stage1Per", 1);
		PlayerPrefs.SetInt("stage10Time", 1);
		PlayerPrefs.SetInt("stage11Count", 1);
		Load("stages");
		Assert.Equal("2/30", ((TextMesh)Script<chapterStar>(s => s.from == 1).GetComponent(typeof(TextMesh))).text);
		Assert.Equal("1/30", ((TextMesh)Script<chapterStar>(s => s.from == 11).GetComponent(typeof(TextMesh))).text);
	}

	[Fact]
	public void ProgressShowsTheShareOfAllStars () {
		for (int i = 1; i <= 9; i++)
			PlayerPrefs.SetInt("stage" + (i * 6) + "Per", 1);
		Load("stages");
		Assert.Equal("游戏进度5%", Text("progress"));
	}

	[Fact]
	public void NextChapterTextCountsTheStarsStillNeeded () {
		PlayerPrefs.SetInt("progress", 45);
		Load("stages");
		// Chapters open every 20 stars (chapter2 at 20, chapter3 at 40), so at 45 the next one
		// needs 15 more.
		Assert.Equal("收集15颗\n可以开启下一章节", Text("nextChapter"));
	}

	[Fact]
	public void NextChapterTextSaysComingSoonPast120 () {
		PlayerPrefs.SetInt("progress", 121);
		Load("stages");
		Assert.Equal("更多关卡，敬请期待", Text("nextChapter"));
		Assert.Null(Find("selectMenuStar"));
	}

	[Fact]
	public void BackLabelLoadsTheMenu () {
		Load("stages");
		Tap("back");
		Assert.Equal("menu", Engine.level);
	}

	[Fact]
	public void BackLabelLoadsTheChapterList () {
		Load("chapter2");
		Tap("back");
		Assert.Equal("stages", Engine.level);
	}

	[Fact]
	public void StageTileTapSlidesTheOthersStepsTheLoadingTextAndLoadsTheStage () {
		Load("chapter1");
		// The loading text gains a dot at each checkpoint, and the neighbouring tile slides right
		// past x 90. The stage loads about 1.9 seconds after the tap.
		Tap("stage1");
		Do("wait 0.1");
		Assert.Equal("加载", Text("loading"));
		Do("wait 0.2");
		Assert.Equal("加载.", Text("loading"));
		Do("wait 0.5");
		Assert.Equal("加载. .", Text("loading"));
		Assert.True(Find("stage2").transform.position.x > 90);
		Do("wait 0.9");
		Assert.Equal("加载. . .", Text("loading"));
		Do("wait 0.2");
		Assert.Equal("stage1", Engine.level);
	}

	[Fact]
	public void StagesUnlockAtTheirProgressAndADragDoesNotOpenOne () {
		PlayerPrefs.SetInt("progress", 5);
		Load("chapter1");
		Assert.True(Open("stage3"));
		Assert.False(Open("stage4"));
		PlayerPrefs.SetInt("progress", 6);
		Load("chapter1");
		Assert.True(Open("stage4"));
		Assert.False(Open("stage5"));
		Do("down 400 240", "move 360 240", "up 360 240", "wait 3");
		Assert.Equal("chapter1", Engine.level);
	}

	[Fact]
	public void StarBadgeShowsEachMixOfFlags () {
		string[] keys = { "", "Per", "Per Time", "Per Time Count", "Per Count", "Time" };
		// The split drops empty entries, so stage1 gets no flag and stage6 only Time.
		foreach (int i in new[] { 1, 2, 3, 4, 5, 6 })
			foreach (string k in keys[i - 1].Split(' ', System.StringSplitOptions.RemoveEmptyEntries))
				PlayerPrefs.SetInt("stage" + i + k, 1);
		Load("chapter1");
		string[] badges = { "starsNone", "starsArea", "starsAreaTime", "starsAll", "starsAreaCount", "badge" };
		for (int i = 1; i <= 6; i++)
			Assert.Equal(badges[i - 1], Script<starsMateralClient>(s => s.stage == i).renderer.material.name);
	}

	[Fact]
	public void NextStageTextCountsTheStarsStillNeeded () {
		PlayerPrefs.SetInt("progress", 5);
		Load("chapter1");
		Assert.Equal("收集1颗\n可以开启下一任务", Text("nextStage"));
	}

	[Theory]
	[InlineData(0, "收集4颗\n可以开启下一任务")]
	[InlineData(1, "收集3颗\n可以开启下一任务")]
	[InlineData(2, "收集2颗\n可以开启下一任务")]
	[InlineData(3, "收集1颗\n可以开启下一任务")]
	[InlineData(8, "收集2颗\n可以开启下一任务")]
	[InlineData(121, "更多关卡，敬请期待")]
	public void NextStageTextAtEachProgress (int progress, string text) {
		// The count still needed falls by one per star up to progress 3, and at 8 two more are
		// needed. Past 120 the text changes and the star icon is gone.
		PlayerPrefs.SetInt("progress", progress);
		Load("chapter1");
		Assert.Equal(text, Text("nextStage"));
		Assert.Equal(progress <= 120, Find("selectMenuStar") != null);
	}

	[Fact]
	public void TutorialArrowShowsOnlyBeforeTheTutorial () {
		Load("chapter1");
		Assert.NotNull(Find("tutorialArrowTip"));
	}

	[Fact]
	public void TutorialArrowStaysHiddenOnceDoneOrWithProgress () {
		// Either progress above zero or the tutorialComplite flag is enough to hide the arrow.
		PlayerPrefs.SetInt("progress", 3);
		Load("chapter1");
		Assert.Null(Find("tutorialArrowTip"));
		PlayerPrefs.SetInt("progress", 0);
		PlayerPrefs.SetInt("tutorialComplite", 1);
		Load("chapter1");
		Assert.Null(Find("tutorialArrowTip"));
	}
}
