// Stand-in for the OUYA controller SDK (a game-console device, not rebuilt here): the members the
// game calls. Buttons are pressed by the host's "button N" command; the sticks are the Unity axes
// "Joy1 Axis N", set with the host's "axis" command.
using System.Collections.Generic;
using UnityEngine;

namespace OuyaSDK
{
	public enum KeyEnum { L2 = 10, R2 = 11 }
	public enum OuyaPlayer { none, player1, player2, player3, player4 }
}

// The component the SDK expects in the scene to receive controller events.
public class OuyaListener : MonoBehaviour { }

public static class OuyaExampleCommon
{
	public static OuyaSDK.OuyaPlayer Player;
	// Buttons held down in the frame now running (set by the host).
	public static readonly HashSet<int> pressed = new HashSet<int>();

	public static bool GetButton(int buttonNum, OuyaSDK.OuyaPlayer player) { return player == Player && pressed.Contains(buttonNum); }
	public static bool GetButton(OuyaSDK.KeyEnum keyCode, OuyaSDK.OuyaPlayer player) { return GetButton((int)keyCode, player); }
}
