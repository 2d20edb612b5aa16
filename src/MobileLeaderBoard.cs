using UnityEngine;

/// <summary>
/// Signs the player in to the mobile leaderboard service.
/// </summary>
public class MobileLeaderBoard : MonoBehaviour
{
	public void TryLogin(bool hidePopup, GameObject popup)
	{
		Social.localUser.Authenticate(success => {
			if(!success)
			{
				Debug.LogWarning("Leaderboard sign-in failed");
				return;
			}
			if(hidePopup)
				popup.SetActive(false);
		});
	}
}
