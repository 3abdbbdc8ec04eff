/*
 * Shakes its object for durationSecs by moving it each frame to a random offset, up to magnitude
 * in x and y, from the local position recorded in Awake. A new Shake first stops one already
 * running.
 */
using System.Collections;
using UnityEngine;

namespace Move
{
	public class CameraShaker : MonoBehaviour
	{
		[SerializeField]
		float durationSecs = 0.3f;
		[SerializeField]
		float magnitude = 0.2f;

		Vector3 originPosition;

		void Awake()
		{
			originPosition = transform.localPosition;
		}

		public void Shake()
		{
			StopAllCoroutines();
			StartCoroutine(ShakeCoroutine());
		}

		IEnumerator ShakeCoroutine()
		{
			var endTime = Time.time + durationSecs;

			while (Time.time < endTime)
			{
				transform.localPosition = originPosition + new Vector3(Random.Range(-magnitude, magnitude), Random.Range(-magnitude, magnitude), 0f);
				yield return null;
			}

			// The shake ends where it began.
			transform.localPosition = originPosition;
		}
	}
}
