/*
 * Describes one reel icon: its sprite, animation frames and rate, type, frequency and four payout
 * multipliers.
 */
using UnityEngine;

[System.Serializable]
public class IconInfo {
	
	public string Name;
	public Sprite sprite;
	public Sprite[] spriteAnimation;
	public float animatedFramesPerSecond;
	public IconType iconType;
	public enum IconType {
		Normal,
		Bonus,
		Scatter,
		Wild
	}
	public Frequency frequency;
	public enum Frequency {
		MostCommon,
		Common,
		LessCommon,
		Rare
	}
	

	/// <summary>
	/// The slider caps rise with each field: 5, 50, 250 and 1000.
	/// </summary>
	[Range( 0.0f, 5.0f ) ]
	public float xTwo = 0;
	[Range( 0.0f, 50.0f ) ]
	public float xThree = 0;
	[Range( 0.0f, 250.0f ) ]
	public float xFour = 0;
	[Range( 0.0f, 1000.0f ) ]
	public float xFive = 0;
}
