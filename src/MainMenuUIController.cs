/*
 * Runs the main menu. On Start it records the first-run time, greys out the remove-ads button if
 * that purchase is saved, and finds the sound, in-app and analytics objects by name or tag. It
 * also starts analytics and launch tracking once per process through static flags. Button handlers
 * play a click sound and then load a scene, spawn a settings prefab, show the quit panel with an
 * ad, or open store pages. Purchase results arrive through OpenIABEventManager.uiCallBack, which
 * is subscribed only while this object is enabled.
 */
using UnityEngine;

public class MainMenuUIController : MonoBehaviour {
	
	MusicControllerUI musicControllerInstance;

    public TweenPosition BottonBarTweener;

    OpenIABTest openIAB;
	public GameObject quitPanel;
	
	public GameObject RemoveAds;
	
	public static bool is_analytics =false;
	public GoogleAnalyticsV3 ref_analytics;

	static bool isCalled;

	static int i = 1;
	
	void OnEnable() {
		OpenIABEventManager.uiCallBack+=inAppSuccessCB;
	}
	void OnDisable() {
		OpenIABEventManager.uiCallBack-=inAppSuccessCB;   
	}
	
	/// <summary>
	/// Only id 0 is handled and any other id is ignored. On id 0 the flag is saved, the button is
	/// disabled, achievement 0 is unlocked, a congratulation panel is spawned and
	/// CollectRewardIndex is reset to 0.
	/// </summary>
	public void inAppSuccessCB(int id){
		switch (id) {
		
		case 0://RemoveAds
			print (" CB Succces removeAdds");
			// Saved before UIRemoveAds, so the button is disabled at once and on every later Start.
			PlayerPrefs.SetInt("RemoveAdsStatus",1);
			UIRemoveAds();
			AchievementUnlocked();		

			InitializeCongratsPanel();

			PlayerPrefs.SetInt("CollectRewardIndex",0);
			break;
			
			
		default:
			break;
		}
	}	


	void AchievementUnlocked(){
		// The check makes this a one-time unlock: a second purchase callback finds ach_0 already
		// set to 1 and writes nothing.
		if(PlayerPrefs.GetInt("ach_"+0,0)==0){
			PlayerPrefs.SetInt("ach_"+0,1);
			PlayerPrefs.SetInt("ach_unlocked_"+0,1);
		}
	}

	void InitializeCongratsPanel(){
		// The panel is parented to this menu with unit scale so it lays out in the menu's UI
		// space. Its labels read 2 and 200, and its two icons are placed side by side.
		GameObject cPanel = Instantiate(Resources.Load("UIPrefab/CongratulationPanel")) as GameObject;
		cPanel.transform.parent = transform;
		cPanel.transform.localScale = Vector3.one;
		cPanel.GetComponent<CongratulationPanel>().jem.SetActive(true);
		cPanel.GetComponent<CongratulationPanel>().coin.SetActive(true);
		cPanel.GetComponent<CongratulationPanel>().jem_lbl.GetComponent<UILabel>().text=System.Convert.ToString(2);
		cPanel.GetComponent<CongratulationPanel>().coin_lbl.GetComponent<UILabel>().text=System.Convert.ToString(200);
		cPanel.GetComponent<CongratulationPanel>().jem.transform.localPosition=new Vector3(115,-36,0);
		cPanel.GetComponent<CongratulationPanel>().coin.transform.localPosition=new Vector3(-50,-36,0);
	}
	void UIRemoveAds(){
		if( PlayerPrefs.GetInt("RemoveAdsStatus",0)==1){
			RemoveAds.transform.parent.GetComponent<BoxCollider>().enabled=false;
			RemoveAds.GetComponent<UISprite>().color=new Color(25f,25f,25f,255);
		}
	}


	void Awake() 
	{
	
	}

	// Use this for initialization
	void Start () {

		// Written only when the key is absent, so it keeps the first launch time; Convert.ToInt32
		// rounds the double seconds to an int.
		if (!PlayerPrefs.HasKey("InitialTimeInSeconds")) {
			Debug.Log("HasKey init" );
			PlayerPrefs.SetInt("InitialTimeInSeconds", System.Convert.ToInt32(TimeInSeconds()));
		}

		UIRemoveAds();
	
		musicControllerInstance = GameObject.Find("SoundManager").GetComponent<MusicControllerUI>();

		GameObject objInApp =GameObject.FindGameObjectWithTag("InApp");
		if(objInApp!=null){
			
			openIAB = objInApp.GetComponent<OpenIABTest>();
		}
		
		if(GameObject.FindGameObjectWithTag("Analytics")!=null){
			ref_analytics=GameObject.FindGameObjectWithTag("Analytics").GetComponent<GoogleAnalyticsV3>();
		}
		// is_analytics and isCalled are static, so returning to the main menu logs the screen
		// again but does not restart the session or repeat launch tracking.
		if(!is_analytics){
			is_analytics=true;
			if(ref_analytics!=null){
			ref_analytics.StartSession();}
		}
		if(ref_analytics!=null){
		ref_analytics.LogScreen("Mainmenu");
		}
		
		if(!isCalled){
			AppsFlyer.setAppsFlyerKey ("YOUR_APPSFLYER_DEV_KEY"); 
			
			AppsFlyer.trackAppLaunch ();
            isCalled=true;
		}

	}
	
	public double TimeInSeconds() {
		System.DateTime START_TIME = new System.DateTime (1970, 1, 1,8, 0, 0, System.DateTimeKind.Utc);
		return (System.DateTime.UtcNow - START_TIME).TotalSeconds;
	}

	public void OptionMenuShow()
	{
		musicControllerInstance.playBtnClickSound();
		OptionMenuInitialize();
	}

	public void PlayBtnClicked()
	{
		musicControllerInstance.playBtnClickSound();
		
		Application.LoadLevel("MissionSelection");
	}
	
	public void HideBottonBar()
	{

	}
	
	public void ShowBottonBar()
	{
		BottonBarTweener.Play(true);
	}
	
	void OptionMenuInitialize()
	{
		GameObject optionMenuPanel = Instantiate(Resources.Load("UIPrefab/SettingsOptions"),transform.position,transform.rotation) as GameObject;
		optionMenuPanel.transform.parent=transform;
		optionMenuPanel.transform.localScale = Vector3.one;
	}

	public void removeAds(){
		// openIAB stays null when Start found no object tagged InApp.
		openIAB.purchaseRemoveAdds();
	}

	public void share_button()
	{
		
	}

	public void rate_button()
	{
		
	}

    public void QuitButtonClicked()
    {
        quitPanel.SetActive(true);
        GoogleMobileAdsImplement.Instace.ShowUnityAds();

    }

	public void link_1()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.gallevio.gunship.gunner.battlefield.google");
	}

	public void link_2()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.gallevio.quad.crazytraffic.racinggames");
	}

	public void link_3()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.gallevio.navy.army.convoy.ambush.google");
	}
	
}
