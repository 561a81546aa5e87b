/*
 * Steps the game speed through fixed multipliers and applies the choice to both Game.gameSpeed and
 * Time.timeScale.
 */
using UnityEngine;

public class SpeedManager : MonoBehaviour
{
	public static float[] input = new float[]{0.5f, 1f, 2f, 3f, 4f};
	public static int current = 1;
	
	public static float Reset()
	{
		current = 1;
		Set(input[current]);
		return input[current];
	}
	
	public static float Increment(int way)
	{
		// Stepping wraps both ways: from 4x, +1 goes to 0.5x, and from 0.5x, -1 goes to 4x.
		current += way;
		if(current < 0) 
		{
			current = input.Length - 1;
		}
		else if(current >= input.Length) 
		{
			current = 0;
		}

		Set(input[current]);
		return input[current];
	}
	
	public static void Set(float speed)
	{
		Game.gameSpeed = speed;
		Time.timeScale = speed;
	}
}
