/*
 * Fires a UnityEvent whenever a 2D collider enters this trigger. With oneTimeTrigger set, later
 * entries are ignored until ResetTrigger clears the flag.
 */
using UnityEngine;
using UnityEngine.Events;

namespace Move
{
	public class TriggerListener : MonoBehaviour
	{
		[SerializeField] private bool oneTimeTrigger = true;
		[SerializeField] private UnityEvent onTriggerEnter;

		private bool isTriggered;

		private void OnTriggerEnter2D(Collider2D other)
		{
			if (isTriggered && oneTimeTrigger)
				return;

			isTriggered = true;
			onTriggerEnter?.Invoke();
		}

		public void ResetTrigger()
		{
			isTriggered = false;
		}
	}
}
