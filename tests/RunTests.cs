/*
 * Plays the run scene (level 1): Run loads it and presses Space, then tests meet named objects,
 * press buttons and step frames while checking swat's position, animator flags, collider shape,
 * coin and score texts and saved PlayerPrefs. Expected distances are written for 60 frames per
 * second.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RunTests : Game
{
	[Fact]
	public void SpaceStartsTheRunThatScoresPastTheRecord()
	{
		PlayerPrefs.SetInt("punti", 20);
		var swat = Run();
		float z = swat.transform.position.z;
		Scenes.Frames(10);
		// 6 units per second over 10 frames gives 6 * 10 / 60 = 1 unit.
		Assert.Equal(z + 6 * 10 / 60f, swat.transform.position.z, 2);
		var points = Find<GUIText>("puntiTxt");
		Assert.Equal("New record 84", points.text);
		Assert.Equal(Color.yellow, points.color);
	}

	[Fact]
	public void JumpButtonJumpsAndSlideButtonSlides()
	{
		var anim = Run().GetComponent<Animator>();
		Scenes.Press("Salta");
		Assert.True(anim.GetBool("SaltoNormale"));
		Assert.False(anim.GetBool("Scivola"));
		Assert.True(Find<AudioSource>("jump").isPlaying);
		Scenes.Press("Scivola");
		Assert.True(anim.GetBool("Scivola"));
		Assert.False(anim.GetBool("SaltoNormale"));
		Assert.True(Find<AudioSource>("slide").isPlaying);
	}

	[Fact]
	public void SidewaysMovesOnlyInTheRunAndStaysOnTheTrack()
	{
		Load(1);
		var swat = GameObject.Find("swat").transform;
		swat.position = new Vector3(6, 1, 0);
		Input.acceleration = new Vector3(-0.5f, 0, 0);
		Scenes.Frames(5);
		// Before Space the tilt does nothing; afterwards it moves swat sideways until x settles in
		// the bands taken as the track's edges, 1.15 to 1.2 and 11.5 to 11.56.
		Assert.Equal(6, swat.position.x);
		Scenes.Key(KeyCode.Space, 300);
		Assert.InRange(swat.position.x, 1.15f, 1.2f);
		Input.acceleration = new Vector3(0.5f, 0, 0);
		Scenes.Frames(600);
		Assert.InRange(swat.position.x, 11.5f, 11.56f);
		Input.acceleration = Vector3.zero;
		Scenes.Key(KeyCode.LeftArrow, 60);
		Assert.True(swat.position.x < 10);
	}

	[Theory]
	[InlineData("Base Layer.SlideDown", 0.5f, 0)]
	[InlineData("Base Layer.RunJump_ToLeft_2", 1.5f, 0)]
	[InlineData("Base Layer.Blend Tree", 1, 2)]
	public void CapsuleTakesTheShapeOfTheState(string state, float centerY, float height)
	{
		Load(1);
		var swat = GameObject.Find("swat");
		swat.GetComponent<Animator>().Play(state);
		Scenes.Frames(1);
		var capsule = swat.GetComponent<CapsuleCollider>();
		Assert.Equal(new Vector3(0, centerY, 0), capsule.center);
		Assert.Equal(height, capsule.height);
		// Gravity is on only for the full-height capsule of 2.
		Assert.Equal(height == 2, swat.GetComponent<Rigidbody>().useGravity);
	}

	[Fact]
	public void CoinCountsWithItsMultiplierAndGoes()
	{
		var swat = Run();
		Scenes.Meet("coin");
		Scenes.Frames(1);
		Assert.Equal("Coins: 1", Find<GUIText>("CoinsTXT").text);
		Assert.Null(GameObject.Find("coin"));
		Assert.True(Find<AudioSource>("soundCoin").isPlaying);
		Assert.True(swat.GetComponent<ParticleSystem>().isPlaying);
		// After 1500 frames a coin adds 2, taking the count from 1 to 3, and one notice clone
		// appears 50 units ahead of swat.
		Scenes.Frames(1500);
		Scenes.Meet("coin");
		Assert.Equal("Coins: 3", Find<GUIText>("CoinsTXT").text);
		var notice = Assert.Single(Engine.Objects, o => o.name == "testo3D(Clone)");
		Assert.Equal("Multiplier coins 1x", notice.GetComponent<TextMesh>().text);
		Assert.Equal(swat.transform.position.z + 50, notice.transform.position.z);
	}

	[Fact]
	public void MultiplierIsNotRecomputedPast51000Points()
	{
		Run();
		Scenes.Frames(5200);
		Scenes.Meet("coin");
		Assert.Equal("Coins: 1", Find<GUIText>("CoinsTXT").text);
	}

	[Fact]
	public void TurboRunsItsTwoPhasesThenRestores()
	{
		PlayerPrefs.SetInt("coins", 200);
		var swat = Run();
		var camera = Find<Camera>("mainCamera");
		var body = swat.GetComponent<Rigidbody>();
		var skin = swat.GetComponent<Renderer>();
		var normal = skin.material;
		Scenes.Press("btnTurbo");
		float z = swat.transform.position.z;
		Scenes.Frames(1);
		// Turbo moves at 33 units per second, then 11 after about 61 frames, then the normal 8
		// after 120 more, once camera, skin, gravity and collider are back.
		Assert.Equal(z + 33 / 60f, swat.transform.position.z, 3);
		Assert.True(swat.GetComponent<CapsuleCollider>().isTrigger);
		Assert.False(body.useGravity);
		Assert.Same(Find<SwatControl>("swat").textInvisibile, skin.material);
		Assert.Equal(62, camera.fieldOfView);
		Assert.Equal("coins: 196", Find<GUIText>("CoinsTXT").text);
		Scenes.Meet("ostAlto");
		Scenes.Frames(1);
		Assert.False(swat.GetComponent<Animator>().GetBool("eMorto"));
		Scenes.Frames(60);
		z = swat.transform.position.z;
		Scenes.Frames(1);
		Assert.Equal(z + 11 / 60f, swat.transform.position.z, 3);
		Scenes.Frames(120);
		Assert.InRange(camera.fieldOfView, 59, 60);
		Assert.Same(normal, skin.material);
		Assert.True(body.useGravity);
		Assert.False(swat.GetComponent<CapsuleCollider>().isTrigger);
		z = swat.transform.position.z;
		Scenes.Frames(1);
		Assert.Equal(z + 8 / 60f, swat.transform.position.z, 2);
	}

	[Theory]
	[InlineData(149, false)]
	[InlineData(150, true)]
	public void TurboNeeds150Coins(int coins, bool turbo)
	{
		PlayerPrefs.SetInt("coins", coins);
		Run();
		Scenes.Press("btnTurbo");
		// A field of view above 60 marks a started turbo; 149 coins is one short.
		Assert.Equal(turbo, Find<Camera>("mainCamera").fieldOfView > 60);
	}

	[Theory]
	[InlineData("ostAlto", true)]
	[InlineData("ostBasso", true)]
	[InlineData("sbarra", true)]
	[InlineData("laserShoot", true)]
	[InlineData("Missile", true)]
	[InlineData("car", true)]
	[InlineData("PallaDiNeve(Clone)", true)]
	[InlineData("PianoMissile(Clone)", false)]
	public void ObstaclesKill(string name, bool kills)
	{
		var swat = Run();
		Scenes.Meet(name);
		Scenes.Frames(1);
		Assert.Equal(kills, swat.GetComponent<Animator>().GetBool("eMorto"));
		Assert.Equal(kills, swat.GetComponent<Rigidbody>().isKinematic);
		// Only Missile plays the explosion, and only the PianoMissile clone raises the alarm text,
		// without killing.
		Assert.Equal(name == "Missile", Find<ParticleSystem>("partEsplMissile").isPlaying);
		Assert.Equal(name == "PianoMissile(Clone)", Find<GUIText>("allarmeTXT").enabled);
	}

	[Fact]
	public void DeathSavesCoinsAndRecordAndReturnsToTheMenuAfter8Seconds()
	{
		PlayerPrefs.SetInt("coins", 5);
		Run();
		Scenes.Meet("coin");
		Scenes.Meet("ostAlto");
		// 470 frames after death the run is still loaded with restart offered; by 490, about 8
		// seconds, the menu is back with 5 + 1 = 6 coins saved.
		Scenes.Frames(470);
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(Find<EasyButton>("btnRestart").enable);
		Scenes.Frames(20);
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(6, PlayerPrefs.GetInt("coins"));
		Assert.Equal(14, PlayerPrefs.GetInt("punti"));
		Scenes.Frames(1);
		Assert.Equal("record: 14", Find<GUIText>("record").text);
	}

	[Fact]
	public void RestartKeepsABetterRecord()
	{
		// A run that dies at once scores far below 100000, so the saved record stays.
		PlayerPrefs.SetInt("punti", 100000);
		Run();
		Scenes.Meet("ostAlto");
		Scenes.Frames(1);
		Scenes.Press("btnRestart");
		Scenes.Frames(1);
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(100000, PlayerPrefs.GetInt("punti"));
	}

	[Fact]
	public void ReviveCosts949CoinsAndRunsOnInTurbo()
	{
		PlayerPrefs.SetInt("coins", 1000);
		var swat = Run();
		swat.transform.position = new Vector3(3, 0, 40);
		Scenes.Meet("sbarra");
		Scenes.Frames(1);
		Scenes.Press("btnResuscita");
		// 1000 - 949 = 51 coins remain; swat gets a fixed x and y, keeps z 40, and the next touch
		// runs it at turbo speed.
		Assert.Equal("Coins: 51", Find<GUIText>("CoinsTXT").text);
		Assert.Equal(new Vector3(6.664427f, 1.045055f, 40), swat.transform.position);
		Assert.False(swat.GetComponent<Animator>().GetBool("eMorto"));
		EasyTouch.Touch();
		Scenes.Frames(1);
		Assert.Equal(40 + 33 / 60f, swat.transform.position.z, 3);
	}

	[Theory]
	[InlineData(999, "sbarra")]
	[InlineData(5000, "CollCaduto")]
	public void ReviveIsRefusedUnder1000CoinsOrAfterAFall(int coins, string death)
	{
		PlayerPrefs.SetInt("coins", coins);
		Run();
		Scenes.Meet(death);
		Scenes.Frames(1);
		Scenes.Press("btnResuscita");
		// A refused revive leaves the coins untouched and the run loaded.
		Assert.Equal("coins: " + coins, Find<GUIText>("CoinsTXT").text);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void EachCollCreaAddsASection33UnitsOnThatGoesOnceSwatPasses()
	{
		Load(1);
		// Sections sit 33 units apart: 18.88198, 51.88198, and the one CollCrea adds at 84.88198.
		Assert.Equal(18.88198f, GameObject.Find("pianoBase(Clone)").transform.position.z);
		Assert.Equal(51.88198f, GameObject.Find("piano1(Clone)").transform.position.z);
		Scenes.Meet("CollCrea");
		Scenes.Frames(1);
		var section = Engine.Objects.Single(o => o.transform.position.z == 84.88198f && o.name.EndsWith("(Clone)"));
		var exit = Engine.Objects.Single(o => o.transform.parent == section.transform);
		// Swat's capsule entering the section's child trigger destroys the section a frame later,
		// and a destroyed object converts to false.
		exit.SendMessage("OnTriggerEnter", GameObject.Find("swat").GetComponent<CapsuleCollider>());
		Scenes.Frames(1);
		Assert.False(section);
	}

	[Fact]
	public void SectionIndexFollowsTheRangesForTheCount()
	{
		Load(1);
		for (int k = 0; k < 30; k++)
		{
			Scenes.Meet("CollCrea");
			Scenes.Frames(1);
			var last = Engine.Objects.Where(o => o.name.EndsWith("(Clone)")).OrderBy(o => o.transform.position.z).Last().name;
			// Clone names are piano, an index and (Clone), 5 and 7 characters, so piano13(Clone)
			// of length 14 gives Substring(5, 2) = 13.
			int index = int.Parse(last.Substring(5, last.Length - 12));
			// Expected index for the k-th section: 0 to 7 for k up to 12 and for 20 to 27, 8 to 12
			// for 13 to 19, 13 to 17 from 28 on.
			int low = k <= 12 || (k > 19 && k <= 27) ? 0 : k <= 19 ? 8 : 13;
			Assert.InRange(index, low, low == 0 ? 7 : low + 4);
		}
	}
}
