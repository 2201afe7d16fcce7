/*
 * A property attribute that carries one read-only text, set when constructed.
 */
using UnityEngine;
 
public class TooltipAttribute : PropertyAttribute
{
	public readonly string text;

	public TooltipAttribute(string text) 
	{
		this.text = text;
	}
}
