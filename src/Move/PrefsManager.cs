/*
 * Stores all game progress and settings in PlayerPrefs under fixed key names. Per-level entries
 * append the level number to a prefix, so level 7's best time uses "LevelBestTime_7". Best times
 * go through SecurePlayerPrefs with that level's key and IV from LevelKeys. Every other entry is
 * plain.
 */
using System.Security.Cryptography;
using UnityEngine;

using Move;

namespace Move
{
	public static class PrefsManager
	{
		const string FirstLaunchKey = "FirstLaunch";
		
		const string TutorialCompletedKey = "TutorialCompleted";

		const string CameraOrthographicSizeKey = "CameraOrthographicSize";
		
		const string LevelBestTimeKey = "LevelBestTime_";
		const string LevelPlayed = "LevelPlayed_";

		const string LevelInfoShownKey = "LevelInfoShown_";
		
		public static bool IsFirstLaunch()
		{
			// A missing key reads as 0, so this stays true until SetFirstLaunchPerformed writes 1.
			return PlayerPrefs.GetInt(FirstLaunchKey) == 0;
		}
		
		public static void SetFirstLaunchPerformed()
		{
			PlayerPrefs.SetInt(FirstLaunchKey, 1);
		}
		
		public static bool IsTutorialCompleted()
		{
			return PlayerPrefs.GetInt(TutorialCompletedKey) > 0;
		}

		public static void SetTutorialCompleted()
		{
			PlayerPrefs.SetInt(TutorialCompletedKey, 1);
		}
		
		public static float GetCameraOrthographicSize()
		{
			return PlayerPrefs.GetFloat(CameraOrthographicSizeKey, 5f);
		}
		
		public static void SetCameraOrthographicSize(float cameraOrthographicSize)
		{
			PlayerPrefs.SetFloat(CameraOrthographicSizeKey, cameraOrthographicSize);
		}
		
		public static int GetLevelBestTimeMillis(int levelNumber)
		{
			// Returns -1 when nothing is stored, which callers treat as "no best time yet".
			return SecurePlayerPrefs.GetInt(LevelBestTimeKey + levelNumber, 
				defaultValue: -1,  
				secretKey: LevelKeys.GetKey(levelNumber), 
				secretIV: LevelKeys.GetIV(levelNumber));
		}
		
		public static bool HasLevelBestTimeMillis(int levelNumber)
		{
			return SecurePlayerPrefs.HasKey(LevelBestTimeKey + levelNumber);
		}
		
		public static void SetLevelBestTimeMillis(int levelNumber, long timeMillis)
		{
			// The cast to int keeps only the low 32 bits, so only times below int.MaxValue
			// milliseconds (about 24.8 days) are stored as given.
			SecurePlayerPrefs.SetInt(LevelBestTimeKey + levelNumber, (int) timeMillis, 
				secretKey: LevelKeys.GetKey(levelNumber), 
				secretIV: LevelKeys.GetIV(levelNumber));
		}

		public static bool IsLevelPlayed(int levelNumber)
		{
			// Only the key's presence matters; the stored value 1 is never read.
			return PlayerPrefs.HasKey(LevelPlayed + levelNumber);
		}
		
		public static void SetLevelPlayed(int levelNumber)
		{
			PlayerPrefs.SetInt(LevelPlayed + levelNumber, 1);
		}
		
		public static bool HasShownLevelInfo(int levelNumber)
		{
			return PlayerPrefs.HasKey(LevelInfoShownKey + levelNumber);
		}
		
		public static void SetLevelInfoShown(int levelNumber)
		{
			PlayerPrefs.SetInt(LevelInfoShownKey + levelNumber, 1);
		}
	}
}
