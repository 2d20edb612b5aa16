/*
 * Swaps the action and back prompt textures when controller presence changes: index 0 with a
 * controller, index 1 without. These are shared materials, so the change affects every renderer
 * using them.
 */
using UnityEngine;

public class PromptMatAssign : MonoBehaviour
{
	public Material ActionMaterial;
	public Material BackMaterial;
	
	public Texture2D[] GoTextures;
	public Texture2D[] BackTextures;
	
	private bool haveController;
	
	void Update ()
	{
		if(InputManager.Instance.haveController() != haveController)
		{
			if(InputManager.Instance.haveController())
			{
				ActionMaterial.mainTexture = GoTextures[0];
				BackMaterial.mainTexture = BackTextures[0];
			}
			else
			{
				ActionMaterial.mainTexture = GoTextures[1];
				BackMaterial.mainTexture = BackTextures[1];
			}
			haveController = InputManager.Instance.haveController();
		}
	}
}
