/*
 * Shows a level's end, won or failed, with buttons to retry, go to the next level or return to the
 * levels screen. Show stores the level number that the listeners wired once in Awake read on
 * click, and Next appears only on a win.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

using Main;
using UniViewController;

namespace Move
{
	public class LevelResultDialog : MonoBehaviour
	{
		[SerializeField]
		GameObject newBestTimeMark;
		[SerializeField]
		Button retryButton;
		[SerializeField]
		Button nextButton;
		[SerializeField]
		Button levelsButton;

		int levelNumber;

		void Awake()
		{
			retryButton.onClick.AddListener(() => ReplaceLevel(new ViewControllerInfo("Level" + levelNumber)));
			nextButton.onClick.AddListener(OnNextButtonClick);
			// Levels finishes the ViewController found on the active scene's root objects, popping
			// that screen off the stack.
			levelsButton.onClick.AddListener(() => SceneManager.GetActiveScene().GetComponent<ViewController>().Finish());
		}

		public void ShowAsWin(int levelNumber, bool newBestTime)
		{
			Show(levelNumber, true, newBestTime);
		}

		public void ShowAsFail(int levelNumber)
		{
			Show(levelNumber, false, false);
		}

		void Show(int levelNumber, bool isWin, bool newBestTime)
		{
			this.levelNumber = levelNumber;
			gameObject.SetActive(true);
			nextButton.gameObject.SetActive(isWin);
			newBestTimeMark.SetActive(newBestTime);
		}

		void OnNextButtonClick()
		{
			// After the last level in the build the no-new-levels screen takes the level's place.
			var nextLevelName = "Level" + (levelNumber + 1);

			// Retry and Next replace the level on the stack instead of pushing, so the screen
			// below stays the same.
			ReplaceLevel(SceneUtils.IsIncludedInBuild(nextLevelName)
				? new ViewControllerInfo(nextLevelName)
				: NoNewLevelsViewController.BuildInfo());
		}

		static void ReplaceLevel(ViewControllerInfo info)
		{
			NavigationController.Instance.Replace(info);
		}
	}
}
