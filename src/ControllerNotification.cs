/*
 * Localizes the controller prompt's title and two tip lines at start, then shows the tip holder.
 * ShowTip lets other code toggle the holder and all its children.
 */
using UnityEngine;

public class ControllerNotification : MonoBehaviour
{
	public SpriteText controllerTitle;
	public SpriteText controllerTip;
	public SpriteText controllerTipTwo;
	
	public GameObject tipsHolder;
	
	public GameObject floppyFish;
	
	// Use this for initialization
	void Start ()
	{
		controllerTitle.Text = Locale.Text(Locale.L.PROMPT_CONTROLLER);
		controllerTip.Text = Locale.Text(Locale.L.PROMPT_CONTROLLER_DESCR);
		controllerTipTwo.Text = Locale.Text(Locale.L.PROMPT_CONTROLLER_DESCR_TWO);
		
		ShowTip(true);
	}
	
	public void ShowTip(bool shouldShow)
	{
		tipsHolder.SetActiveRecursively(shouldShow);
	}
}
