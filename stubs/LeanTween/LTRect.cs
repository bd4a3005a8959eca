// Stand-in for LeanTween's LTRect, a rectangle that LeanTween can animate; the game only builds it.
using UnityEngine;

public class LTRect
{
	public Rect rect;
	public LTRect(float x, float y, float width, float height) { rect = new Rect(x, y, width, height); }
}
