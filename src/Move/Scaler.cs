/*
 * Scales the object from the local scale it has at StartAnimation to a serialized target over
 * durationSecs, after delaySecs. With loop on, each leg pauses, flips direction and recurses,
 * alternating between the two scales until StopAnimation stops every coroutine on this component.
 */
using System.Collections;
using UnityEngine;

namespace Move
{
	public class Scaler : MonoBehaviour
	{
		[SerializeField] private Vector3 destionationScale;
		[SerializeField] private float delaySecs = 0.25f;
		[SerializeField] private float durationSecs = 0.25f;
		[SerializeField] private bool loop;
		[SerializeField] private float loopDelaySecs;
		private Vector3 originScale;
		/// <summary>
		/// Not reset by StartAnimation, so a restart after a stopped loop may begin by heading back
		/// toward the origin.
		/// </summary>
		private bool isTransitioningToOrigin;

		public void StartAnimation()
		{
			originScale = transform.localScale;
			StartCoroutine(ScaleWithDelay());
		}

		public void StopAnimation()
		{
			StopAllCoroutines();
		}

		private IEnumerator ScaleWithDelay()
		{
			yield return new WaitForSeconds(delaySecs);
			yield return Scale();
		}

		private IEnumerator Scale()
		{
			var startTime = Time.time;
			var endTime = startTime + durationSecs;
			var scale1 = isTransitioningToOrigin ? destionationScale : originScale;
			var scale2 = isTransitioningToOrigin ? originScale : destionationScale;

			while (Time.time < endTime)
			{
				// Progress runs from 0 at start to 1 at end; with durationSecs 0.25 and 0.1 s
				// elapsed, it is 0.4.
				var relativeProgress = Mathf.InverseLerp(startTime, endTime, Time.time);
				transform.localScale = Vector3.Lerp(scale1, scale2, relativeProgress);
				yield return new WaitForEndOfFrame();
			}

			transform.localScale = scale2;

			if (!loop)
				yield break;

			yield return new WaitForSeconds(loopDelaySecs);
			// Flipping before recursing swaps start and end for the next leg.
			isTransitioningToOrigin = !isTransitioningToOrigin;
			yield return Scale();
		}
	}
}
