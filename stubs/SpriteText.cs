// Stand-in for EZ GUI's SpriteText component: it only holds the string shown.
using UnityEngine;

public class SpriteText : MonoBehaviour
{
	public string Text;
}
