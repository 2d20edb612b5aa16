using UnityEngine;

/// <summary>
/// Menu button that shows its state through the material on its Renderer.
/// </summary>
public class StandardButton : MonoBehaviour
{
	public Material NormalMaterial;
	public Material SelectedMaterial;
	public Material PressedMaterial;
	
	public void Select()
	{
		GetComponent<Renderer>().sharedMaterial = SelectedMaterial;
	}
	
	public void DeSelect()
	{
		GetComponent<Renderer>().sharedMaterial = NormalMaterial;
	}
	
	public void Pressed()
	{
		GetComponent<Renderer>().sharedMaterial = PressedMaterial;
	}
}
