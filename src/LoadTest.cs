using UnityEngine;

/// <summary>
/// Loads build index 1 straight away, so it depends on the scene order in Build Settings.
/// </summary>
public class LoadTest : MonoBehaviour
{
	void Start()
	{
		Application.LoadLevel(1);
	}
	
	// Update is called once per frame
	void Update()
	{
	}
}
