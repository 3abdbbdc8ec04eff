/*
 * Rotates the object from the local rotation it has at StartAnimation to a serialized Euler target
 * over durationSecs, after delaySecs. With loop on, each leg pauses, flips direction and recurses,
 * so the rotation goes back and forth until StopAnimation stops every coroutine on this component.
 */
using System.Collections;
using UnityEngine;

namespace Move
{
	public class Rotater : MonoBehaviour
	{
		[SerializeField] private Vector3 destinationRotation;
		[SerializeField] private float delaySecs = 0.25f;
		[SerializeField] private float durationSecs = 0.25f;
		[SerializeField] private bool loop;
		[SerializeField] private float loopDelaySecs;
		private Vector3 originRotation;
		private bool isTransitioningToOrigin;

		public void StartAnimation()
		{
			originRotation = transform.localRotation.eulerAngles;
			StartCoroutine(RotateWithDelay());
		}

		public void StopAnimation()
		{
			StopAllCoroutines();
		}

		private IEnumerator RotateWithDelay()
		{
			yield return new WaitForSeconds(delaySecs);
			yield return Rotate();
		}

		private IEnumerator Rotate()
		{
			var startTime = Time.time;
			var endTime = startTime + durationSecs;
			var rotation1 = isTransitioningToOrigin ? destinationRotation : originRotation;
			var rotation2 = isTransitioningToOrigin ? originRotation : destinationRotation;

			while (Time.time < endTime)
			{
				var relativeProgress = Mathf.InverseLerp(startTime, endTime, Time.time);
				// Euler angles are lerped per component, so going from 350 to 10 degrees turns the
				// long way, through 180, rather than 20 degrees.
				transform.localRotation = Quaternion.Euler(Vector3.Lerp(rotation1, rotation2, relativeProgress));
				yield return new WaitForEndOfFrame();
			}

			// Snaps to the exact target, because the loop can exit with progress just below one.
			transform.localRotation = Quaternion.Euler(rotation2);

			if (!loop)
				yield break;

			yield return new WaitForSeconds(loopDelaySecs);
			isTransitioningToOrigin = !isTransitioningToOrigin;
			yield return Rotate();
		}
	}
}
