/*
 * Runs the city-selection screen. Start hides the lock overlay and enables the collider of each
 * unlocked city. A city tap shows an ad, resets the unlocked cities' textures, stores the mission
 * number on MissionController, marks the tapped city and loads the level-select scene. City
 * indexes here start at 0, while mission numbers start at 1.
 */
using UnityEngine;

public class MissionSelectionUIController : MonoBehaviour {

	public GameObject city_Description_Panel;
	public GameObject city_Heading_Lbl;
	public GameObject city_Des_Lbl;
	
	public GameObject[] AllCities;
	public Texture[] textures;
	
	public GameObject[] AllCitiesLocked;
	/// <summary>
	/// Headings and cityDesArray share the city index. cityDesArray is filled in Start because
	/// field initialisers can't read the instance strings city0_des and city1_des.
	/// </summary>
	private string[] cityHeadingArray=	new string[]{"Port Marlyebone","Freeport"};
	private string[] cityDesArray;
	
	string city0_des="Once a peaceful city, Port Marlyebone is now operated by foreign mafia, drug traders and grabbers. They control the streets, while citizens live in fear. The government has hired you to retake and rebuild the glory of this city. God Speed!";
    string city1_des="The Government has assigned you to Freeport, an ill-famed terminus for the international drug trade. Assist law enforcement agencies in tackling crime, drug trade and extortion.";
	
	GameObject last_mission_click;

	public GameObject cityName_Lbl;

	// Use this for initialization
	void Start () {
		
		cityDesArray=new string[]{city0_des,city1_des};
		CitiesUIsToUnlock();
	}

	
	public void NextBtnClicked(){
		Application.LoadLevel("MissionSubSelection");
	}
	
	public void BackBtnClicked(){
		Application.LoadLevel("MainMenu");
	}



	public void City_0_Clicked(){
		GoogleMobileAdsImplement.Instace.ShowUnityAds();
		DeSelectMissionImage();
		MissionController.Instance.selectedMission=1;
		
		AllCities[0].GetComponent<UITexture>().mainTexture=textures[1];
		AssignCityName("Port Marlyebone");
       
		Application.LoadLevel("MissionSubSelection");
	}
	
	public void City_1_Clicked(){
		GoogleMobileAdsImplement.Instace.ShowUnityAds();
		DeSelectMissionImage();
        MissionController.Instance.selectedMission = 2;
		
		AllCities[1].GetComponent<UITexture>().mainTexture=textures[3];
		AssignCityName("Freeport");
		
		Application.LoadLevel("MissionSubSelection");
	}
	
	void DeSelectMissionImage(){
        for (int i=0; i<AllCities.Length; i++) {
            // Only unlocked cities are reset, so locked ones keep their own texture.
            if (MissionController.Instance.GetTotalUnlockedMissions() > i)
                AllCities[i].GetComponent<UITexture>().mainTexture=textures[0];
        }
	}

	void CityDescriptionShow(int cityIndex){

			city_Description_Panel.SetActive(true);

			// Index 0 or 1 fills the labels; any other index opens the panel with its previous
			// text.
			switch(cityIndex){
			case 0:
                city_Heading_Lbl.GetComponent<UILabel>().text = cityHeadingArray[cityIndex];
                city_Des_Lbl.GetComponent<UILabel>().text = cityDesArray[cityIndex];
                break;
			case 1:
                city_Heading_Lbl.GetComponent<UILabel>().text = cityHeadingArray[cityIndex];
                city_Des_Lbl.GetComponent<UILabel>().text = cityDesArray[cityIndex];
                break;
			}
	}

	void CitiesUIsToUnlock(){

		// The saved count must not exceed the length of AllCitiesLocked or AllCities; with the
		// default of 1, only city 0 opens.
		int cty=MissionController.Instance.GetTotalUnlockedMissions();
        MonoBehaviour.print("totalcitiesToUnloack: " + cty);
		for(int i=0;i<cty;i++){
			AllCitiesLocked[i].SetActive(false);
			AllCities[i].GetComponent<BoxCollider>().enabled=true;
		}
	}

	void AssignCityName(string cityName){
		cityName_Lbl.GetComponent<UILabel>().text= cityName;
	}
}
