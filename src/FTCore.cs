/*
 * Gives one shared instance, made on first use, that passes through game time and the InputManager
 * singleton and sorts the screen's width-to-height ratio into four named aspects or other.
 */
using UnityEngine;

/// <summary>
/// Core access point: game time, the one InputManager and the screen aspect.
/// </summary>
public class FTCore
{
	public enum Aspect
	{
		fourthree,
		sixteennine,
		sixteenten,
		eighteennine,
		other
	}
	
	private static FTCore _instance;
	
	public static FTCore Instance
	{
		get
		{
			if(_instance == null)
				_instance = new FTCore();
			return _instance;
		}
	}
	
	public float Time
	{
		get { return UnityEngine.Time.time; }
	}
	
	public InputManager InputManager
	{
		get { return InputManager.Instance; }
	}
	
	public Aspect AspectRatio
	{
		get
		{
			// Casting first makes the division real: 1280x800 gives 1.6, within 0.05 of 16/10, so
			// sixteenten; 1000x1000 gives 1.0 and falls to other.
			float ratio = (float)Screen.width / Screen.height;
			
			if(IsNear(ratio, 4f / 3f))
				return Aspect.fourthree;
			if(IsNear(ratio, 16f / 9f))
				return Aspect.sixteennine;
			if(IsNear(ratio, 16f / 10f))
				return Aspect.sixteenten;
			if(IsNear(ratio, 18f / 9f))
				return Aspect.eighteennine;
			return Aspect.other;
		}
	}
	
	private static bool IsNear(float ratio, float target)
	{
		return System.Math.Abs(ratio - target) <= 0.05f;
	}
}
