/*
 * Tests section scripts alone: each is put on a new object, passed to Engine.Fill, stepped a frame
 * to place its parts, then struck with Hit, a collision from an object named swat or car. In the
 * laser test a car hit starts nothing.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class SectionTests : Game
{
	/// <summary>
	/// Creates the script on a new object named piano and hands it to Engine.Fill before any frame
	/// runs.
	/// </summary>
	static T Section<T>() where T : Component
	{
		var script = new GameObject("piano").AddComponent<T>();
		Engine.Fill(script);
		return script;
	}

	[Fact]
	public void LaserGapVariesAndFiresStartOnlyWhenSwatHits()
	{
		var laser = Section<GestPianoLaser>();
		var trees = Section<GestioneFuoco>();
		// With the right laser at x 10, the first frame leaves the left within 0 to 3 and the
		// right within 7 to 10.
		laser.laserDX.position = new Vector3(10, 0, 0);
		Scenes.Frames(1);
		Assert.InRange(laser.laserSX.position.x, 0, 3);
		Assert.InRange(laser.laserDX.position.x, 7, 10);
		Hit(laser, "car");
		Hit(trees, "car");
		Assert.False(laser.fuocoTorr1.isPlaying || laser.fuocoTorr2.isPlaying || trees.fuocoAlberi1.isPlaying || trees.fuocoAlberi2.isPlaying);
		Hit(laser, "swat");
		Hit(trees, "swat");
		Assert.True(laser.fuocoTorr1.isPlaying && laser.fuocoTorr2.isPlaying && trees.fuocoAlberi1.isPlaying && trees.fuocoAlberi2.isPlaying);
	}

	[Fact]
	public void TrunkSlidesAndSpinsOnceHit()
	{
		var nature = Section<GestPianoNatura4>();
		Scenes.Frames(5);
		Assert.Equal(Vector3.zero, nature.troncoAlbero.position);
		Hit(nature, "swat");
		Scenes.Frames(30);
		// 30 frames after the hit the trunk has slid to z -6 and its inner part faces 250 degrees
		// of yaw.
		Assert.Equal(-6, nature.troncoAlbero.position.z, 3);
		var spun = Quaternion.Euler(0, 250, 0) * Vector3.forward;
		Assert.Equal(spun.x, nature.troncoAlberoInterno.forward.x, 3);
		Assert.Equal(spun.z, nature.troncoAlberoInterno.forward.z, 3);
	}

	[Theory]
	[InlineData(typeof(GestPianoNeve), "autoNeve", 1.3f)]
	[InlineData(typeof(GestPianoPolizia), "autoPolizia", 4.73f)]
	public void CarIsPlacedThenDrivesOffOnceHit(Type type, string field, float shift)
	{
		var section = new GameObject("piano").AddComponent(type);
		Engine.Fill(section);
		var car = GameObject.Find(field).transform;
		car.position = new Vector3(10, 0, 0);
		Scenes.Frames(1);
		// Placement moves the car left from x 10 by at most the shift; 60 frames after the hit it
		// is at z 35.
		Assert.InRange(car.position.x, 10 - shift, 10);
		Hit(section, "swat");
		Scenes.Frames(60);
		Assert.Equal(35, car.position.z, 2);
	}

	[Fact]
	public void MissileSectionFiresAndItsHelicopterClimbsWhenSwatHits()
	{
		// The alarm AudioSource shares the script's object and must be playing after the hit.
		var alarm = new GameObject("PianoMissile").AddComponent<AudioSource>();
		var missile = alarm.gameObject.AddComponent<PianoMissileScript>();
		Engine.Fill(missile);
		Scenes.Frames(1);
		Assert.False(missile.rocketPrefab.active);
		Assert.InRange(missile.barrelEnd.position.x, 0, 2.8f);
		Assert.InRange(missile.barrelEnd2.position.x, -4, 0);
		Assert.InRange(missile.elicottero.transform.position.x, -4, 4);
		var rotor = missile.elica.transform.forward;
		Hit(missile, "swat");
		Scenes.Frames(60);
		Assert.NotEqual(rotor, missile.elica.transform.forward);
		Assert.True(alarm.isPlaying);
		Assert.True(missile.rocketPrefab.active);
		Assert.Equal(new Vector3(50, 0, 0), missile.rocketPrefab.velocity);
		Assert.InRange(missile.elicottero.transform.position.y, 2.8f, 2.9f);
		Assert.Equal(0.9f, missile.suonoElica.volume, 3);
	}

	[Fact]
	public void SecondRocketIsHiddenOnDrawsOf3AndUpAndFiredOnlyOn4()
	{
		// A fixed seed repeats the 25 draws; at least one section must only hide the second rocket
		// and one must fire it.
		UnityEngine.Random.InitState(3);
		int hiddenOnly = 0, fired = 0;
		for (int i = 0; i < 25; i++)
		{
			var missile = Section<PianoMissileScript>();
			missile.gameObject.AddComponent<AudioSource>();
			Scenes.Frames(1);
			bool hidden = !missile.rocketPrefab2.active;
			Hit(missile, "swat");
			bool pushed = missile.rocketPrefab2.velocity.x > 0;
			// The rocket counts as fired exactly when it started hidden and is active after the
			// hit.
			Assert.Equal(hidden && missile.rocketPrefab2.active, pushed);
			hiddenOnly += hidden && !pushed ? 1 : 0;
			fired += pushed ? 1 : 0;
		}
		Assert.True(hiddenOnly > 0 && fired > 0);
	}

	[Fact]
	public void HelicopterStartsAsideAndRisesSlowly()
	{
		var helicopter = Section<gestElicottero>();
		Scenes.Frames(1);
		Assert.InRange(helicopter.transform.position.x, -4, 4);
		var rotor = helicopter.elica.transform.forward;
		Scenes.Frames(60);
		Assert.InRange(helicopter.transform.position.y, 0.29f, 0.31f);
		Assert.NotEqual(rotor, helicopter.elica.transform.forward);
	}

	[Fact]
	public void SnowmanRisesThenThrowsFiveBallsAtSwat()
	{
		var snowman = new GameObject("pupazzo").AddComponent<PupazzoNeve>();
		var ball = new GameObject("PallaDiNeve").AddComponent<Rigidbody>();
		ball.gameObject.AddComponent<distruggiPalla>();
		snowman.pallaDiNeve = Engine.Prefab(ball);
		Engine.Fill(snowman);
		// 180 frames raise the snowman to about 2.35 without throwing; after swat hits from z -20,
		// 420 frames bring five balls, the first at (0, 5, 10), with the snowman facing -z.
		Scenes.Frames(180);
		Assert.InRange(snowman.pupazzoDiNeve.position.y, 2.344367f, 2.362f);
		Assert.DoesNotContain(Engine.Objects, o => o.name == "PallaDiNeve(Clone)");
		var swat = new GameObject("swat");
		swat.transform.position = new Vector3(0, 0, -20);
		snowman.gameObject.SendMessage("OnCollisionEnter", new Collision(swat));
		Scenes.Frames(420);
		var balls = Engine.Objects.Where(o => o.name == "PallaDiNeve(Clone)").ToList();
		Assert.Equal(5, balls.Count);
		Assert.Equal(new Vector3(0, 5, 10), balls[0].GetComponent<Rigidbody>().velocity);
		Assert.True(snowman.pupazzoDiNeve.forward.z < -0.99f);
	}

	[Fact]
	public void ProjectilesGoOnTime()
	{
		var ball = new GameObject("palla").AddComponent<distruggiPalla>();
		var bullet = new GameObject("bullet").AddComponent<Bullet>();
		var shot = new GameObject("proiettile").AddComponent<GestProiettile>();
		var notice = new GameObject("scritta").AddComponent<gestScritta3D>();
		Component[] all = { ball, bullet, shot, notice };
		Scenes.Frames(1);
		Hit(ball, "swat");
		// Each pair is frames to step and how many of ball, bullet, shot and notice remain, which
		// go in that order: ball between 53 and 65 frames after the hit, bullet between 113 and
		// 125, shot by 155, notice by 425.
		foreach (var step in new[] { Tuple.Create(53, 4), Tuple.Create(12, 3), Tuple.Create(48, 3), Tuple.Create(12, 2), Tuple.Create(30, 1), Tuple.Create(270, 0) })
		{
			Scenes.Frames(step.Item1);
			Assert.Equal(all.Select((c, i) => i >= 4 - step.Item2), all.Select(c => (bool)c.gameObject));
		}
		// 0.8 * 120 / 60 = 1.6, 0.8 units per second over 120 frames.
		Assert.Equal(0.8f * 120 / 60, bullet.transform.position.z, 1);
	}
}
