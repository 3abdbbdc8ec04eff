/*
 * Reports whether a scene of the given name is in the build list, matching each path by suffix and
 * ignoring build index zero.
 */
using UnityEngine.SceneManagement;

namespace Move
{
	public static class SceneUtils
	{
		public static bool IsIncludedInBuild(string sceneName)
		{
			// Eg: "/Level_1010.unity"
			var targetSceneSuffix = $"/{sceneName}.unity";

			// skip i=0, which is the base scene
			for (var i = 1; i < SceneManager.sceneCountInBuildSettings; i++)
			{
				var scenePath = SceneUtility.GetScenePathByBuildIndex(i);
				// The leading slash in the suffix stops "Level_1" from matching
				// ".../MyLevel_1.unity".
				if (scenePath.EndsWith(targetSceneSuffix))
					return true;
			}

			return false;
		}
	}
}
