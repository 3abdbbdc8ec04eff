/*
 * Waits one second of scaled game time after Awake, then replaces itself in the navigation stack
 * with the main view controller.
 */
using System.Collections;
using UnityEngine;

using Move;
using UniViewController;

namespace DefaultNamespace
{
	public class SplashViewController : BaseViewController
	{
		protected override void Awake()
		{
			base.Awake();
			
			StartCoroutine(DelayStart());
		}

		IEnumerator DelayStart()
		{
			yield return new WaitForSeconds(1);
			
			NavigationController.Replace(MainViewController.BuildInfo());
		}
	}
}
