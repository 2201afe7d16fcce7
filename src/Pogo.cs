/*
 * Plain data for one pogo; each attribute value has a matching max field that caps it.
 */
using UnityEngine;

public class Pogo {
	
	public int level;
	/// <summary>
	/// The save code puts this in front of every PlayerPrefs key, so renaming a pogo leaves its
	/// saved values behind.
	/// </summary>
	public string name;

	public int usablePoints;
	public int maxUsablePoints;
	public int usedPoints;

	public int speed;
	public int maxSpeed;

	public int stability;
	public int maxStability;

	public int height;
	public int maxHeight;

	public int rotation;
	public int maxRotation;

	public int correction;
	public int maxCorrection;

	public int special;
	public int maxSpecial;
}
