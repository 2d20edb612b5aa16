/*
 * Spawns one randomly chosen fish prefab as loading-screen decoration, places and scales it
 * according to the active scene, and shows the matching caption. The other methods toggle the tip
 * and text holders and a special-level badge whose material is picked by index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class AnimateLoader : MonoBehaviour
{
	private Vector3 _fishPosition = new Vector3(-4605.91f,-206.82f,-396.56f);
	private Vector3 _fishPositionIntro = new Vector3(9.9f,-0.4f,89f);
	
	public GameObject[] fishPrefabs;
	public string[] fishDescriptions;
	
	public UnityEngine.UI.Text loadingTitle;
	
	public UnityEngine.UI.Text fishName;
	
	public GameObject Tips;
	public GameObject FishName;
	public GameObject LoadingTxtHolder;
	
	public GameObject LoadingBg;
	
	// Special level type that is displayed
	public GameObject SpecialLevelType;
	public Renderer SpecialLevelTypeRend;
	public Material[] SpecialMaterials;
	
	private GameObject _wiseFish;
	
	// Use this for initialization
	void Start()
	{
		loadingTitle.text = Locale.Text(Locale.L.LOADING);
	}
	
	public void AddWiseFish()
	{
		if(fishPrefabs.Length == 0)
			return;
		
		// The int overload of Random.Range excludes its upper bound, so fishIndex runs from 0 to
		// Length-1. fishDescriptions needs an entry for every prefab index.
		int fishIndex = UnityEngine.Random.Range(0,fishPrefabs.Length);
		
		_wiseFish = (GameObject)Instantiate(fishPrefabs[fishIndex]);
		
		//Special case for intro scene fish gif
		if(SceneManager.GetActiveScene().name == "Intro" ||
            SceneManager.GetActiveScene().name.IndexOf("Disaster") != -1 ||
            SceneManager.GetActiveScene().name == "End")
		{
			_wiseFish.transform.position = _fishPositionIntro;
			
			// Prefab 0 is scaled to 100. Every other prefab is scaled to 25 and raised 4 units,
			// ending at (9.9, 3.6, 89).
			if(fishIndex == 0)
			{
				_wiseFish.transform.localScale = new Vector3 (100,100,100);
			}
			else
			{
				_wiseFish.transform.localScale = new Vector3 (25,25,25);
				
				_wiseFish.transform.position += new Vector3(0f,4f,0f);
			}
			
			//ADD IN UI layerr on these
			int uiLayerInt = LayerMask.NameToLayer("UI");
			
			// Passing true includes inactive children, and the root's own Transform is in the
			// result, so the whole hierarchy moves to the UI layer.
			Transform [] childTransforms = _wiseFish.GetComponentsInChildren<Transform>(true);
			
			foreach(Transform childTransform in childTransforms)
			{
				childTransform.gameObject.layer = uiLayerInt; 
			}
		}
		else
		{
			_wiseFish.transform.position = _fishPosition;		
		}
		
		fishName.text = fishDescriptions[fishIndex];
	}
	
	public void RemoveWiseFish()
	{
		// Destroys only the instance created by the latest AddWiseFish call.
		Destroy(_wiseFish);
	}
	
	public void ShowDetails(bool shouldShow)
	{
		Tips.SetActiveRecursively(shouldShow);
		FishName.SetActiveRecursively(shouldShow);
		LoadingTxtHolder.active = shouldShow;
	}
	
	public void ShowSpecialType(int specialInt)
	{
		SpecialLevelType.SetActiveRecursively(true);
		SpecialLevelTypeRend.sharedMaterial = SpecialMaterials[specialInt];
	}
	
	public void HideSpecialType()
	{
		SpecialLevelType.SetActiveRecursively(false);
	}
}
