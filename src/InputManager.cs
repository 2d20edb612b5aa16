using UnityEngine;

/// <summary>
/// Reads Unity's Input by the name of each control.
/// </summary>
public class InputManager
{
	public enum Controls
	{
		UIVertical,
		UIVerticalPad,
		UISelect
	}
	
	private static InputManager _instance;
	
	public static InputManager Instance
	{
		get
		{
			if(_instance == null)
				_instance = new InputManager();
			return _instance;
		}
	}
	
	public float GetAxis(Controls control)
	{
		return Input.GetAxis(control.ToString());
	}
	
	public bool GetButtonDown(Controls control)
	{
		return Input.GetButtonDown(control.ToString());
	}
	
	public bool haveController()
	{
		// Unity leaves an empty name for a pad that was unplugged.
		foreach(string joystickName in Input.GetJoystickNames())
		{
			if(!string.IsNullOrEmpty(joystickName))
				return true;
		}
		return false;
	}
}
