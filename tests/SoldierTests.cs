/*
 * Runs the soldier theories once for controlloEsterno and once for ContrSold, setting input axes
 * and buttons directly and stepping frames; the other tests cover followSold, gestFucile and the
 * tilt-driven scripts. Soldier builds each soldier as its scene would before the first frame.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class SoldierTests : Game
{
	public static readonly TheoryData<Type> Controllers = new TheoryData<Type> { typeof(controlloEsterno), typeof(ContrSold) };

	/// <summary>A soldier as its scene holds it: the weapon M4MB, two cameras, a rocket prefab.</summary>
	static dynamic Soldier(Type type)
	{
		new GameObject("M4MB");
		dynamic soldier = new GameObject("soldato").AddComponent(type);
		Engine.Fill(soldier);
		// Registering the rocket as a prefab makes shots appear as rocketPrefab(Clone), which the
		// tests count.
		Engine.Prefab((Rigidbody)soldier.rocketPrefab);
		((Camera)soldier.MainCamera).gameObject.AddComponent<SmoothFollow>();
		return soldier;
	}

	[Theory]
	[MemberData(nameof(Controllers))]
	public void SoldierWalksShootsAndGoesFirstPersonWhenIdle(Type type)
	{
		var soldier = Soldier(type);
		Animator anim = soldier.GetComponent<Animator>();
		Transform body = soldier.transform;
		Input.SetAxis("Vertical", 0.5f);
		Input.SetAxis("GuardaDestSinist", -0.3f);
		Input.SetAxis("ShootPress", 1);
		Scenes.Frames(30);
		Assert.Equal(0.5f, anim.GetFloat("Speed"));
		Assert.Equal(-0.3f, anim.GetFloat("Direction"));
		// 30 frames of shooting spawn 4 or 5 rockets, each moving at (0, 0, 40).
		var rockets = Engine.Objects.Where(o => o.name == "rocketPrefab(Clone)").ToList();
		Assert.InRange(rockets.Count, 4, 5);
		Assert.Equal(new Vector3(0, 0, 40), rockets[0].GetComponent<Rigidbody>().velocity);
		Input.SetAxis("ShootPress", 0);
		Input.SetAxis("GuardaDestSinist", 0);
		// The idle DaFermo state turns off the animator and follow camera, shows the first-person
		// weapon and hides M4MB from GameObject.Find; 60 frames later the soldier has moved 5
		// forward under the first-person camera. Running restores the third-person setup.
		anim.Play("Base Layer.DaFermo");
		Scenes.Frames(2);
		Assert.False(anim.enabled);
		Assert.True(soldier.ArmaPrimaPersona.activeSelf);
		Assert.False(GameObject.Find("M4MB"));
		Assert.False(soldier.MainCamera.GetComponent<SmoothFollow>().enabled);
		Assert.True(soldier.MainCamera.enabled);
		float z = body.position.z;
		Scenes.Frames(60);
		Assert.Equal(z + 5, body.position.z, 2);
		Assert.False(soldier.MainCamera.enabled);
		Assert.True(soldier.PrimaPersCamera.enabled);
		anim.Play("Base Layer.Corri");
		Scenes.Frames(2);
		Assert.True(anim.enabled);
		Assert.True(soldier.MainCamera.enabled);
		Assert.True(GameObject.Find("M4MB"));
	}

	[Theory]
	[MemberData(nameof(Controllers))]
	public void JumpNeedsTerrainEachTimeAndLowGroundIsMatched(Type type)
	{
		var soldier = Soldier(type);
		Rigidbody body = soldier.GetComponent<Rigidbody>();
		Transform place = soldier.transform;
		place.position = new Vector3(0, 0.7f, 0);
		Scenes.Frames(1);
		// Without a Terrain collision the press does nothing; after one, two presses leave an
		// upward velocity of 7.
		Input.PressButton("ButtonA");
		Scenes.Frames(1);
		Assert.Equal(0, body.velocity.y);
		Assert.Equal(0.7f, place.position.y);
		soldier.gameObject.SendMessage("OnCollisionEnter", new Collision(new GameObject("Terrain")));
		Input.PressButton("ButtonA");
		Scenes.Frames(1);
		Input.PressButton("ButtonA");
		Scenes.Frames(1);
		Assert.Equal(7, body.velocity.y, 3);
		// Standing at 0.8 high, the soldier is brought down to 0 within a frame.
		place.position = new Vector3(0, 0.8f, 0);
		Scenes.Frames(1);
		Assert.Equal(0, place.position.y);
		// a frame with no physics step: the press waits for the next one
		Time.timeScale = 0;
		Input.PressButton("ButtonA");
		Scenes.Frames(1);
		Time.timeScale = 1;
		Scenes.Frames(1);
		Assert.True(soldier.GetComponent<Animator>().GetBool("Jump"));
	}

	[Theory]
	[MemberData(nameof(Controllers))]
	public void HeadPitchStaysWithinItsLimits(Type type)
	{
		var soldier = Soldier(type);
		Transform head = soldier.Testa;
		soldier.GetComponent<Animator>().Play("Base Layer.DaFermo");
		Scenes.Frames(1);
		Input.SetAxis("GuardaSuGiu", 1);
		Scenes.Frames(100);
		// Looking up stops at 40 degrees, so head.up.x = -sin 40°; looking down stops at 65 * 80 /
		// 60 - 40 ≈ 46.7 degrees.
		Assert.Equal(-Math.Sin(40 * Math.PI / 180), head.up.x, 3);
		Input.SetAxis("GuardaSuGiu", -1);
		Scenes.Frames(200);
		Assert.Equal(Math.Sin((65 * 80 / 60.0 - 40) * Math.PI / 180), head.up.x, 3);
	}

	[Fact]
	public void TouchFiresOneMissile()
	{
		Soldier(typeof(ContrSold));
		Scenes.Frames(1);
		EasyTouch.Touch();
		Scenes.Frames(30);
		// A touch fires exactly one rocket in 30 frames.
		Assert.Single(Engine.Objects, o => o.name == "rocketPrefab(Clone)");
	}

	[Fact]
	public void FollowerTurnsFullyToATargetBehindAndWalks()
	{
		var follower = new GameObject("soldato2").AddComponent<followSold>();
		var anim = follower.gameObject.AddComponent<Animator>();
		follower.TargetObj = new GameObject("target").transform;
		// A target at (-5, 0, -5) lies behind and left at sqrt(50) ≈ 7.07; after 60 frames Speed
		// is near 1 and Direction near -1.
		follower.TargetObj.position = new Vector3(-5, 0, -5);
		Scenes.Frames(60);
		Assert.InRange(anim.GetFloat("Speed"), 0.98f, 1);
		Assert.InRange(anim.GetFloat("Direction"), -1, -0.98f);
		Assert.Equal(Math.Sqrt(50), anim.GetFloat("Distanza"), 3);
	}

	[Theory]
	[InlineData(1.5f)]
	[InlineData(25f)]
	public void FollowerStopsOutside2To20Units(float distance)
	{
		var follower = new GameObject("soldato2").AddComponent<followSold>();
		var anim = follower.gameObject.AddComponent<Animator>();
		follower.TargetObj = new GameObject("target").transform;
		follower.TargetObj.position = new Vector3(0, 0, 10);
		Scenes.Frames(60);
		// After walking toward a target at 10, moving it to 1.5 or 25 lets Speed fall to about 0
		// within 60 frames.
		follower.TargetObj.position = new Vector3(0, 0, distance);
		Scenes.Frames(60);
		Assert.InRange(anim.GetFloat("Speed"), 0, 0.02f);
	}

	[Fact]
	public void RifleAimsAtTheBallAndRecoilsWhileFiring()
	{
		var rifle = new GameObject("fucile").AddComponent<gestFucile>();
		Engine.Fill(rifle);
		rifle.pallaDaMirino.position = new Vector3(10, 0, 0);
		Input.SetAxis("ShootPress", 1);
		// Three frames of firing aim the sight along x at the ball and tilt the rifle up 0.9
		// degrees; later frames stay under 0.06 and release levels it within a frame.
		Scenes.Frames(3);
		Assert.Equal(1, rifle.mirino.forward.x, 3);
		Assert.Equal(Math.Sin(0.9 * Math.PI / 180), rifle.transform.forward.y, 4);
		Scenes.Frames(27);
		Assert.InRange(rifle.transform.forward.y, 0, 0.06f);
		Input.SetAxis("ShootPress", 0);
		Scenes.Frames(1);
		Assert.Equal(0, rifle.transform.forward.y, 5);
	}

	[Fact]
	public void TiltDrivesGravityAndMovesObjects()
	{
		new GameObject("sfera").AddComponent<GestSfera>();
		var mover = new GameObject("mover").AddComponent<muoviAndr>();
		var depth = new GameObject("z");
		depth.transform.position = new Vector3(2, 3, 7);
		depth.AddComponent<posizioneZ>();
		Input.acceleration = new Vector3(0.3f, -0.4f, -0.8f);
		// After one second gravity equals the tilt, the mover is at -3 on x and -4 on z, and the
		// depth script has set z to 1.
		Scenes.Frames(60);
		Assert.Equal(Input.acceleration, Physics.gravity);
		Assert.Equal(-3, mover.transform.position.x, 2);
		Assert.Equal(-4, mover.transform.position.z, 2);
		Assert.Equal(new Vector3(2, 3, 1), depth.transform.position);
	}

	[Fact]
	public void StrongTiltMovesAtMostSpeedUnitsASecond()
	{
		var mover = new GameObject("mover").AddComponent<muoviAndr>();
		Input.acceleration = new Vector3(2, 2, 0);
		Scenes.Frames(60);
		// A tilt of (2, 2, 0) is capped, so the mover is exactly 10 units out after one second.
		Assert.Equal(10, mover.transform.position.magnitude, 2);
	}
}
