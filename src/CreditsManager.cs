/*
 * Fills the credit headings with localized text and fades the credits holder in from transparent,
 * once, on the component's first LateUpdate.
 */
using UnityEngine;
using System.Collections;

public class CreditsManager : MonoBehaviour
{
	public SpriteText designLabel;
	public SpriteText artLabel;
	public SpriteText techLabel;
	public SpriteText threedLabel;	
	public SpriteText audioLabel;
	public SpriteText artHelpersLabel;
	public SpriteText levelHelpersLabel;
	public SpriteText sponsoredLabel;
	
	public SpriteText HenryMessage;
	public SpriteText GwenMessage;
	public SpriteText AminataMessage;
	
	public GameObject creditsHolder;
	
	private bool _creditsDisplaying;

	public void LateUpdate()
	{
		// The flag keeps the fade from restarting every frame. It is never reset here, so the
		// credits play once per component instance.
		if(!_creditsDisplaying)
		{
			DisplayCredits();
			_creditsDisplaying = true;
		}
	}
	
	public void DisplayCredits()
	{
		populateCreditFields();

		Hashtable ht = new Hashtable();
		ht.Add("alpha", 0.0f);
		ht.Add("easetype", iTween.EaseType.easeOutQuad);
		ht.Add("time", 0.4f);
		
		// FadeFrom animates from the given alpha of 0 back to the holder's current alpha over 0.4
		// seconds, on an ease-out curve.
		iTween.FadeFrom(creditsHolder,ht);
	}
	
	private void populateCreditFields()
	{
		designLabel.Text = Locale.Text(Locale.L.DESIGN_BY);
		artLabel.Text = Locale.Text(Locale.L.ART_BY);
		techLabel.Text = Locale.Text(Locale.L.PROGRAMMING_BY);
		threedLabel.Text = Locale.Text(Locale.L.THREED_BY);
		audioLabel.Text = Locale.Text(Locale.L.AUDIO_BY);
		artHelpersLabel.Text = Locale.Text(Locale.L.ART_HELPERS);
		levelHelpersLabel.Text = Locale.Text(Locale.L.LEVEL_HELPERS);
		sponsoredLabel.Text = Locale.Text(Locale.L.SPONSORED_BY);
	}
}
