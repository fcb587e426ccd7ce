// Stand-in for NGUI's UILabel: the text that the label shows.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text;
}
