/*
 * Plays stages through presses at world points, arrow keys and tilt commands. It checks the task
 * panel, shape placement and growth, the shape queue, gravity and its arrow, pause, the timer, and
 * the win and fail menus with the stars they save. A longer press grows the shape more: holds of
 * 0.02 s drop small shapes that add almost no area, while holds of several seconds fill it. Stage
 * 2's targets are over 60% within 1:30, using at most four shapes.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class StageTests : Game {
	// Three shapes that fill the play area past 60%: a square in the middle, then one each side.
	static void Win () {
		Hold(0, -5, 4);
		Hold(-30, -5, 3);
		Hold(30, -5, 3);
	}

	static string Material (string name) { return Find(name).renderer.material.name; }

	[Fact]
	public void TaskPanelShowsTheTargetsAndContinueStartsPlay () {
		Load(2);
		Assert.Equal("章节 2", Text("chapterText"));
		Assert.Equal("填充超过\n60%的区域", Text("taskPercent"));
		Assert.Equal("在1:30前\n完成填充", Text("taskTime"));
		Assert.Equal("最多使用\n4个形状", Text("taskShapes"));
		Assert.Equal("/ 60%", Text("targetPercent"));
		Assert.False(bodyInstanser.input);
		Tap("continueButton");
		Assert.Null(Find("taskPanel"));
		Assert.NotNull(Find("pauseButton"));
		Assert.True(bodyInstanser.input);
		Assert.False(pauseMenu.pause);
	}

	[Fact]
	public void TapOnEmptySpaceDropsTheNextShapeAndOnAWallLeavesACross () {
		Play(2);
		// Left gravity turns the dropped shape to 270 degrees. A press at y 25 hits the wall, and
		// its cross is gone within 0.6 s without using up a shape.
		Do("key left", "wait 0.1");
		Hold(0, -5, 0.02f);
		Do("wait 0.1");
		Assert.StartsWith("shape", Material("squareBody(Clone)"));
		Assert.Equal(270, Find("squareBody(Clone)").transform.eulerAngles.z, 0);
		Assert.Equal("1", Text("shapesUsed"));
		Hold(0, 25, 0.02f);
		Assert.NotNull(Find("cross(Clone)"));
		Do("wait 0.6");
		Assert.Null(Find("cross(Clone)"));
		Assert.Equal("1", Text("shapesUsed"));
	}

	[Fact]
	public void APlaceThatOverlapsAShapeLeavesACrossAndGivesTheShapeBack () {
		Play(2);
		Hold(0, -5, 4);
		// The first square grows to about 40 wide, so its right edge sits near x 20 and the press
		// at 21 is refused. The cross appears, the count stays at 1 and the queued rectangle is
		// not placed.
		Hold(21, -5, 0.02f);
		Do("wait 0.1");
		Assert.NotNull(Find("cross(Clone)"));
		Assert.Equal("1", Text("shapesUsed"));
		Assert.Null(Find("rectangleBody(Clone)"));
	}

	[Fact]
	public void HoldingGrowsTheShapeLiveUntilContactAndReleaseCountsItsArea () {
		Play(2);
		Do("down 400 200", "wait 1");
		// While the press is held, GPrealTime grows and GPcomplite stays 0; on release they swap.
		// A square about 40 units wide after 4 s gives an area share of 0.5 to 0.54.
		Assert.True(bodyInstanser.GPrealTime > 4);
		Assert.Equal(0, bodyInstanser.GPcomplite);
		Assert.NotEqual("0.0", Text("percent"));
		Do("wait 3");
		Assert.InRange(Find("squareBody(Clone)").transform.localScale.x, 40, 41.5f);
		Do("up 400 200");
		Assert.Equal(0, bodyInstanser.GPrealTime);
		Assert.InRange(bodyInstanser.GPcomplite, 0.5f, 0.54f);
		Assert.StartsWith("5", Text("percent"));
	}

	[Fact]
	public void PercentShowsOneDecimalAndAddsPointZeroWhenWhole () {
		Play(2);
		Assert.Equal("0.0", Text("percent"));
		Hold(0, 10, 0.02f);
		Do("wait 0.1");
		Assert.Equal("0.1", Text("percent"));
		Do("wait 3");
		Transform shape = Find("squareBody(Clone)").transform;
		// The bottom edge is the centre's y minus half the height, so resting at -25 puts it on
		// the floor.
		Assert.InRange(shape.position.y - shape.localScale.y / 2, -25.1f, -24.9f);
	}

	[Fact]
	public void ShapeQueueMovesOnAfterEachDropAndItsIconsTurnWithGravity () {
		Play(2);
		Assert.Equal("iconFront", Material("squareIcon(Clone)"));
		Assert.Equal("circleIcon", Material("circleIcon(Clone)"));
		Hold(0, -5, 0.02f);
		Do("wait 0.1");
		Assert.Null(Find("squareIcon(Clone)"));
		Assert.Equal("iconFront", Material("rectangleIcon(Clone)"));
		Assert.NotNull(Find("triangleIcon(Clone)"));
		Do("key left", "wait 0.1");
		Assert.Equal(270, Find("rectangleIcon(Clone)").transform.eulerAngles.z, 0);
		Do("key up", "wait 0.1");
		Assert.Equal(180, Find("circleIcon(Clone)").transform.eulerAngles.z, 0);
	}

	[Fact]
	public void EachShapeNameGetsItsIcon () {
		Play(2);
		string[] names = { "square", "rectangle", "circle", "triangle", "pentagon", "hexagon" };
		for (int i = 0; i < 6; i++) {
			Assert.Equal("iconFront", Material(names[i] + "Icon(Clone)"));
			// Presses at x -25 to 25 in steps of 10 keep the six small shapes apart while the
			// queue cycles through each kind.
			Hold(i * 10 - 25, 10, 0.02f);
			Do("wait 0.5");
		}
	}

	[Fact]
	public void ArrowKeysMoveGravityAndTheArrowPointsAtTheMassCentre () {
		Play(2);
		Do("key left", "wait 0.1");
		// Left sets x to -50, and two rights take it to 50. y goes from 40.19 (the stub's starting
		// -9.81 plus 50) to 90.19 after two more up presses.
		Assert.Equal(-50, Physics.gravity.x);
		Assert.True((Find("arrow").transform.rotation * Vector3.forward).x < -0.99f);
		Do("key right", "key right", "key up", "wait 0.1");
		Assert.Equal(50, Physics.gravity.x);
		Assert.Equal(40.19f, Physics.gravity.y, 2);
		Assert.True((Find("arrow").transform.rotation * Vector3.forward).x > 0.99f);
		Do("key up", "key up", "wait 0.1");
		Assert.Equal(90.19f, Physics.gravity.y, 2);
	}

	[Fact]
	public void OnADeviceTheTiltSetsGravity () {
		Player.device = true;
		Play(2);
		Do("tilt 0.5 -1", "wait 0.1");
		// A tilt of 0.5, -1 gives gravity 65 times the tilt, 32.5 and -65, and the arrow follows
		// with slope -1 / 0.5 = -2.
		Assert.Equal(32.5f, Physics.gravity.x);
		Assert.Equal(-65, Physics.gravity.y);
		Vector3 d = Find("arrow").transform.rotation * Vector3.forward;
		Assert.Equal(-2, d.y / d.x, 2);
	}

	[Fact]
	public void AFreeShapeSpinsAndStopsOnContact () {
		Play(2);
		Hold(0, 10, 0.02f);
		Hold(-30, 10, 0.02f);
		Do("wait 1.5");
		Rigidbody r = Find("squareBody(Clone)").rigidbody;
		// Two free shapes spin opposite ways at the same rate. Contact 3 s later zeroes the spin,
		// as the stub physics step does on a blocked move.
		Assert.NotEqual(0, r.angularVelocity.z);
		// The next shape spins the other way, and its spin settles at the same speed.
		Assert.Equal(r.angularVelocity.z, -Find("rectangleBody(Clone)").rigidbody.angularVelocity.z, 3);
		Do("wait 3");
		Assert.Equal(0, r.angularVelocity.z);
	}

	[Fact]
	public void PauseFreezesShapesAndInputAndPlayResumes () {
		Play(2);
		Hold(0, 10, 0.02f);
		Do("wait 1");
		Tap("pauseButton");
		Assert.True(pauseMenu.pause);
		Assert.NotNull(Find("pauseMenu"));
		Transform shape = Find("squareBody(Clone)").transform;
		float y = shape.position.y, z = shape.eulerAngles.z;
		Do("wait 1");
		Assert.Equal(y, shape.position.y);
		Assert.Equal(z, shape.eulerAngles.z);
		// A press during the pause places nothing, and paused time does not move the shape.
		Hold(-30, 0, 0.02f);
		Assert.Equal("1", Text("shapesUsed"));
		Tap("playButton");
		Do("wait 0.1");
		Assert.Null(Find("pauseMenu"));
		Assert.True(bodyInstanser.input);
		Assert.True(shape.position.y < y);
	}

	[Fact]
	public void PauseMenuRestartReloadsTheStageAndExitLoadsTheMenu () {
		Play(2);
		Tap("pauseButton");
		Tap("restartButton");
		Do("wait 0.1");
		Assert.Equal(2, Engine.printed.Count(l => l == "load stage2"));
		Tap("continueButton");
		Tap("pauseButton");
		Tap("exitButton");
		Assert.Equal("menu", Engine.level);
	}

	[Fact]
	public void TimerCountsPlayTimeWithoutPausedTime () {
		Play(2);
		Do("wait 12");
		Assert.Equal("0:12", Text("timer"));
		Tap("pauseButton");
		Do("wait 5");
		Tap("playButton");
		Do("wait 0.5");
		Assert.Equal("0:12", Text("timer"));
	}

	[Fact]
	public void TimerPadsSecondsBelowTen () {
		Play(2);
		Do("wait 9");
		Assert.Equal("0:09", Text("timer"));
		// After 9 + 56 = 65 s the timer shows 1:05.
		Do("wait 56");
		Assert.Equal("1:05", Text("timer"));
	}

	[Fact]
	public void ReachingTheTargetWinsAndSavesTheStarsEarned () {
		Play(2);
		Win();
		Assert.True(stageBraker.winMenu);
		Assert.NotNull(Find("complete"));
		Do("wait 3");
		Assert.NotNull(Find("winMenu"));
		Assert.Equal(new[] { "starOn", "starOn", "starOn" }, new[] { Material("star1"), Material("star2"), Material("star3") });
		Assert.Equal(3, PlayerPrefs.GetInt("progress"));
		Assert.Equal(1, PlayerPrefs.GetInt("stage2Per") & PlayerPrefs.GetInt("stage2Time") & PlayerPrefs.GetInt("stage2Count"));
	}

	[Fact]
	public void WinMenuLocksTheNextStageUntilProgressAllowsItReplaysAndExits () {
		Play(2);
		Win();
		Do("wait 3");
		// After stage 2 progress is 3, and the next stage stays locked. Winning stage 3 brings it
		// to 6, which opens stage 4, as in the stage list tests.
		Tap("nextStageButton");
		Assert.Equal("锁定", Text("nextStageButton"));
		Assert.Equal("stage2", Engine.level);
		Tap("replayButton");
		Assert.Equal(2, Engine.printed.Count(l => l == "load stage2"));
		Play(3);
		Win();
		Do("wait 3");
		Tap("nextStageButton");
		Assert.Equal("stage4", Engine.level);
		Play(4);
		Win();
		Do("wait 3");
		Tap("exitButton");
		Assert.Equal("menu", Engine.level);
	}

	[Fact]
	public void EachStarHasItsConditionAndAddsProgressOnlyTheFirstTime () {
		Play(2);
		// One large square, then four small drops squeezed at x 23 to 36.5, push the count past
		// four shapes, so the third star is missed. After replay, waiting 91 s passes the 1:30
		// limit, so the time star is lost and the count star earned. Progress goes to 2, then to
		// 3, since only the newly earned star adds, and stage2Time stays saved from the first run.
		Hold(0, -5, 4);
		foreach (float x in new[] { 23f, 27.5f, 32, 36.5f })
			Hold(x, 10, 0.02f);
		Assert.False(stageBraker.winMenu);
		Hold(-30, 5, 3);
		Assert.False(stageBraker.failedMenu);
		Do("wait 3");
		Assert.NotNull(Find("winMenu"));
		Assert.Null(Find("failedMenu"));
		Assert.Equal(new[] { "starOn", "starOn", "starOff" }, new[] { Material("star1"), Material("star2"), Material("star3") });
		Assert.Equal(2, PlayerPrefs.GetInt("progress"));
		Tap("replayButton");
		Do("wait 0.1");
		Tap("continueButton");
		Do("wait 91");
		Win();
		Do("wait 3");
		Assert.Equal(new[] { "starOn", "starOff", "starOn" }, new[] { Material("star1"), Material("star2"), Material("star3") });
		Assert.Equal(3, PlayerPrefs.GetInt("progress"));
		Assert.Equal(1, PlayerPrefs.GetInt("stage2Time"));
	}

	[Fact]
	public void RunningOutOfShapesBelowTheTargetFailsWithRetryAndExit () {
		Play(2);
		// Six small drops use up the queue below 60%, which fails the stage; the failed menu
		// follows within 2 s.
		for (int i = 0; i < 6; i++)
			Hold(i * 10 - 25, 10, 0.02f);
		Assert.True(stageBraker.failedMenu);
		Assert.NotNull(Find("failed"));
		Do("wait 2");
		Assert.NotNull(Find("failedMenu"));
		Tap("retryButton");
		Do("wait 0.1");
		Assert.Equal(2, Engine.printed.Count(l => l == "load stage2"));
		Tap("continueButton");
		for (int i = 0; i < 6; i++)
			Hold(i * 10 - 25, 10, 0.02f);
		Do("wait 2");
		Tap("exitButton");
		Assert.Equal("menu", Engine.level);
	}

	[Fact]
	public void BackgroundDrifts () {
		Play(2);
		Vector2 start = Find("background").renderer.material.mainTextureOffset;
		Do("wait 1");
		Assert.NotEqual(start.x, Find("background").renderer.material.mainTextureOffset.x);
	}

	[Fact]
	public void TutorialStepsThroughItsTipsAfterTheFirstShapeThenLoadsChapterOne () {
		// Stage 1 is the tutorial: it has no task panel, input is off after the first shape, and a
		// new tip comes about every 8 s until chapter1 loads.
		Load(1);
		Assert.Null(Find("taskPanel"));
		Hold(0, -5, 0.02f);
		Assert.Equal("手指轻触屏幕直到形状的面积不再增加时松开", Text("tutorialText"));
		Assert.False(bodyInstanser.input);
		Do("wait 8.5");
		Assert.NotNull(Find("tip2"));
		Assert.Equal("旋转屏幕可以改变重力", Text("tutorialText"));
		Do("wait 8");
		Assert.NotNull(Find("tip3"));
		Assert.Equal("游戏目标是完成对特定比例屏幕面积的填充", Text("tutorialText"));
		Do("wait 8");
		Assert.Equal("祝您玩的开心！", Text("tutorialText"));
		Assert.Equal(1, PlayerPrefs.GetInt("tutorialComplite"));
		Assert.True(bodyInstanser.input);
		Do("wait 8");
		Assert.Equal("chapter1", Engine.level);
	}
}
