/*
 * Handles a tap on one level button: it parses the level number, stores it, starts loading
 * gameplay through the parent MissionSubUIController and moves the pressed highlight to this
 * button. Start must run first, because it caches the LevelsUIController of the city prefab and
 * hides the description panel.
 */
using UnityEngine;

public class LevelClick : MonoBehaviour {
		
	public string levelHeading=string.Empty;
	public string levelDes=string.Empty;

	GameObject level_heading_lbl;
	GameObject 	level_des_lbl;
	public GameObject 	Level_Des_Panel;
	GameObject 	reward_coins;
	
	public string LevelNumber=string.Empty;
	public string RewardCoins=string.Empty;
	
	LevelsUIController levelUIControllerInstance;

	void Start () {
		levelUIControllerInstance = GameObject.Find("City_"+MissionController.Instance.selectedMission).GetComponent<LevelsUIController>();
		Level_Des_Panel = GameObject.Find("LevelsDescription_Panel");	
		Level_Des_Panel.GetComponent<UIPanel>().alpha=0;
	}
	
	
	 public  void LevelClicked()
    {
		// LevelNumber must hold "_" followed by an integer: "Level_3" gives selectedLevel 3 and
		// lights LevelBtnPressedArray[2].
		string[]tempArray=LevelNumber.Split('_');
		
		PlayerPrefs.SetString("CurrentLevelClicked",LevelNumber);
        MissionController.Instance.selectedLevel = System.Convert.ToInt32(tempArray[1]);
		AssignLevelDescription();	

		levelUIControllerInstance.DisableAllPressedImg();
		int tempLevelNumber=MissionController.Instance.selectedLevel;
		tempLevelNumber--;
		levelUIControllerInstance.LevelBtnPressedArray[tempLevelNumber].SetActive(true);


    }

	void AssignLevelDescription(){
		gameObject.GetComponentInParent<MissionSubUIController>().load_level();
	}
}
