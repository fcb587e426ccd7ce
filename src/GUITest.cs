/*
 * Draws a debug button that unlocks groups 0 to 4 and calls UnlockNextLevelInGroup for levels 0 to
 * 20 of each.
 */
using UnityEngine;
using QualatraLevelManager;
public class GUITest : MonoBehaviour {
	
	
	void OnGUI() {
		
		GUILayout.BeginHorizontal();
		if(GUILayout.Button("Unlock All")) {
			for (int a=0; a<5; a++) {
				LevelManager.UnlockGroup(a);
				for (int b=0; b<21; b++) {
					LevelManager.UnlockNextLevelInGroup(a, b);
			}
		}
		}
		GUILayout.EndHorizontal();
	}
}
