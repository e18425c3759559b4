/*
 * Drives the start menu (level 0): saved PlayerPrefs are set before loading, buttons are pressed
 * by name and frames are stepped before checking texts, textures, saved settings and the loaded
 * level. The suit tests also follow the choice into the run scene and check EasyButton's handler
 * list once the menu is gone.
 */
using System;
using System.Reflection;
using UnityEngine;
using Xunit;

public class MenuTests : Game
{
	[Fact]
	public void MenuShowsSavedCoinsAndRecordAndPlayLoadsTheRun()
	{
		PlayerPrefs.SetInt("coins", 12);
		PlayerPrefs.SetInt("punti", 3400);
		Load(0);
		Assert.Equal("coins: 12", Find<GUIText>("coins").text);
		Assert.Equal("record: 3400", Find<GUIText>("record").text);
		Scenes.Press("btnPlay");
		Scenes.Frames(1);
		// Play loads level 1, and one frame after a touch the run has carried swat past z 0.
		Assert.Equal(1, Application.loadedLevel);
		EasyTouch.Touch();
		Scenes.Frames(1);
		Assert.True(GameObject.Find("swat").transform.position.z > 0);
	}

	[Fact]
	public void MusicFadesInAndItsButtonTogglesSettingIconAndMusicAndEscapeQuits()
	{
		Application.LoadLevel(0);
		Scenes.Frames(120);
		var menu = Find<StarterControl>("StartMenu");
		Assert.InRange(menu.musica.volume, 0.5f, 0.51f);
		Assert.True(menu.musica.isPlaying);
		Scenes.Press("btnMusica");
		// Turning music off stores 1 under Musica, stops the source and swaps in the sound-off
		// texture.
		Assert.Equal(1, PlayerPrefs.GetInt("Musica"));
		Assert.False(menu.musica.isPlaying);
		Assert.Same(menu.TexturesoundOff, menu.btnSuono.NormalTexture);
		Scenes.Key(KeyCode.Escape, 1);
		Assert.True(Application.quitAsked);
	}

	[Fact]
	public void SuitChosenWithItsRecordIsShownInTheMenuAndTheRun()
	{
		PlayerPrefs.SetInt("punti", 150000);
		Load(0);
		var suit = Find<SetterColoreTuta>("swatModel");
		Assert.Same(suit.btnBluText[1], suit.btnTutaBlu.NormalTexture);
		Scenes.Press("btnTutaBianca");
		Scenes.Frames(1);
		Assert.Equal(2, PlayerPrefs.GetInt("coloreTuta"));
		Assert.Same(suit.btnBiancoText[1], suit.btnTutaBianca.NormalTexture);
		Assert.Same(suit.btnBluText[0], suit.btnTutaBlu.NormalTexture);
		Assert.Same(suit.tutaSwat[2], suit.renderer.material.mainTexture);
		Load(1);
		var run = Find<ColoreTuta>("swat");
		Assert.Same(run.tutaSwat[2], run.renderer.material.mainTexture);
		// Reads EasyButton's private static On_ButtonUp delegate by reflection; once level 1 is
		// loaded, none of its handlers may target a SetterColoreTuta.
		var ups = (Delegate)typeof(EasyButton).GetField("On_ButtonUp", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
		Assert.DoesNotContain(ups.GetInvocationList(), h => h.Target is SetterColoreTuta);
	}

	[Theory]
	[InlineData("btnTutaVerde", 69999, 0)]
	[InlineData("btnTutaBianca", 149999, 1)]
	public void SuitBelowItsRecordShowsTheMessageUntilPressed(string button, int record, int message)
	{
		// Each record is one point short for the suit, so coloreTuta stays 0 and the message
		// picked by the index shows until the box is pressed.
		PlayerPrefs.SetInt("punti", record);
		Load(0);
		var suit = Find<SetterColoreTuta>("swatModel");
		Scenes.Press(button);
		Scenes.Frames(1);
		Assert.Equal(0, PlayerPrefs.GetInt("coloreTuta"));
		Assert.True(suit.btnMessage.enable);
		Assert.Same(suit.messageText[message], suit.btnMessage.NormalTexture);
		Scenes.Press("messageBox");
		Assert.False(suit.btnMessage.enable);
	}

	[Fact]
	public void LoadersLoadTheirLevels()
	{
		// Each loader acts within a frame: CaricaLivello loads level 2, restartLevel level 1, and
		// ExitButton waits for any button release, here Salta, to load StartMenu at index 0.
		new GameObject("loader").AddComponent<CaricaLivello>();
		Scenes.Frames(1);
		Assert.Equal(2, Application.loadedLevel);
		new GameObject("restart").AddComponent<restartLevel>();
		Scenes.Frames(1);
		Assert.Equal(1, Application.loadedLevel);
		new GameObject("exit").AddComponent<ExitButton>();
		Scenes.Frames(1);
		Scenes.Press("Salta");
		Assert.Equal("StartMenu", Application.loadedLevelName);
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void ExitButtonIgnoresButtonsWhileDisabled()
	{
		var exit = new GameObject("exit").AddComponent<ExitButton>();
		var button = new GameObject("any").AddComponent<EasyButton>();
		Scenes.Frames(1);
		exit.enabled = false;
		button.Release();
		// A fresh engine has no loaded level name, so null means the disabled ExitButton ignored
		// the release.
		Assert.Null(Application.loadedLevelName);
		exit.enabled = true;
		button.Release();
		Assert.Equal("StartMenu", Application.loadedLevelName);
	}

	[Fact]
	public void GuiMainMenuButtonTakesClicksThroughTheScreenScale()
	{
		Screen.width = 2048;
		Screen.height = 1536;
		new GameObject("gui").AddComponent<GuiLayer>();
		// With a 2048 by 1536 screen, a click at (500, 725) must miss the main-menu button and one
		// at (1000, 1450) must hit it.
		GUI.click = new Vector2(500, 725);
		Scenes.Frames(1);
		Assert.Null(Application.loadedLevelName);
		GUI.click = new Vector2(1000, 1450);
		Scenes.Frames(1);
		Assert.Equal("StartMenu", Application.loadedLevelName);
	}
}
