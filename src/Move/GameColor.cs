/*
 * Holds two fixed game colors, given as 0–255 channel values scaled to Unity's 0–1 range.
 */
using UnityEngine;

namespace Move
{
	public class GameColor
	{
		public static readonly Color Green = new Color(76 / 255f, 175 / 255f, 80 / 255f);
		public static readonly Color Red = new Color(255 / 255f, 87 / 255f, 34 / 255f);
	}
}
