/*
 * Drives one city's level-select screen. On Start it unlocks as many level buttons as saved
 * progress allows. It keeps a page counter from 1 to 3, which the arrow handlers change before
 * UpdatePanel shows the matching panel. The pressed-image array works as a single highlight, since
 * every entry is hidden before one is shown.
 */
using UnityEngine;

public class LevelsUIController : MonoBehaviour {

	public GameObject mission_1_panel_1;
	public GameObject mission_1_panel_2;
	public GameObject mission_1_panel_3;
	int panelCounter;

	public Texture UnlockLevelImg;	
	public GameObject[] LevelBtnPressedArray;
	public GameObject[] LevelBtnArray;

	void Start ()
	{
		panelCounter=1;


		UpdateLevelsToUnlocked();
	}
	/// <summary>
	/// Disables all pressed image.
	/// </summary>
	public void DisableAllPressedImg(){
		for (int i=0; i<LevelBtnPressedArray.Length; i++) {
		LevelBtnPressedArray[i].SetActive(false);
		}
	}

	public void ShowSelectedLevel(int imgSelectedIndex){
		DisableAllPressedImg();
		LevelBtnArray[imgSelectedIndex].GetComponent<UITexture>().mainTexture=UnlockLevelImg;
		LevelBtnPressedArray[imgSelectedIndex].SetActive(true);
	}

	void UpdateLevelsToUnlocked(){
		// The count defaults to 1, so with no saved value only the first level opens; it must not
		// exceed LevelBtnArray.Length. Enabling the parent's BoxCollider is what makes a button
		// tappable.
		int TotalLevelsToUnlock=MissionController.Instance.GetTotalLevelsUnlockedOfSelectedMission();
		Debug.Log("TotalLevelsToUnlock "+TotalLevelsToUnlock);
		for(int i=0;i<TotalLevelsToUnlock;i++){
			LevelBtnArray[i].GetComponent<UITexture>().mainTexture=UnlockLevelImg;
			LevelBtnArray[i].transform.parent.GetComponent<BoxCollider>().enabled=true;
		}
	}

	public void RightArrowClickUpdatePanelCounterValue(){
		if(panelCounter!=3){
			panelCounter++;
		}
	}
	
	public void LeftArrowClickUpdatePanelCounterValue(){
		if(panelCounter!=1){
			panelCounter--;
		}
	}

	public void UpdatePanel(){
		// Only the neighbours of the current page are hidden, because the counter moves by one per
		// click: going from 3 to 2 hides pages 1 and 3.
		if(panelCounter==1){
			ShowPanel(mission_1_panel_1);
			HidePanel(mission_1_panel_2);
		}else if(panelCounter==2){
			ShowPanel(mission_1_panel_2);
			HidePanel(mission_1_panel_1);
			HidePanel(mission_1_panel_3);

		}else if(panelCounter==3){
			ShowPanel(mission_1_panel_3);
			HidePanel(mission_1_panel_2);
		}
	}

	void ShowPanel(GameObject missionPanelObj){
		missionPanelObj.SetActive(true);
		missionPanelObj.GetComponent<TweenRotation>().Play(true);
	}
	
	void HidePanel(GameObject missionPanelObj){
		missionPanelObj.SetActive(false);
		missionPanelObj.GetComponent<TweenRotation>().Play(false);
	}

}
