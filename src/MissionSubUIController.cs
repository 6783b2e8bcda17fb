/*
 * Builds the level-select scene for the chosen mission by instantiating the "UIPrefab/City_"+n
 * prefab under this object, and keeps its LevelsUIController for the arrow buttons. Starting a
 * level shows the loading screen, asks an ad object for an interstitial if one exists, and loads
 * the GamePlay scene.
 */
using UnityEngine;

public class MissionSubUIController : MonoBehaviour {

	LevelsUIController levelsUIControllerInstance;

	public GameObject TimerLbl;
	public GameObject LevelStartBtn;
	public GameObject energy_Panel;
	public GameObject Level_Des_Panel;
	public GameObject topBar;
	public GameObject loadingScreen;

	// Use this for initialization
	void Start () {
		InitializeCityMissions();		
	}

	void InitializeCityMissions(){
		int missionNumber = MissionController.Instance.selectedMission;
		Debug.Log("missionNumber "+ missionNumber);
		
		GameObject panel_Instance = Instantiate(Resources.Load("UIPrefab/City_"+missionNumber)) as GameObject;
		panel_Instance.transform.parent = transform;
		panel_Instance.transform.localScale = Vector3.one;
		// The instance is renamed to drop Unity's "(Clone)" suffix, because LevelClick finds it by
		// the exact name "City_"+mission.
		panel_Instance.name="City_"+missionNumber;
		levelsUIControllerInstance=panel_Instance.GetComponent<LevelsUIController>();		
	}
	
	public void LeftArrowClicked(){
		// The counter must change before UpdatePanel reads it.
		levelsUIControllerInstance.LeftArrowClickUpdatePanelCounterValue();
		levelsUIControllerInstance.UpdatePanel();
	}
	
	public void RightArrowClicked(){
		levelsUIControllerInstance.RightArrowClickUpdatePanelCounterValue();
		levelsUIControllerInstance.UpdatePanel();
	}
	
	public void BackBtnClicked(){
		Application.LoadLevel("MissionSelection");
	}
	
	public void NextBtnClicked(){
		
		Level_Des_Panel = GameObject.Find("LevelsDescription_Panel");
		if(Level_Des_Panel!=null)
		Level_Des_Panel.GetComponent<UIPanel>().alpha=0;
		topBar = GameObject.Find("TopBar");
		if(topBar!=null)
		topBar.GetComponent<UIPanel>().alpha=0;
		
		
		loadingScreen.SetActive(true);	
    	// The ad object is optional; without it the scene loads with no interstitial.
    	if(GameObject.Find("GoogleMobileAdsObj")!=null){
        	GameObject.Find("GoogleMobileAdsObj").SendMessage("ShowInterstitial");
    	}  
		EnergyCount();
	}
	
	void EnergyCount(){
		Application.LoadLevel("GamePlay");
	}

	/// <summary>
	/// Called by LevelClick. Unlike NextBtnClicked, it leaves the description panel and top bar as
	/// they are.
	/// </summary>
	public void load_level(){
		loadingScreen.SetActive(true);
		if(GameObject.Find("GoogleMobileAdsObj")!=null){
			GameObject.Find("GoogleMobileAdsObj").SendMessage("ShowInterstitial");
		} 
		Application.LoadLevel("GamePlay");
	}


	void InitializeEnergyPanel(){
		GameObject panel_Instance = Instantiate(Resources.Load("UIPrefab/EnergyRefill_Panel")) as GameObject;
		panel_Instance.transform.parent = transform;
		panel_Instance.transform.localScale = Vector3.one;
		
	}

}
