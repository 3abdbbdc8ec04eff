/*
 * Shows a message by setting its text and activating the dialog's object.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Move
{
	public class LevelInfoDialog : MonoBehaviour
	{
		[SerializeField]
		Text messageText;

		public void Show(string message)
		{
			messageText.text = message;
			gameObject.SetActive(true);
		}
	}
}
