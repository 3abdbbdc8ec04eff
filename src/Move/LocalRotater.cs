using UnityEngine;

namespace Move
{
	/// <summary>
	/// While enabled, turns its transform about its own z axis at Speed degrees a second.
	/// </summary>
	public class LocalRotater : MonoBehaviour
	{
		[SerializeField]
		public float Speed = 200f;

		void Update()
		{
			var angles = transform.localRotation.eulerAngles;
			angles.z += Speed * Time.deltaTime;
			transform.localRotation = Quaternion.Euler(angles);
		}
	}
}
