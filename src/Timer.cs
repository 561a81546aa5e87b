using UnityEngine;

public class Timer : MonoBehaviour
{
	// ----------------------------------------------
	// HMS() : a duration in seconds as "h:mm:ss"
	// ----------------------------------------------
	public static string HMS(float seconds)
	{
		int s = (int)seconds;
		return (s / 3600) + ":" + (s / 60 % 60).ToString("00") + ":" + (s % 60).ToString("00");
	}
}
