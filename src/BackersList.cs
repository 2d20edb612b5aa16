/*
 * Fills six sprite text columns with a fixed roster of 147 numbered backer entries, one per line,
 * when the object starts. Nothing here updates them afterwards.
 */
using UnityEngine;

public class BackersList : MonoBehaviour
{
	public SpriteText BackersTextOne;
	public SpriteText BackersTextTwo;
	public SpriteText BackersTextThree;
	public SpriteText BackersTextFour;
	public SpriteText BackersTextFive;
	public SpriteText BackersTextSix;
	
	// Use this for initialization
	void Start ()
	{
		// Entries are split unevenly across the columns: 1-25, 26-49, 50-75, 76-100, 101-127 and
		// 128-147. That gives 25, 24, 26, 25, 27 and 20 lines. Lines are separated by \n, with no
		// trailing newline.
		BackersTextOne.Text = "Backer 1\nBacker 2\nBacker 3\nBacker 4\nBacker 5\nBacker 6\nBacker 7\nBacker 8\nBacker 9\nBacker 10\nBacker 11\nBacker 12\nBacker 13\nBacker 14\nBacker 15\nBacker 16\nBacker 17\nBacker 18\nBacker 19\nBacker 20\nBacker 21\nBacker 22\nBacker 23\nBacker 24\nBacker 25";
		BackersTextTwo.Text = "Backer 26\nBacker 27\nBacker 28\nBacker 29\nBacker 30\nBacker 31\nBacker 32\nBacker 33\nBacker 34\nBacker 35\nBacker 36\nBacker 37\nBacker 38\nBacker 39\nBacker 40\nBacker 41\nBacker 42\nBacker 43\nBacker 44\nBacker 45\nBacker 46\nBacker 47\nBacker 48\nBacker 49";
		BackersTextThree.Text = "Backer 50\nBacker 51\nBacker 52\nBacker 53\nBacker 54\nBacker 55\nBacker 56\nBacker 57\nBacker 58\nBacker 59\nBacker 60\nBacker 61\nBacker 62\nBacker 63\nBacker 64\nBacker 65\nBacker 66\nBacker 67\nBacker 68\nBacker 69\nBacker 70\nBacker 71\nBacker 72\nBacker 73\nBacker 74\nBacker 75";
		// Each numbered entry appears exactly once across the six strings, with no gaps or
		// repeats.
		BackersTextFour.Text = "Backer 76\nBacker 77\nBacker 78\nBacker 79\nBacker 80\nBacker 81\nBacker 82\nBacker 83\nBacker 84\nBacker 85\nBacker 86\nBacker 87\nBacker 88\nBacker 89\nBacker 90\nBacker 91\nBacker 92\nBacker 93\nBacker 94\nBacker 95\nBacker 96\nBacker 97\nBacker 98\nBacker 99\nBacker 100";
		BackersTextFive.Text = "Backer 101\nBacker 102\nBacker 103\nBacker 104\nBacker 105\nBacker 106\nBacker 107\nBacker 108\nBacker 109\nBacker 110\nBacker 111\nBacker 112\nBacker 113\nBacker 114\nBacker 115\nBacker 116\nBacker 117\nBacker 118\nBacker 119\nBacker 120\nBacker 121\nBacker 122\nBacker 123\nBacker 124\nBacker 125\nBacker 126\nBacker 127";
		BackersTextSix.Text = "Backer 128\nBacker 129\nBacker 130\nBacker 131\nBacker 132\nBacker 133\nBacker 134\nBacker 135\nBacker 136\nBacker 137\nBacker 138\nBacker 139\nBacker 140\nBacker 141\nBacker 142\nBacker 143\nBacker 144\nBacker 145\nBacker 146\nBacker 147";
	}
}
