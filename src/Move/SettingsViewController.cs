/*
 * Settings screen that starts its slider at the camera's current orthographic size and shows a
 * localized description. Saving marks the first launch as done, stores the camera size, and
 * finishes the screen.
 */
using System;

using UnityEngine;
using UnityEngine.UI;

using Move;

using ResourceIndexer;
using UniViewController;
using R = ResourceIndexer.Generated.R;
using Resources = ResourceIndexer.Resources;

namespace Move
{
	public class SettingsViewController : BaseViewController
	{
		public new static ViewControllerInfo BuildInfo()
		{
			return new ViewControllerInfo("Settings");
		}

		[SerializeField]
		Camera mainCamera;
		
		[SerializeField]
		Slider slider;
		[SerializeField]
		Text descriptionText;

		protected override void Awake()
		{
			base.Awake();
			
			slider.value = mainCamera.orthographicSize;
			descriptionText.text = Resources.GetString(R.String.Description);
		}

		public void OnSaveButtonClick()
		{
			PrefsManager.SetFirstLaunchPerformed();
			// The size is read from the camera, not the slider, so whatever changed the camera's
			// size is what gets persisted.
			PrefsManager.SetCameraOrthographicSize(mainCamera.orthographicSize);

			Finish();
		}
	}
}
