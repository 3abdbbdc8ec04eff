/*
 * Groups the three texts of a level's panel: message, current time and best time.
 */
using TMPro;
using UnityEngine;

namespace Move
{
	public class GameInfoPanel : MonoBehaviour
	{
		[SerializeField]
		public TextMeshPro MessageText = null;
		[SerializeField]
		public TextMeshPro CurrentTimeText = null;
		[SerializeField]
		public TextMeshPro BestTimeText = null;
	}
}
