/*
 * Drives the shared engine through whole levels to check the sun and how it affects the player.
 * Each test loads a level, holds keys or moves objects, steps fixed frames, then reads transforms
 * and the drawn widths of bars such as SpeedFg and HpFg. The sun tests cover waiting for input,
 * speed limits, turning at each end and aiming; the player tests cover burning, shade, restarting
 * and blocked damage.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class SunTests : Play {
	
	[Fact]
	public void FirstLevelSunWaitsForTheControlsThatSetItsSpeed () {
		Load("Level01");
		string start = At("Sun");
		Frames(20);
		// Twenty frames with no input leave the sun where the level placed it.
		Assert.Equal(start, At("Sun"));
		Assert.Equal(300f / 6.5f, Width("SpeedFg"), 3);
		Input.SetAxis("Mouse ScrollWheel", 0.1f);
		Frames(5);
		Assert.Equal(140f / 1.3f, Width("SpeedFg"), 3);
		Assert.NotEqual(start, At("Sun"));
		Vector3 toPlayer = Vector3.Normalize(GameObject.Find("Player").transform.position - GameObject.Find("Sun").transform.position);
		// The sun faces the player: its forward axis matches the normalized direction from sun to
		// player, compared as formatted strings.
		Assert.Equal(toPlayer.ToString(), GameObject.Find("Sun").transform.forward.ToString());
	}
	
	[Fact]
	public void SunSpeedStaysWithinItsLimits () {
		Load("Level01");
		Input.Hold("E");
		Frames(100);
		Assert.Equal(200, Width("SpeedFg"));
		Input.Release("E");
		Input.Hold("Q");
		Frames(100);
		Assert.Equal(0, Width("SpeedFg"));
	}
	
	[Fact]
	public void MovingSunTurnsAndWaitsAtEachEnd () {
		Load("Level01");
		Input.Hold("E");
		List<float> xs = new List<float>();
		for(int i = 0; i < 300; i++)
		{
			Frames(1);
			xs.Add(GameObject.Find("Sun").transform.position.x);
		}
		// IndexOf gives the first frame at the minimum x, where the wait at that end begins.
		int turn = xs.IndexOf(xs.Min());
		Assert.True(xs.Min() < -20 && xs.Last() > xs.Min() + 1);
		Assert.True(xs.Count(x => x == xs.Min()) >= 5);
		// From that frame on, x never decreases, so the sun only moves back after waiting.
		Assert.True(xs.Skip(turn).SequenceEqual(xs.Skip(turn).OrderBy(x => x)));
	}
	
	[Fact]
	public void StillSunStaysWithinItsArc () {
		Load("Final");
		Input.Hold("Q");
		Frames(50);
		float first = GameObject.Find("Sun").transform.position.x;
		Frames(50);
		// With Q still held at the end of the arc, x stays put for 50 more frames.
		Assert.Equal(first, GameObject.Find("Sun").transform.position.x);
		Input.Release("Q");
		Input.Hold("E");
		Frames(100);
		Assert.True(first > 20);
		Assert.Equal(-first, GameObject.Find("Sun").transform.position.x, 3);
	}
	
	[Fact]
	public void SunlightBurnsAndShadeProtects () {
		Load("Level01");
		Move("Player", 10, 1, 10);
		Frames(5);
		Assert.True(Get<ParticleSystem>("Burn").isPlaying);
		Assert.True(Get<AudioSource>("Burn").isPlaying);
		Assert.Equal(176, Width("HpFg"));
		Assert.Equal("(10.00, 1.95, 10.00)", At("BlobShadow"));
		Move("Player", 0, 1, 0);
		Frames(2);
		Assert.False(Get<ParticleSystem>("Burn").isPlaying);
		float width = Width("HpFg");
		Frames(10);
		Assert.Equal(width, Width("HpFg"));
	}
	
	[Fact]
	public void NoHealthRestartsAtTheCurrentSpawnWithFullHealth () {
		Load("Level01");
		Move("Player", 20, 1, 10);
		// One frame at (20, 1, 10) comes before the burn, and the restart later puts the player
		// back at exactly that point.
		Frames(1);
		Move("Player", 10, 1, 10);
		Frames(33);
		Assert.Equal(8, Width("HpFg"));
		Frames(2);
		Assert.Equal("(20.00, 1.00, 10.00)", At("Player"));
		Assert.Equal(200, Width("HpFg"));
	}
	
	[Fact]
	public void JumpingOrImmunityBlocksDamage () {
		Load("Level01");
		Player player = Get<Player>("Player");
		Input.Hold("Jump");
		player.Damage(30);
		Input.Release("Jump");
		player._immune = true;
		player.Damage(30);
		player._immune = false;
		// Width reads the last frame's drawing, so a frame must pass before the bar shows the
		// result of both Damage calls.
		Frames(1);
		Assert.Equal(200, Width("HpFg"));
	}
}
