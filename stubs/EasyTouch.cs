// Stand-in for the EasyTouch input plug-in (EasyTouch, Gesture, EasyButton): a small working
// replacement written from the scripts' calls, not the plug-in's code. The host gives the touches
// and button presses that a screen would.
using System;
using UnityEngine;

public class Gesture { }

public static class EasyTouch
{
	public static event Action<Gesture> On_TouchStart, On_TouchUp;

	/// <summary>A finger put down and lifted.</summary>
	public static void Touch()
	{
		var gesture = new Gesture();
		if (On_TouchStart != null) On_TouchStart(gesture);
		if (On_TouchUp != null) On_TouchUp(gesture);
	}

	internal static void ResetEvents() { On_TouchStart = On_TouchUp = null; }
}

/// <summary>An on-screen button; its events carry its GameObject's name, and only while it is
/// shown (enable) and active (isActivated).</summary>
public class EasyButton : MonoBehaviour
{
	public static event Action<string> On_ButtonDown, On_ButtonPress, On_ButtonUp;

	public Texture2D NormalTexture, ActiveTexture;
	public bool enable = true, isActivated = true;

	public void Press()
	{
		if (!enable || !isActivated) return;
		if (On_ButtonDown != null) On_ButtonDown(name);
		if (On_ButtonPress != null) On_ButtonPress(name);
	}

	public void Release()
	{
		if (enable && isActivated && On_ButtonUp != null) On_ButtonUp(name);
	}

	internal static void ResetEvents() { On_ButtonDown = On_ButtonPress = On_ButtonUp = null; }
}
