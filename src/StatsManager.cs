using UnityEngine;

/// <summary>
/// Persistent stats holder, made on first use; SetupStats keeps it across scene loads.
/// </summary>
public class StatsManager : MonoBehaviour
{
	private static StatsManager _instance;
	
	private bool _isSetup;
	
	public static StatsManager Instance
	{
		get
		{
			if(_instance == null)
				_instance = new GameObject("StatsManager").AddComponent<StatsManager>();
			return _instance;
		}
	}
	
	public void SetupStats()
	{
		if(_isSetup)
			return;
		
		_isSetup = true;
		DontDestroyOnLoad(gameObject);
	}
}
