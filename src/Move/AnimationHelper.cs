/*
 * Plays the attached Animation component's default clip and stops every other clip that component
 * was playing.
 */
using UnityEngine;

using Move;

namespace Move
{
	public class AnimationHelper : MonoBehaviour
	{
		public void Play()
		{
			var animation = GetComponent<Animation>();
			animation.Play(PlayMode.StopAll);
		}
	}
}
