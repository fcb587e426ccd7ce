/*
 * Static event hub: enterState and nextScene forward a call to whatever handlers are subscribed
 * and do nothing when none are.
 */
using UnityEngine;

public static class GameManager
{
		public delegate void EnterState (string stateID);
		public static event EnterState onEnterState;

		public delegate void OnNextScene ();
		public static event OnNextScene onNextScene;

		public static void enterState (string stateID)
		{
				if (onEnterState != null) {
						onEnterState (stateID);
				}
		}

		public static void nextScene ()
		{
				if (onNextScene != null) {
						onNextScene ();
				}
		}

}
