namespace QualatraLevelCompleted
{
	/// <summary>
	/// What the LEVEL_COMPLETED screen shows: whether the level was won and how long it counts points.
	/// GUIManager sets both before it instantiates the screen.
	/// </summary>
	public static class LevelCompleted
	{

		#region Public Member Declarations

		public	static float                                secondsCountPoints;
		public	static bool                                 success;

		#endregion
	}
}
