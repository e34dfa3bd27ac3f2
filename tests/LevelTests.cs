/*
 * Plays whole levels through the stub frame loop with helpers inherited from Play. Checks cover
 * menu colours, loading, the timer, winning and star grading, the final screen, and what survives
 * a load.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : Play {
	
	[Fact]
	public void MenuColoursPlayAndSelectLoadsTheFirstLevel () {
		Application.LoadLevel("Menu");
		// The load happens at the end of this frame, so the menu's scripts first wake in the next
		// one.
		Frames(1);
		Get<Stars>("Stars")._collected = 5;
		Frames(1);
		Assert.True(Screen.showCursor);
		// The count of 5 set before Stars woke is expected to be back at 0.
		Assert.Equal(0, Get<Stars>("Stars")._collected);
		Assert.Equal("RGBA(1.00, 0.60, 0.00, 1.00)", Get<GUIText>("Title").material.color.ToString());
		Input.mouseOver = "Play";
		Frames(1);
		Assert.Equal(Get<PlayButton>("Play")._overColor, Get<GUIText>("Play").material.color);
		Input.mouseOver = null;
		Frames(1);
		Assert.Equal(Get<PlayButton>("Play")._color, Get<GUIText>("Play").material.color);
		Input.Hold("Select");
		Input.mouseOver = "Play";
		// Two frames: in the first, the click happens and the load completes at its end; in the
		// second, the new level starts.
		Frames(2);
		Assert.Equal("Level01", Application.loadedLevelName);
		Assert.Equal("(0.00, 1.00, 10.00)", At("Player"));
		Assert.Equal(200, Width("HpFg"));
	}
	
	[Fact]
	public void LevelStartsAndRestartsAtTheDefaultSpawn () {
		Load("Level01");
		Assert.False(Screen.showCursor);
		Assert.Equal("(0.00, 1.00, 10.00)", At("Player"));
		Assert.Equal(200, Width("HpFg"));
		Assert.True(Get<ThirdPersonController>("Player").isControllable);
		Assert.True(Get<AudioSource>("Manager").isPlaying);
		// F2 keeps the minus sign of a tiny negative value, so x prints as -0.00.
		Assert.Equal("(-0.00, 24.02, -20.00)", At("Sun"));
		
		Get<Player>("Player").StopControl();
		Get<Player>("Player").Damage(30);
		Move("Player", 0, 1, 0);
		Input.Hold("E");
		Frames(50);
		Input.Release("E");
		GameObject.Find("Manager").SendMessage("Restart");
		Frames(1);
		Assert.Equal("(0.00, 1.00, 10.00)", At("Player"));
		Assert.Equal(200, Width("HpFg"));
		Assert.True(Get<ThirdPersonController>("Player").isControllable);
		Assert.True(Mathf.Abs(GameObject.Find("Sun").transform.position.x) < 1);
	}
	
	[Fact]
	public void TimerCountsAndShowsMinutesAndSeconds () {
		Load("Level01");
		Frames(100);
		// 100 frames of 0.02 s is 2 s, shown as 00.02.
		Assert.Equal(new Rect(25, 565, 100, 100), GUI.drawn.Single(d => d.text == "00.02").position);
		Get<Manager>("Manager")._levelTimer = 125.7f;
		Frames(1);
		// 125.7 s is 2 minutes and 5.7 seconds, shown as 02.05.
		Assert.Equal(1, Drawn("02.05", 1));
	}
	
	[Fact]
	public void WinningStopsTheTimerGradesAndOffersReplay () {
		Load("Level01");
		Move("Player", 40, 1, 10);
		Frames(1);
		Assert.True(Get<AudioSource>("Goal").isPlaying);
		Assert.Equal("(40.00, 1.00, 10.00)", At("WinFx(Clone)"));
		Assert.True(Screen.showCursor);
		Assert.Equal(0, Width("HpFg"));
		float time = Get<Manager>("Manager")._levelTimer;
		Frames(50);
		Assert.Equal(time, Get<Manager>("Manager")._levelTimer);
		Assert.Equal(3, Drawn("Star", 1));
		Assert.Equal(1, Drawn("NEXT LEVEL", 1));
		// The point (400, 320) reloads the same level, while (400, 295) in the star-total test
		// leads to Final.
		Input.click = new Vector2(400, 320);
		Frames(2);
		Assert.Equal("Level01", Application.loadedLevelName);
		Assert.Equal("(0.00, 1.00, 10.00)", At("Player"));
		Assert.Equal(200, Width("HpFg"));
	}
	
	[Fact]
	public void StarsGoByFlooredTimes () {
		Load("Level01");
		Get<LevelAttributes>("LevelAttributes")._timerThreeStar = 30.9f;
		Get<Manager>("Manager")._levelTimer = 30.99f;
		Move("Player", 40, 1, 10);
		Frames(1);
		Assert.Equal(3, Drawn("Star", 1));
		Load("Level01");
		Get<Manager>("Manager")._levelTimer = 61;
		Move("Player", 40, 1, 10);
		Frames(1);
		Assert.Equal(1, Drawn("Star", 1));
	}
	
	[Fact]
	public void StarTotalSurvivesLevelLoads () {
		Load("Menu");
		GameObject stars = GameObject.Find("Stars");
		Input.Hold("Select");
		Input.mouseOver = "Play";
		Frames(2);
		Input.mouseOver = null;
		Move("Player", 40, 1, 10);
		Frames(1);
		Input.click = new Vector2(400, 295);
		Frames(2);
		Assert.Equal("Final", Application.loadedLevelName);
		Assert.Same(stars, GameObject.Find("Stars"));
		Assert.Equal(3, stars.GetComponent<Stars>()._collected);
		Assert.True(GameObject.Find("Music").GetComponent<AudioSource>().isPlaying);
	}
	
	[Fact]
	public void FinalScreenShowsTheStarsAndEscapeGoesToTheMenu () {
		Load("Menu");
		Get<Stars>("Stars")._collected = 5;
		Load("Final");
		Frames(10);
		Assert.Equal(0, Get<Manager>("Manager")._levelTimer);
		Assert.DoesNotContain(GUI.drawn, d => d.text == "00.00" || d.text == "SpeedFg");
		Assert.Equal(5, Drawn("Star", 1));
		// 5 full stars plus 31 faint ones make 36, which the next checks expect as two rows of 18.
		Assert.Equal(31, Drawn("Star", 0.15f));
		Assert.Equal(new[] { 18, 18 }, GUI.drawn.Where(d => d.text == "Star").GroupBy(d => d.position.y).Select(row => row.Count()));
		Assert.Equal(18, GUI.drawn.Where(d => d.text == "Star").Select(d => d.position.x).Distinct().Count());
		Input.Hold("Escape");
		Frames(1);
		Assert.Equal("Menu", Application.loadedLevelName);
	}
}
