using UnityEngine;

public static class GameConfig
{
		/// <summary>
		/// Pausing stops game time; resuming lets it run at normal speed again.
		/// </summary>
		public static void setPaused (bool paused)
		{
				Time.timeScale = paused ? 0.0f : 1.0f;
		}

}
