/*
 * Localizes the saving prompt at start. StartSaveLoad runs the stats setup, and ShowTip shows or
 * hides the tip holder with all its children.
 */
using UnityEngine;

public class SaveNotification : MonoBehaviour
{
	public SpriteText savingTitle;
	public SpriteText saveTip;
	
	public GameObject tipsHolder;
	
	public GameObject floppyFish;
	
	// Use this for initialization
	void Start ()
	{
		savingTitle.Text = Locale.Text(Locale.L.PROMPT_SAVING);
		saveTip.Text = Locale.Text(Locale.L.PROMPT_SAVING_DESCR);
	}
	
	public void StartSaveLoad()
	{
		StatsManager.Instance.SetupStats();
	}
	
	public void ShowTip(bool shouldShow)
	{
		tipsHolder.SetActiveRecursively(shouldShow);
	}
}
