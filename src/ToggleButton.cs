/*
 * A Toggle that also switches its image sprite or colour and a value label between on and off. It
 * reads these from a ToggleButtonTexts on the same object.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;




public class ToggleButton : Toggle
{
	private Sprite normalSprite;
	private ToggleButtonTexts buttonAttributes;

	/// <summary>
	/// The first state is set from isOn before base.Start. Later changes are applied by the
	/// listener, which acts only for the ColorTint and SpriteSwap transitions.
	/// </summary>
	protected override void Start()
	{
		buttonAttributes = GetComponent<ToggleButtonTexts> ();
		image.sprite = this.isOn ? buttonAttributes.onSprite : buttonAttributes.offSprite;
		buttonAttributes.ValueText.text = this.isOn ? buttonAttributes.OnValueText : buttonAttributes.OffValueText;
		base.Start();
		normalSprite = ((Image)targetGraphic).sprite;
		onValueChanged.AddListener(value => 
			{
				switch(transition)
				{
				case Transition.ColorTint:
					image.color = this.isOn ? buttonAttributes.onColor : buttonAttributes.offColor;
					buttonAttributes.ValueText.text = this.isOn ? buttonAttributes.OnValueText : GetComponent<ToggleButtonTexts>().OffValueText;
					break;
				case Transition.SpriteSwap:
					image.sprite = this.isOn ? buttonAttributes.onSprite : buttonAttributes.offSprite;
					buttonAttributes.ValueText.text = this.isOn ? buttonAttributes.OnValueText : buttonAttributes.OffValueText;
					break;
				default:
					break;
				}
				
			});
	}
	

}
