/*
 * Tests single pieces of Level01 by moving objects into trigger boxes and running frames of 0.02
 * s. The pieces are the checkpoint, death zone, scanner, elevator, block and portals, and the
 * sign's colour and tiling.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class PartsTests : Play {
	
	[Fact]
	public void CheckpointBecomesTheCurrentSpawnAndEnteringItAgainChangesNothing () {
		Load("Level01");
		Move("Player", 20, 1, 10);
		Frames(1);
		Assert.True(Get<ParticleSystem>("Checkpoint").isPlaying);
		Assert.False(Get<ParticleSystem>("Spawn").isPlaying);
		Assert.Same(Get<SpawnPoint>("Checkpoint"), Get<Manager>("Manager")._currentSpawn);
		Move("Player", 0, 1, 0);
		Frames(1);
		TextWriter standardOutput = Console.Out;
		StringWriter output = new StringWriter();
		// The stub Debug.Log writes to the console, so empty output means the second entry logged
		// nothing.
		Console.SetOut(output);
		Move("Player", 20, 1, 10);
		Frames(1);
		Console.SetOut(standardOutput);
		Assert.Equal("", output.ToString());
	}
	
	[Fact]
	public void DeathZoneRestartsAtTheCurrentSpawn () {
		Load("Level01");
		Move("Player", 20, 1, 10);
		Frames(1);
		Move("Player", -20, 1, 10);
		Frames(1);
		Assert.Equal("(20.00, 1.00, 10.00)", At("Player"));
		Move("Player", 0, 1, 0);
		// The block entering the death zone is expected to send the player back to the checkpoint.
		Move("Block", -20, 1, 10);
		Frames(1);
		Assert.Equal("(20.00, 1.00, 10.00)", At("Player"));
	}
	
	[Fact]
	public void ScannerBurnsAPlayerInRangeAndWaits () {
		Load("Level01");
		Move("Player", 28, 1, 30);
		Frames(3);
		Assert.True(Get<ParticleSystem>("Burn").isPlaying);
		string stopped = At("Scanner");
		Frames(10);
		Assert.Equal(stopped, At("Scanner"));
		Move("Player", 0, 1, 0);
		Frames(1);
		Assert.False(Get<ParticleSystem>("Burn").isPlaying);
		Frames(5);
		Assert.NotEqual(stopped, At("Scanner"));
	}
	
	[Fact]
	public void ScannerPatrolsInOrderAndWrapsOrChases () {
		// Patrol runs 200 frames (4 s) and records a node once the scanner is within 0.35 of it.
		// It skips repeats and keeps the first four visits.
		Assert.Equal(new[] { "Node1", "Node2", "Node3", "Node1" }, Patrol(false));
		Assert.Equal(new[] { "Node1", "Node3", "Node2", "Node1" }, Patrol(true));
		Load("Level01");
		Get<Scanner>("Scanner")._chaser = true;
		Move("Player", 30, 1, 20);
		Frames(20);
		// At speed 5 for 20 frames of 0.02 s, the scanner moves 2 units from z 30 to 28.
		Assert.Equal("(30.00, 1.00, 28.00)", At("Scanner"));
	}
	
	private List<string> Patrol (bool inverse) {
		Application.LoadLevel("Level01");
		Frames(1);
		Scanner scanner = Get<Scanner>("Scanner");
		scanner._inverse = inverse;
		List<string> visits = new List<string>();
		for(int i = 0; i < 200; i++, Frames(1))
		{
			GameObject node = scanner._nodes.FirstOrDefault(n => (n.transform.position - scanner.transform.position).magnitude < 0.35f);
			if(node && (visits.Count == 0 || visits.Last() != node.name))
			{
				visits.Add(node.name);
			}
		}
		return visits.Take(4).ToList();
	}
	
	[Fact]
	public void WallBetweenScannerAndPlayerProtects () {
		Load("Level01");
		Move("Player", 30, 1, 33);
		Frames(5);
		Assert.False(Get<ParticleSystem>("Burn").isPlaying);
		Assert.Equal(200, Width("HpFg"));
	}
	
	[Fact]
	public void ElevatorRisesWaitsAndGoesBack () {
		Load("Level01");
		Transform elevator = GameObject.Find("Elevator").transform;
		Frames(40);
		// 40 frames is 0.8 s, under the 1 s pause; the rise of 4 units at speed 2 takes 2 s.
		Assert.Equal(0.5f, elevator.position.y);
		Frames(140);
		float top = elevator.position.y;
		Assert.True(top >= 4.5f);
		Frames(20);
		Assert.Equal(top, elevator.position.y);
		Frames(130);
		Assert.True(elevator.position.y <= 0.5f);
	}
	
	[Fact]
	public void BlockSwapsMaterialsAndOnlyBlocksGoThroughPortals () {
		Load("Level01");
		Assert.Equal("Crate", Get<Renderer>("Block").material.name);
		Assert.Equal("(0.00, -0.50, 0.00)", Get<Rigidbody>("Block").centerOfMass.ToString());
		GameObject.Find("Block").SendMessage("Select");
		Assert.Equal("CrateSelected", Get<Renderer>("Block").material.name);
		GameObject.Find("Block").SendMessage("Deselect");
		Assert.Equal("Crate", Get<Renderer>("Block").material.name);
		Get<Rigidbody>("Block").velocity = new Vector3(2, 0, 0);
		Move("Block", -10, 1, 30);
		Frames(1);
		// A block entering PortalA is expected at (-20, 4, 30) with its velocity zeroed.
		Assert.Equal("(-20.00, 4.00, 30.00)", At("Block"));
		Assert.Equal(Vector3.zero, Get<Rigidbody>("Block").velocity);
		Move("Player", -10, 1, 30);
		Frames(1);
		// The player is expected to stay in PortalA, since only blocks are sent through.
		Assert.Equal("(-10.00, 1.00, 30.00)", At("Player"));
	}
	
	[Fact]
	public void SignTakesItsColourAndTexturesTile () {
		Load("Level01");
		Assert.Equal(Get<GameTextColor>("Sign")._color, Get<Renderer>("Sign").material.color);
		Assert.Equal("(66.70, 0.67)", Get<Renderer>("Ground").material.mainTextureScale.ToString());
		Assert.Equal("(6.67, 6.67)", Get<Renderer>("Wall").material.mainTextureScale.ToString());
	}
}
