/*
 * Forwards a login attempt to the scene's MobileLeaderBoard, passing true and this popup's
 * GameObject.
 */
using UnityEngine;

public class GooglePlayLoginPopup : MonoBehaviour
{
	private MobileLeaderBoard _mobileLeaderBoard;
	
	// Use this for initialization
	void Start()
	{
		_mobileLeaderBoard = FindObjectOfType<MobileLeaderBoard>();
	}
	
	public void LoginTry()
	{
		_mobileLeaderBoard.TryLogin(true, gameObject);
	}
}
