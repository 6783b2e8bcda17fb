/*
 * Keeps mission and level progress. The selected mission and level live on the singleton, while
 * unlock counts live in the PlayerPrefs keys "TotalMissionsUnlocked" and
 * "unlockedLevelsOfMission"+n, both defaulting to 1. UnLockedNextLevel advances them after a level
 * is cleared.
 */
using UnityEngine;

public class MissionController : Singleton<MissionController> {

	public int selectedMission = 1;
	public int selectedLevel = 1;
	/// <summary>
	/// Levels per mission, indexed by selectedMission-1, so selectedMission must be 1 or 2.
	/// </summary>
	private int[] TotalLevelsPerMission = new int[]{15,10};
    private int[] TotalLevelsPerMission1 = new int[]{10,4};
	public void Initialize () {
	
	}

	//total cities unlocked is incremented after the last city is unlocked.
	void incrementUnlockedMissions(){
		int TotalMissionsUnlocked=GetTotalUnlockedMissions();
		// Only finishing the newest unlocked mission opens another: mission 1 with one mission
		// unlocked gives TotalMissionsUnlocked 2 and opens level 1 of mission 2.
		if(selectedMission==TotalMissionsUnlocked){
			TotalMissionsUnlocked++;
			PlayerPrefs.SetInt("TotalMissionsUnlocked",TotalMissionsUnlocked);			
			PlayerPrefs.SetInt("unlockedLevelsOfMission"+TotalMissionsUnlocked,1);				
		}
	}

	//Get the total cities that are unlocked till now
	public int GetTotalUnlockedMissions(){
		return PlayerPrefs.GetInt("TotalMissionsUnlocked",1);
	}

	//get the total levels of the selected mission
	public int GetTotalLevelsUnlockedOfSelectedMission(){
		Debug.Log("Total "+PlayerPrefs.GetInt("unlockedLevelsOfMission"+selectedMission,1));
		return PlayerPrefs.GetInt("unlockedLevelsOfMission"+selectedMission,1);
	}

	//get the total levels in selected mission
	public int GetTotalLevelsInSelectedMission(){
		return TotalLevelsPerMission[selectedMission-1];
	}
	
	void IncrementLevelsUnlockedOfSelectedMission(int val){
		int TotalLevelsUnlockedOfSelectedMission=GetTotalLevelsUnlockedOfSelectedMission();
		TotalLevelsUnlockedOfSelectedMission+=val;
		PlayerPrefs.SetInt("unlockedLevelsOfMission"+selectedMission,TotalLevelsUnlockedOfSelectedMission);
		Debug.Log("after set value "+ GetTotalLevelsUnlockedOfSelectedMission());
	}

	public void UnLockedNextLevel(){
		// A random reward from 1000 to 1499 is set first, and it stays when an older, replayed
		// level is cleared.
		PlayerPrefs.SetInt("CoinRewards",Random.Range(1000,1500));

		Debug.Log(" a "+TotalLevelsPerMission1[selectedMission-1]);       
		Debug.Log("b "+GetTotalUnlockedMissions() );
		Debug.Log("c "+GetTotalLevelsUnlockedOfSelectedMission());
		Debug.Log("selectedMission "+selectedMission);       
		Debug.Log("selectedLevel "+selectedLevel);  
		
		// Progress advances only when the cleared level is the newest unlocked one. Below the
		// mission's total, it opens one level and pays 4000+500*l, where mission 2 adds 15 to l,
		// so mission 2 level 3 pays 13000. At the last level it opens the next mission instead.
		if (selectedMission <= GetTotalUnlockedMissions() && selectedLevel == GetTotalLevelsUnlockedOfSelectedMission ()) {			
				if (selectedLevel < TotalLevelsPerMission [selectedMission - 1]) {
					IncrementLevelsUnlockedOfSelectedMission (1);			
					if (selectedMission == 1) {								
						int l = selectedLevel;
						PlayerPrefs.SetInt("CoinRewards",4000+(l*500));
																	
					} else if (selectedMission == 2) {
						int l = selectedLevel + 15;
						PlayerPrefs.SetInt("CoinRewards",4000+(l*500));
						
					} 
					Debug.Log ("aaa" + GetTotalLevelsUnlockedOfSelectedMission ());
				} else {
					incrementUnlockedMissions ();
			}
			
		}
	}
}
