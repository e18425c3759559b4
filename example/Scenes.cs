using System;
using UnityEngine;

/// <summary>
/// The host's part that the scene files and Unity's animator play: the two scenes that the
/// scripts load, level 0 "StartMenu" and level 1, the run, and the frames that drive them.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		Engine.AddScene(0, "StartMenu", Menu);
		Engine.AddScene(1, "Run", Run);
	}

	public static void Menu()
	{
		var starter = new GameObject("StartMenu").AddComponent<StarterControl>();
		starter.btnSuono = Button("btnMusica");
		Button("btnPlay");
		Engine.Fill(starter);
		starter.musica.volume = 0;
		starter.loading.text = "Loading...";
		starter.loading.enabled = false;

		var model = new GameObject("swatModel");
		model.AddComponent<Renderer>();
		var suit = model.AddComponent<SetterColoreTuta>();
		suit.btnMessage = Button("messageBox", false);
		suit.btnTutaBlu = Button("btnTutaBlu");
		suit.btnTutaVerde = Button("btnTutaVerde");
		suit.btnTutaBianca = Button("btnTutaBianca");
		Engine.Fill(suit);
	}

	public static void Run()
	{
		var swat = new GameObject("swat");
		swat.transform.position = new Vector3(6.664427f, 1.045055f, 0);
		var control = swat.AddComponent<SwatControl>();
		swat.AddComponent<Animator>();
		control.myCollider = swat.AddComponent<CapsuleCollider>();
		swat.AddComponent<Rigidbody>();
		swat.AddComponent<ParticleSystem>();
		control.renderSwat = swat.AddComponent<Renderer>();
		control.btnTurboOnOff = Button("btnTurbo");
		control.btnResuscitaOnOff = Button("btnResuscita", false);
		control.btnRestart = Button("btnRestart", false);
		var notice = new GameObject("testo3D");
		notice.AddComponent<gestScritta3D>();
		control.testo3D_onWay = Engine.Prefab(notice.AddComponent<TextMesh>());
		Engine.Fill(control);
		Button("Salta");
		Button("Scivola");

		var level = swat.AddComponent<GestioneLivl>();
		for (int i = 0; i < level.piani.Length; i++) level.piani[i] = Section("piano" + i);
		level.pianoBase = Section("pianoBase");
		level.btnPausa = Button("btnPause");
		level.btnSuono = Button("btnMusica", false);
		level.btnEsci = Button("btnEsci", false);
		level.btnCompraTrial = Button("btnCompraTrial", false);
		Engine.Fill(level);
		level.sfondoPausa.enabled = false;
		level.TXTtempoRiprendi.enabled = false;

		Engine.Fill(swat.AddComponent<ColoreTuta>());
	}

	/// <summary>A section prefab: its exit trigger holds GestPiano.</summary>
	static GameObject Section(string name)
	{
		var section = new GameObject(name);
		var exit = new GameObject("uscita");
		exit.transform.parent = section.transform;
		exit.AddComponent<GestPiano>();
		return Engine.Prefab(section);
	}

	static EasyButton Button(string name, bool enable = true)
	{
		var button = new GameObject(name).AddComponent<EasyButton>();
		button.enable = enable;
		return button;
	}

	/// <summary>Frames of 1/60 s; as the runner's animator would, the run state plays once
	/// StartCorri is set.</summary>
	public static void Frames(int n)
	{
		for (int i = 0; i < n && !Application.quitAsked; i++)
		{
			Engine.Frame(1 / 60f);
			var swat = GameObject.Find("swat");
			var anim = swat ? swat.GetComponent<Animator>() : null;
			if (anim && anim.GetBool("StartCorri")) anim.Play("Base Layer.Blend Tree");
		}
	}

	/// <summary>A finger on an EasyButton: pressed for a frame, then released; what the release
	/// asks for happens in the next frame.</summary>
	public static void Press(string name)
	{
		var found = GameObject.Find(name);
		var button = found ? found.GetComponent<EasyButton>() : null;
		if (!button) throw new ArgumentException("no button " + name);
		button.Press();
		Frames(1);
		button.Release();
	}

	/// <summary>A key held for that many frames.</summary>
	public static void Key(KeyCode key, int frames)
	{
		Input.SetKey(key, true);
		Frames(frames);
		Input.SetKey(key, false);
	}

	/// <summary>The runner meets an object of that name: a trigger for coin, CollCrea and
	/// CollCaduto, or while the runner's capsule is one, as in Unity; a collision otherwise.</summary>
	public static void Meet(string name)
	{
		var other = new GameObject(name).AddComponent<Collider>();
		other.isTrigger = name == "coin" || name == "CollCrea" || name == "CollCaduto";
		var swat = GameObject.Find("swat");
		if (!swat) return;
		if (other.isTrigger || swat.GetComponent<CapsuleCollider>().isTrigger) swat.SendMessage("OnTriggerEnter", other);
		else swat.SendMessage("OnCollisionEnter", new Collision(other.gameObject));
	}
}
