/*
 * Moves the object in local space from where it sits at StartAnimation to a serialized target over
 * durationSecs, after delaySecs. With loop on, each leg ends with a pause and a direction flip,
 * and the coroutine recurses until StopAnimation.
 */
using System.Collections;
using UnityEngine;

public class Translater : MonoBehaviour
{
	[SerializeField] private Vector3 destinationPosition;
	[SerializeField] private float delaySecs = 0.25f;
	[SerializeField] private float durationSecs = 0.25f;
	[SerializeField] private bool loop;
	[SerializeField] private float loopDelaySecs;
	private Vector3 originPosition;
	private bool isTransitioningToOrigin;

	public void StartAnimation()
	{
		originPosition = transform.localPosition;
		StartCoroutine(TranslateWithDelay());
	}

	public void StopAnimation()
	{
		StopAllCoroutines();
	}

	public void SetDurationSecs(float durationSecs)
	{
		// Only legs started afterwards see the new value, because each leg reads durationSecs once
		// to compute endTime.
		this.durationSecs = durationSecs;
	}

	private IEnumerator TranslateWithDelay()
	{
		yield return new WaitForSeconds(delaySecs);
		yield return Translate();
	}

	private IEnumerator Translate()
	{
		var startTime = Time.time;
		// With durationSecs 0, endTime equals startTime, so the while loop is skipped and the
		// object jumps straight to the end position.
		var endTime = startTime + durationSecs;
		var pos1 = isTransitioningToOrigin ? destinationPosition : originPosition;
		var pos2 = isTransitioningToOrigin ? originPosition : destinationPosition;

		while (Time.time < endTime)
		{
			var relativeProgress = Mathf.InverseLerp(startTime, endTime, Time.time);
			transform.localPosition = Vector3.Lerp(pos1, pos2, relativeProgress);
			yield return new WaitForEndOfFrame();
		}

		transform.localPosition = pos2;

		if (!loop)
			yield break;

		yield return new WaitForSeconds(loopDelaySecs);
		isTransitioningToOrigin = !isTransitioningToOrigin;
		yield return Translate();
	}
}
