/*
 * Checks the run scene's pause handling on swat's GestioneLivl: Escape or btnPause stops time and
 * shows the pause menu, a second press runs a 3-2-1 countdown before time moves again, and a trial
 * limit on created sections freezes the game behind a store button.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class PauseTests : Game
{
	GestioneLivl Level()
	{
		Load(1);
		return Find<GestioneLivl>("swat");
	}

	[Fact]
	public void EscapePausesAndASecondEscapeCountsDownThenResumes()
	{
		var level = Level();
		Scenes.Key(KeyCode.Escape, 1);
		Assert.Equal(0, Time.timeScale);
		Assert.True(level.sfondoPausa.enabled);
		Assert.True(level.btnSuono.enable && level.btnEsci.enable);
		Assert.Same(level.Textureplay, level.btnPausa.NormalTexture);
		Scenes.Key(KeyCode.Escape, 1);
		var shown = new List<string>();
		// Samples the countdown text each frame for 110 frames; Distinct keeps first-seen order,
		// so the digits must appear as 3, 2, 1.
		for (int i = 0; i < 110; i++)
		{
			if (level.TXTtempoRiprendi.enabled) shown.Add(level.TXTtempoRiprendi.text);
			Scenes.Frames(1);
		}
		Assert.Equal(new[] { "3", "2", "1" }, shown.Distinct());
		Assert.Equal(1, Time.timeScale);
		Assert.False(level.sfondoPausa.enabled);
		Assert.False(level.btnSuono.enable || level.btnEsci.enable);
		Assert.Same(level.Texturepause, level.btnPausa.NormalTexture);
	}

	[Fact]
	public void CountdownIgnoresEscapeAndResumesOnlyAtItsEnd()
	{
		Level();
		Scenes.Press("btnPause");
		Scenes.Press("btnPause");
		Scenes.Frames(50);
		// Escape 50 frames into the countdown: time is still stopped 96 frames after the second
		// press and running five frames later, so the countdown was neither cut short nor
		// restarted.
		Scenes.Key(KeyCode.Escape, 1);
		Scenes.Frames(45);
		Assert.Equal(0, Time.timeScale);
		Scenes.Frames(5);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void MusicPlaysOneOfThreeClipsAndThePauseMenuTurnsItOffAndQuits()
	{
		var level = Level();
		Assert.True(level.musicaDiSfondo.isPlaying);
		Assert.Contains(level.musicaDiSfondo.clip, level.musicaSfondo);
		Scenes.Press("btnPause");
		Scenes.Press("btnMusica");
		Assert.Equal(1, PlayerPrefs.GetInt("Musica"));
		Assert.Same(level.TexturesoundOff, level.btnSuono.NormalTexture);
		Assert.False(level.musicaDiSfondo.isPlaying);
		Scenes.Press("btnEsci");
		Assert.True(Application.quitAsked);
	}

	[Fact]
	public void TrialStopsPast28SectionsAndOffersTheStore()
	{
		var level = Level();
		// 29 meetings with CollCrea leave time running; the 30th stops it.
		for (int i = 0; i < 29; i++)
		{
			Scenes.Meet("CollCrea");
			Scenes.Frames(1);
		}
		Assert.Equal(1, Time.timeScale);
		Scenes.Meet("CollCrea");
		Scenes.Frames(1);
		Assert.Equal(0, Time.timeScale);
		Assert.False(level.btnPausa.isActivated);
		Assert.True(level.btnCompraTrial.enable);
		// Escape cannot resume the trial stop: 200 frames later time is still 0 and no countdown
		// shows.
		Scenes.Key(KeyCode.Escape, 1);
		Scenes.Frames(200);
		Assert.Equal(0, Time.timeScale);
		Assert.False(level.TXTtempoRiprendi.enabled);
		Scenes.Press("btnCompraTrial");
		Assert.Equal("http://store.example/trial", Application.urlAsked);
	}
}
