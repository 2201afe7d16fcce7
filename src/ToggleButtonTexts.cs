/*
 * Holds the on and off texts, colours and sprites that ToggleButton applies.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToggleButtonTexts : MonoBehaviour {
	public string OnValueText;
	public string OffValueText;
	public Text ValueText;
	public Color onColor;
	public Color offColor;
	public Sprite onSprite;
	public Sprite offSprite;

}
