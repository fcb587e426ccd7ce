using UnityEngine;

namespace QualatraLevelManager
{
	/// <summary>
	/// Level progress by group, kept in PlayerPrefs. The current group, the current level and the last
	/// unlocked level of a group are 1 until set; stars are 0 until kept.
	/// </summary>
	public static class LevelManager
	{

		#region Public Member Methods

		public	static int                              GetCurrentGroup                     ()
		{
			return PlayerPrefs.GetInt ("CurrentGroup", 1);
		}

		public	static int                              GetCurrentLevelInCurrentGroup       ()
		{
			return PlayerPrefs.GetInt ("CurrentLevel" + GetCurrentGroup (), 1);
		}

		public	static void                             SetCurrentLevelInCurrentGroup       (int level)
		{
			PlayerPrefs.SetInt ("CurrentLevel" + GetCurrentGroup (), level);
		}

		public	static int                              GetLevelsCountInGroup               (int group)
		{
			// Every group has 18 levels, the last level that EventManager and GUIEvent name.
			return 18;
		}

		public	static int                              GetLastUnlockedLevelInGroup         (int group)
		{
			return PlayerPrefs.GetInt ("LastUnlockedLevel" + group, 1);
		}

		/// <summary>
		/// The group's last unlocked level rises to level; it never falls.
		/// </summary>
		public	static void                             UnlockNextLevelInGroup              (int group, int level)
		{
			if (level > GetLastUnlockedLevelInGroup (group))
			{
				PlayerPrefs.SetInt ("LastUnlockedLevel" + group, level);
			}
		}

		public	static void                             UnlockGroup                         (int group)
		{
			PlayerPrefs.SetInt ("GroupUnlocked" + group, 1);
		}

		public	static int                              GetStars                            (int group, int level)
		{
			return PlayerPrefs.GetInt ("Stars" + group + "_" + level, 0);
		}

		#endregion
	}
}
