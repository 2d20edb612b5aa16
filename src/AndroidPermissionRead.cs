/*
 * Gates entry to the Intro scene on permission to read external storage. Start prepares stats,
 * then either loads Intro at once or shows the permission request panel. The grant button asks
 * Android for the permission and loads Intro if it is granted. A refusal in that dialog and a
 * press of the deny button both go through PermissionDenied, which changes the on-screen message.
 */
using UnityEngine;
using System.Collections;

public class AndroidPermissionRead : MonoBehaviour {

	public GameObject PermissionsRequestHolder;
	public GameObject GrantButton;
	public GameObject PermissionsCanvas;
	
	public SplashScreens SplashScreenShower;
	
	public UnityEngine.UI.Text PermissionsDescr;
	public UnityEngine.UI.Text DenyButtonText;
	
	private const string STORAGE_PERMISSION = "android.permission.READ_EXTERNAL_STORAGE";
	
	private int _deniedTimes = 0;
	
	public void Start ()
	{
		//StatsManager already has a persistent class, so we need to setup stuff first
		StatsManager.Instance.SetupStats();
		
		if(!CheckPermissions())
		{
			Debug.LogWarning("Missing permission to read external storage");
			PermissionsRequestHolder.SetActive(true);
		}
		else
		{
			StartCoroutine(StartIntro());
		}
	}
	
	private bool CheckPermissions()
	{
		// Other platforms have no runtime permission, so they count as granted and go straight to
		// the intro.
		if(Application.platform != RuntimePlatform.Android)
			return true;
		
		return AndroidPermissionsManager.IsPermissionGranted(STORAGE_PERMISSION);
	}
	
	public void OnGrantButtonPress()
	{
		AndroidPermissionsManager.RequestPermission(new[]{STORAGE_PERMISSION}, new AndroidPermissionCallback(
			grantedPermission => {
				StartCoroutine(StartIntro());
			}, deniedPermission => {
				PermissionDenied();
		}));
	}
	
	public void OnDenyButtonPress()
	{
		PermissionDenied();
	}
	
	private IEnumerator StartIntro()
	{
		//disable the UI
		GrantButton.SetActive(false);
		PermissionsCanvas.SetActive(false);
		yield return new WaitForSeconds(0.1f);
		UnityEngine.SceneManagement.SceneManager.LoadScene("Intro");
	}
	
	private void PermissionDenied()
	{
		Debug.Log("_deniedTimes = " + _deniedTimes);
		// The first refusal shows the pleading description and relabels the deny button. The
		// second switches to the go-to-settings description. From the third refusal on,
		// _deniedTimes stays at 2 and nothing changes.
		if(_deniedTimes == 0)
		{
			_deniedTimes++;
			PermissionsDescr.text = Locale.Text(Locale.L.PERMISSIONS_DESCRIPTION_BEG);
			DenyButtonText.text = Locale.Text(Locale.L.PERMISSIONS_ALWAYS_DENY);
		}
		else if (_deniedTimes == 1)
		{
			_deniedTimes++;
			PermissionsDescr.text = Locale.Text(Locale.L.PERMISSIONS_DESCRIPTION_GOTO_SETTINGS);
		}
	}
	
	private void ShowWarningAgain()
	{
		
	}
	
	private void GotoSettings()
	{
		
	}
}
