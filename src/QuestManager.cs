/*
 * Runs one quest session in a Unity scene. Start reads the saved tutorial flag and quest number,
 * and getQuest then loads that quest's targets and amounts from Quests, turns on the zone's enemy
 * group, moves the active player to the zone start, and plays a cutscene followed by an info box.
 * While startQuest is true, Update counts finished targets, runs the two countdowns and checks
 * each quest's completion rule; success adds 500 to the saved total, and QuestSuccessRoutine later
 * shows the success box, whose startNext advances the saved quest. reached, consumed and
 * targetKilled lower Amount entries and their on-screen labels. The remaining public methods are
 * UI handlers that swap panels and set Time.timeScale.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class QuestManager : MonoBehaviour
{
	/// <summary>
	/// Revive and StartOk index this array by gameplay.count, so with three slots that index must
	/// stay between 0 and 2 for those calls.
	/// </summary>
	public GameObject[] playerList = new GameObject[3];


	[HeaderAttribute ("GUIFunctions Variables")]
	private int scorecount;
	public Text textscr;
	public Image skipWindow;
	public Image pauseWindow;
	public Image infoBox;
	public Button infoBoxOk;
	public Image successBox;
	public Image gameOver;
	public Image rateBox;
	public Image questInfoPanel;
	/// <summary>
	/// Eatbar returns this; it is set false only on the call that empties the bar.
	/// </summary>
	private bool allowEat=true;
	/// <summary>
	/// Fill level of the eat bar, from 1 down in 0.2 steps; Eatbar refills it to 1 once it is
	/// spent.
	/// </summary>
	private float eatProgress=1;
	public Image Eat;
	public Image EatBAR;
	public Image fader;
	private PlayerInputControllerC playerClass;
	private bool showWindow;
	/// <summary>
	/// Start overwrites this from the "Tutorial" pref, so the inspector value has no lasting
	/// effect.
	/// </summary>
	public bool tutorial=true;
	public GameObject[] targets;
	private GameObject player;
	[HeaderAttribute ("QuestManager Variables")]
	public GameObject spider_arrow;
	public int questNum;

	/// <summary>
	/// Seconds left on the visible countdown that quests 8 and 9 use; timer lowers it once per
	/// second and the time-up branch sets it back to 140.
	/// </summary>
	private int timerCount=140;
	public GameObject zone1enemies;
	public GameObject zone2enemies;
	public GameObject zone3enemies;
	public GameObject zone4enemies;
	public GameObject zone5enemies;
	public GameObject zone6enemies;
	public GameObject zone7enemies;
	public GameObject zone8enemies;
	public GameObject zone9enemies;
	public GameObject zone10enemies;
	public GameObject freeQuestenemies;
	public GameObject[] randomObjects;
	private GameObject Enemies;
	public GameObject home2;
	public GameObject mate;
	public GameObject minimap;
	public GameObject childHorse1;
	public GameObject childHorse2;
	public GameObject CFPP;
	public GameObject[] arrow;

	public Text timerLabel;
	public Text timerText;
	public GameObject TargetPoint;
	public GameObject successTargetPoint;
	public GameObject[] points;
	public GameObject[] successPoints;
	public GameObject[] zonePositions;
	public GameObject[] players;
	public GameObject[] TrailParticle;
	public Material[] DestroyMaterials;
	public Canvas canvas;
	public GameObject CutSceneCam;

	[HideInInspector]
	public bool lastQuest;
	[HideInInspector]
	public bool carMission;
	[HideInInspector]
	public	int destinations;
	/// <summary>
	/// Lets only one timer coroutine run at a time: Update clears it when it starts one, and timer
	/// sets it again after a second.
	/// </summary>
	bool allowTimer;

	/// <summary>
	/// Current quest index; it also indexes scorecheck and CutsceneModel, so both arrays need an
	/// entry for every id that getQuest can set, 10 included in free mode.
	/// </summary>
	int questId;
	/// <summary>
	/// Target names, parallel by index to Amount; getQuest replaces both with the arrays that
	/// Quests returns.
	/// </summary>
	private string[] target=new string[9];
	[HideInInspector]
	public	int[] Amount=new int[12];

	/// <summary>
	/// QuestSuccessRoutine plays the two-step celebration only while this is true; disableEnemies
	/// sets it true.
	/// </summary>
	private  bool celebration=true;
	private string questStatement=string.Empty;
	public Image gameOverPanel;
	public GameObject SpawnPosition;
	public Image Notifier;
	public Image DialogB;
	public Image panel;
	private Vector3 pivot;
	/// <summary>
	/// Local y position for the next target row in the panel; setPivot lowers it and
	/// questProgression and TimeUpRoutine reset it to 190.13.
	/// </summary>
	private float pivotPoint=190.13f;
	public GameObject[] animals=new GameObject[3];
	public GameObject[] PointToTrigger;
	StatusC statusC;
	[HideInInspector]
	public int counter;
	CanvasScript canvasScript;
	QuestProgress qp;
	[HideInInspector]
	public bool pause;
	[HideInInspector]
	public bool celebrate;
	[HideInInspector]
	public bool death;
	[HideInInspector]
	public bool timeDeath;
	[HideInInspector]
	public bool startQuest;
	/// <summary>
	/// Second countdown, starting at 100; TimeRoutine lowers it by one per step and TimeUp fires
	/// when it is 1 or below.
	/// </summary>
	private double time = 100;
	private QuestProgress questProgress;
	public AudioClip successSound;
	public AudioClip failureSound;
	public int trigscore=0;
	/// <summary>
	/// Allows only one TimeRoutine at a time; TimeRoutine clears it on entry and sets it again when
	/// it finishes.
	/// </summary>
	private bool decreaseTime=true;
	/// <summary>
	/// Static, so the value is shared by every instance, but Start sets it back to 0 on each scene
	/// load.
	/// </summary>
	public static int score=0;
	public bool startok=true;
	/// <summary>
	/// Static and not cleared by Start, so the death count that GameOver uses carries across scene
	/// reloads until startNext resets it.
	/// </summary>
	public static int skip_count;
	public GameObject[] CutsceneModel;
	public GameObject playercfpp;
	public GameObject joystick;
	public EasyJoystick joystick1;
	public bool cutscenecomplete;
	public GameObject wtr;
	public GameObject parti1;
	public Transform pos;
	public bool runfast;
	public Button runfa;
	public AIsetC setc;
	public GameObject RCCCanvas;
	public GameObject ActivePlayer;
	public GameObject DestroyParticle;
	watchvideo wtchvid;
	JoystickEvent jse;
	public int unlockedcar;
	public int unlockedcar1;
	AIsetC aiset;
	/// <summary>
	/// Score goal for each quest, indexed by questId and shown in textscr as "score/goal".
	/// </summary>
	public int[] scorecheck;

	void Start ()
	{
		// Time.timeScale is global, so the 0 or 0.001 that an earlier panel left behind would
		// otherwise carry into this scene.
		Time.timeScale = 1;
		aiset = FindObjectOfType (typeof(AIsetC)) as AIsetC;
		wtchvid = FindObjectOfType (typeof(watchvideo)) as watchvideo;
		jse = FindObjectOfType (typeof(JoystickEvent)) as JoystickEvent;
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		death=false;
		celebrate=false;
		CutSceneCam.SetActive (false);
		canvasScript = FindObjectOfType (typeof(CanvasScript)) as CanvasScript;
		questProgress = FindObjectOfType (typeof(QuestProgress)) as QuestProgress;
		statusC = FindObjectOfType (typeof(StatusC)) as StatusC;
		qp = FindObjectOfType (typeof(QuestProgress)) as QuestProgress;
		zone1enemies.SetActive (false);
		zone2enemies.SetActive (false);
		lastQuest=false;
		score = 0;
		playerClass=FindObjectOfType (typeof(PlayerInputControllerC)) as PlayerInputControllerC;
		gameOver.gameObject.SetActive (false);
		// The model for the chosen character is picked from dogsactive by gameplay.count, and the
		// camera and minimap are pointed at it.
		ActivePlayer=GetComponent<dogsactive>().models[gameplay.count];
		GetComponent<dogsactive>().getActiveCamera().GetComponent<VehicleCamera>().target = ActivePlayer.transform;
		minimap.GetComponent<MapCanvasController>().playerTransform = ActivePlayer.transform;
		unlockedcar=PlayerPrefs.GetInt("car1");
		unlockedcar1=PlayerPrefs.GetInt("car2");
		// Only the value 1 turns the tutorial on. Otherwise the saved quest starts, and an unset
		// "Quest" pref gives 0.
		if (PlayerPrefs.GetInt("Tutorial") == 1) {
			tutorial = true; 
		}
		else {
			tutorial = false; 
		}
		if (tutorial) 
		{
			GetComponent<Tutorials>().tutorialOk ();
		}
		else
		{
			setQuestID(PlayerPrefs.GetInt("Quest"));
		}
		// The ad SDKs are set up only in Android device builds; every later ad call checks the
		// same condition before use.
		if( Application.platform == RuntimePlatform.Android && !Application.isEditor  )
		{
			UnityEngine.Advertisements.Advertisement.Initialize(Adpack.Unity_ID);
			admob.Admob.Instance().initAdmob(Adpack.AD_MOB_ID, Adpack.AD_MOB_INTERSTITIAL_ID);
			admob.Admob.Instance().showBannerRelative(admob.AdSize.SmartBanner, admob.AdPosition.TOP_CENTER, 0, "defaultBanner");
			admob.Admob.Instance().loadInterstitial();
			Heyzap.HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", Heyzap.HeyzapAds.FLAG_NO_OPTIONS);
			Heyzap.HZInterstitialAd.fetch();
			AppLovin.SetSdkKey(Adpack.apploving);
			AppLovin.InitializeSdk();
			AppLovin.SetUnityAdListener(gameObject.name);
			AppLovin.PreloadInterstitial();

		}

	}

	/// <summary>
	/// Add1 to Add5 each wait 1.5 seconds of scaled time and then show at most one interstitial,
	/// from the first of two providers that reports it is ready; they differ only in the pair and
	/// its order.
	/// </summary>
	IEnumerator Add1()
	{
		yield return new WaitForSeconds (1.5f);
		if (Application.platform == RuntimePlatform.Android && !Application.isEditor) {
			if (UnityEngine.Advertisements.Advertisement.IsReady ()) 
			{
				UnityEngine.Advertisements.Advertisement.Show ();
			}
			else if (admob.Admob.Instance().isInterstitialReady())
			{
				admob.Admob.Instance().showInterstitial();
			}
		}
	}
	IEnumerator Add2()
	{ 
		print ("Add1");
		yield return new WaitForSeconds (1.5f);
		if (Application.platform == RuntimePlatform.Android && !Application.isEditor) {
			
			if (AppLovin.HasPreloadedInterstitial ()) {
				AppLovin.ShowInterstitial ();

			} else if (Heyzap.HZInterstitialAd.IsAvailable ()) {
				Heyzap.HZInterstitialAd.Show ();
			}
		}
	}
	IEnumerator Add3()
	{
		yield return new WaitForSeconds (1.5f);
		if (Application.platform == RuntimePlatform.Android && !Application.isEditor) {
			if (admob.Admob.Instance ().isInterstitialReady ()) {
				admob.Admob.Instance ().showInterstitial ();
			} else if (UnityEngine.Advertisements.Advertisement.IsReady ()) {
				UnityEngine.Advertisements.Advertisement.Show ();
			}
		}
	}
	IEnumerator Add4()
	{
		yield return new WaitForSeconds (1.5f);
		if (Application.platform == RuntimePlatform.Android && !Application.isEditor) {
			if (Heyzap.HZInterstitialAd.IsAvailable ()) {
				Heyzap.HZInterstitialAd.Show ();
			}  else if (AppLovin.HasPreloadedInterstitial ()) {
				AppLovin.ShowInterstitial ();
			}
		}
	}
	IEnumerator Add5()
	{
		yield return new WaitForSeconds (1.5f);
		if (Application.platform == RuntimePlatform.Android && !Application.isEditor) {
			if (UnityEngine.Advertisements.Advertisement.IsReady ()) 
			{
				UnityEngine.Advertisements.Advertisement.Show ();
			} else if (AppLovin.HasPreloadedInterstitial ()) {
				AppLovin.ShowInterstitial ();
			}
		}
	}
	void Update ()
	{
		// The label updates only while score is at or below the goal, so with a goal of 200 a jump
		// from 150 to 250 leaves it showing "150/200".
		if (score <= scorecheck [questId]) {
			textscr.text = score + "/" + scorecheck [questId];
		}
		// On Android, Escape toggles the pause window and time scale in every state, whether or
		// not a quest is running.
		if (Application.platform == RuntimePlatform.Android )
		{
			if (Input.GetKeyDown (KeyCode.Escape)) 
			{
				if (pause) 
				{
					Time.timeScale = 1;
					pauseWindow.gameObject.SetActive (false);
				} 
				else 
				{
					Time.timeScale = 0;
					pauseWindow.gameObject.SetActive (true);
				}
				pause = !pause;
			}
		}
		if (!startok) {
			startok = true;
		}
		// The L key sets score to this quest's scorecheck value and clears counter.
		if (Input.GetKeyDown (KeyCode.L))
		{
			counter = 0;
			score = scorecheck [questId];
		}

		
		if (startQuest) {
			for (int a = 0; a < Amount.Length; a++) {
				if (Amount [a] == 0) {
					counter = counter + 1;
				}
			}
			if (Input.GetKeyDown (KeyCode.Escape)) 
			{
				if (Application.platform == RuntimePlatform.Android && !Application.isEditor) 
				{
					if (Heyzap.HZInterstitialAd.IsAvailable ()) 
					{
						Heyzap.HZInterstitialAd.Show ();
					} 
					else if (admob.Admob.Instance ().isInterstitialReady ()) 
					{
						admob.Admob.Instance ().showInterstitial ();
					}
				}
				// Off Android, pause only turns on while fewer than two targets are finished, and
				// Escape otherwise turns it off. On Android the pause window's handler flips it.
				else if (pause == false&&counter<2) 
				{
					pause = true;
				} 
				else 
				{
					pause = false;
				}
			}
			// Only quests 8 and 9 set allowTimer. Each pass starts one timer coroutine, and when
			// timerCount reaches 0 the collected items are removed, TimeUp restarts the quest and
			// the count returns to 140.
			if(allowTimer)
			{
				if(timerCount>0)
				{
					StartCoroutine("timer");
					timerText.text=timerCount.ToString();
					allowTimer=false;
				}
				else
				{
					allowTimer=false;
					GetComponent<CollectionQuest>().removeOnTimeUp();
					timerLabel.gameObject.SetActive(false);
					TimeUp();
					timerCount=140;
				}
			}
			// TimeRoutine lowers time by one and sets decreaseTime again. TimeUp runs once, because
			// decreaseTime stays false until TimeUpRoutine sets it again.
			if(!pause&&decreaseTime){
				if (time <= 1) {
					TimeUp ();
					decreaseTime = false;
				}
				else {
					StartCoroutine (TimeRoutine ());
				}
			}
			// Setting counter to the full length makes the "every target done" checks below pass
			// in this same frame.
			if (Input.GetKeyDown (KeyCode.L)) 
			{
				counter = Amount.Length;
				startQuest=true;
			}
			// Quests 0 to 10 finish on score alone (0:200, 1:180, 2:230, 3 to 9:280, 10:180), with
			// quest 4 also needing every amount at zero, and only while one of the two dogsactive
			// objects is active. Clearing startQuest first stops the check from firing again on
			// the next frame.
			if (questId == 0 && score >= 200) 
			{
				if (GetComponent<dogsactive> ().germanshepherds.gameObject.activeSelf || GetComponent<dogsactive>().spider.gameObject.activeSelf) 
				{
					startQuest = false;
					questSuccessfull ();
					print (score);
					StartCoroutine(Add1 ());
				}
			}
			if(questId == 1 && score>=180)
			{
				if (GetComponent<dogsactive> ().germanshepherds.gameObject.activeSelf || GetComponent<dogsactive>().spider.gameObject.activeSelf) 
				{
					startQuest = false;
					questSuccessfull();
					print (aiset.freeze);
					print (score);
					StartCoroutine(Add2 ());
				}
			}
			if(questId == 2 && score>=230){
				if (GetComponent<dogsactive> ().germanshepherds.gameObject.activeSelf || GetComponent<dogsactive>().spider.gameObject.activeSelf) 
				{
					startQuest = false;
					print (score);
					questSuccessfull ();
					StartCoroutine(Add3 ());
				}
			}
			if(questId == 3 && score>=280)
			{
				if (GetComponent<dogsactive> ().germanshepherds.gameObject.activeSelf || GetComponent<dogsactive>().spider.gameObject.activeSelf) 
				{
					startQuest = false;
					print (score);
					questSuccessfull ();
					StartCoroutine(Add4 ());
				}
			}
			if(counter==Amount.Length && questId == 4 && score>=100){
				if (GetComponent<dogsactive> ().germanshepherds.gameObject.activeSelf || GetComponent<dogsactive>().spider.gameObject.activeSelf) 
				{
					startQuest = false;
					print (score);
					questSuccessfull ();
					StartCoroutine(Add5 ());
				}
			}
			if(questId == 5 && score>=280)
			{
				if (GetComponent<dogsactive> ().germanshepherds.gameObject.activeSelf || GetComponent<dogsactive>().spider.gameObject.activeSelf) 
				{
					startQuest = false;
					print (score);
					questSuccessfull ();
					StartCoroutine(Add1 ());
				}
			}
			if(questId == 6 && score>=280)
			{
				if (GetComponent<dogsactive> ().germanshepherds.gameObject.activeSelf || GetComponent<dogsactive>().spider.gameObject.activeSelf) 
				{
					startQuest=false;
					print (score);
					questSuccessfull ();
					StartCoroutine (Add2 ());
				}
			}
			if(questId == 7 && score>=280)
			{
				if (GetComponent<dogsactive> ().germanshepherds.gameObject.activeSelf || GetComponent<dogsactive>().spider.gameObject.activeSelf) 
				{
					startQuest = false;
					print (score);
					questSuccessfull();
					StartCoroutine(Add3 ());
				}
			}
			if(questId==8 && score>=280)
			{

				if (GetComponent<dogsactive> ().germanshepherds.activeSelf || GetComponent<dogsactive>().spider.activeSelf) 
				{
					startQuest = false;
					timerLabel.gameObject.SetActive (false);
					allowTimer = false;
					print (score);
					questSuccessfull();
					StartCoroutine(Add4 ());
				}

			}
			if(questId==9&&score>=280)
			{
				if (GetComponent<dogsactive> ().germanshepherds.gameObject.activeSelf || GetComponent<dogsactive>().spider.gameObject.activeSelf) 
				{
					startQuest = false;
					allowTimer = false;
					print (score);
					questSuccessfull ();
					StartCoroutine(Add5 ());
				}
				
			}
			if (questId == 10 && score >= 180) 
			{
				if (GetComponent<dogsactive> ().germanshepherds.gameObject.activeSelf || GetComponent<dogsactive>().spider.gameObject.activeSelf) 
				{
					startQuest = false;
					print (score);
					questSuccessfull ();
					StartCoroutine(Add1 ());
				}
			}
			// Quests 11 to 15 finish once every amount is zero, with no score or character check;
			// 13 to 15 start no ad.
			if (counter==Amount.Length&&questId==11){
				startQuest=false;
				questSuccessfull();
				StartCoroutine(Add2 ());
			}
			if(counter==Amount.Length&&questId==12){
				startQuest=false;
				questSuccessfull();
				StartCoroutine(Add3 ());
			}
			if(counter==Amount.Length&&questId==13){
				startQuest=false;
				questSuccessfull();
			}
			if(counter==Amount.Length&&questId==14){
				startQuest=false;
				questSuccessfull();
			}
			if(counter==Amount.Length&&questId==15){
				startQuest=false;
				questSuccessfull();
			}
			counter = 0;
		}

	}
	/// <summary>
	/// For quests above 1 each step waits questId seconds, otherwise one second. On quest 5 time
	/// drops one unit every 5 seconds, so going from 100 to 1 takes about 495 seconds of scaled
	/// time.
	/// </summary>
	IEnumerator TimeRoutine(){
		decreaseTime = false;
		if (questId > 1) {
			yield return new WaitForSeconds (questId);
		} else {
			yield return new WaitForSeconds (1);
		}
		time--;
		decreaseTime = true;
	}
	IEnumerator IdleWait ()
	{
		string show = string.Empty; 
		yield return new WaitForSeconds (2);
		if (questId == 0) {
		} else {
			show = "Quest " + (questId) + "\nYour Targets are : \n";
			for (int a = 0; a < target.Length; a++) {
				show = show + target [a] + " , ";
			}
			show=string.Empty;
		}

	}
	IEnumerator WaitNotifier ()
	{
		yield return new WaitForSeconds (0);
	}
	public bool questStarted ()
	{
		return startQuest;
	}
	public void ResetTime(){
		time = 100;
	}
	public double getTime(){
		return time;
	}
	/// <summary>
	/// disableEnemies runs first because it sets celebration true, which QuestSuccessRoutine reads
	/// on its first, synchronous step. The 500 points go into the saved "TotalScore" at once,
	/// before any box appears.
	/// </summary>
	public void questSuccessfull()
	{
		disableEnemies ();
		StartCoroutine (QuestSuccessRoutine ());
		disableArrow ();
		minimap.SetActive (false);
		scorecount = 0;
		scorecount=PlayerPrefs.GetInt ("TotalScore");
		scorecount = scorecount + 500;
		PlayerPrefs.SetInt ("TotalScore", scorecount);
		print (scorecount);
	}
	public void disableArrow()
	{
		// Indexed by gameplay.count, so arrow needs one entry per selectable character.
		arrow[gameplay.count].gameObject.SetActive(false);
		spider_arrow.gameObject.SetActive(false);
	}
	/// <summary>
	/// Clears every target row, reports the quest just finished to CLProgress, then saves the next
	/// one: finishing quest 3 reports 3 and stores 4 in "Quest".
	/// </summary>
	public void questProgression()
	{
		for(int a=0;a<animals.Length;a++)
		{
			animals[a].SetActive(false);
			animals[a].gameObject.GetComponentInChildren<Text>().text = string.Empty;
			pivotPoint=190.13f;
		}
		GetComponent<CLProgress>().updateLevel("Quest",questId);
		questId++;
		PlayerPrefs.SetInt("Quest",questId);
		questProgress.goToArea=true;
	}
	public void questProgression1()
	{
		Application.LoadLevel("CrazyLevelScene");
	}
	/// <summary>
	/// On the ground the routine waits 2 seconds, celebrates for 5, waits 1 more and then shows the
	/// box, 8 seconds in all; when flying the celebration lasts 1 second, 4 in all. The waits use
	/// scaled time.
	/// </summary>
	IEnumerator QuestSuccessRoutine()
	{
		float delay=0f;
		if(GetComponent<Tranformation> ().flying )
		{
			delay=1;
		}
		else
		{
			delay=5;
		}
		if(celebration)
		{
			yield return new WaitForSeconds(2);
			celebrate=true;
			if(successSound)
			{
				GetComponent<AudioSource>().PlayOneShot(successSound,.8f);
			}
			hideGUI();
			yield return new WaitForSeconds(delay);
			celebrate=false;
		}
		yield return new WaitForSeconds(1);
		showSuccessBox ();
		// Runs right after showSuccessBox, which has already slowed time to 0.001, so the score
		// shown is cleared before the player continues.
		score = 0;
	}
	public void startNext()
	{
		// Resetting the static death count means the next quest's first death again gets the
		// delayed game-over panel rather than the skip window.
		skip_count = 0;
		questProgression();
	}
	/// <summary>
	/// Each call moves the row 87.36 lower and returns that position: after a reset the first call
	/// gives y 102.77, the second 15.41. With two arguments, z is 0.
	/// </summary>
	private Vector3 setPivot(float X)
	{
		pivot=new Vector3(X,pivotPoint-87.36f);
		pivotPoint=pivotPoint-87.36f;
		return pivot;
	}
	/// <summary>
	/// Rows appear in animals array order, and only for objects whose name exactly matches a
	/// target. Each shown row takes the next setPivot slot and shows its remaining amount.
	/// </summary>
	void showTargets()
	{
		for(int a=0;a<animals.Length;a++)
		{
			for(int b=0;b<target.Length;b++)
			{
				if(animals[a].gameObject.name.Equals(target[b]))
				{
					animals[a].SetActive(true);
					animals[a].gameObject.transform.localPosition=setPivot(animals[a].gameObject.transform.localPosition.x);
					animals[a].gameObject.GetComponentInChildren<Text>().text=Amount[b].ToString();
				}
			}
		}
		// The final pivot tells setPanel how many rows were placed, so the panel can grow to fit
		// them.
		setPanel (pivotPoint);
	}


	/// <summary>
	/// Uses skip_count across deaths: the first shows the game-over panel after 3 seconds, the
	/// second opens the skip window, and later ones go back to the delayed panel. The Invoke delay
	/// follows time scale.
	/// </summary>
	public void GameOver ()
	{
		death = true;
		if (failureSound) {
			GetComponent<AudioSource> ().PlayOneShot (failureSound);
		}
		if (skip_count == 0) {
			Invoke ("showGameOver", 3);
			skip_count++;
		} else if (skip_count == 1) {
			skipWindow.gameObject.SetActive (true);
			skip_count++;
		} else {
			Invoke ("showGameOver", 3);
		}
	}
	public void skkipyes()
	{
	}
	/// <summary>
	/// Declining the skip shows the game-over panel at once, without the delay.
	/// </summary>
	public void skkipno()
	{
		skipWindow.gameObject.SetActive (false);
		gameOver.gameObject.SetActive (true);
	}
	IEnumerator WaitForGameOver()
	{
		yield return new WaitForSeconds(4);
		gameOverPanel.GetComponent<Animation>().Play("GameOver_Close");
		yield return new WaitForSeconds(1);
		Application.LoadLevel("MainScene");
	}
	/// <summary>
	/// Setting pause stops Update from starting more TimeRoutine steps while the time-up panel
	/// plays.
	/// </summary>
	public void TimeUp ()
	{
		pause = true;
		gameOverPanel.GetComponentInChildren<Text>().text="TIME UP !";
		gameOverPanel.GetComponent<Animation>().Play("GameOver_Open");
		StartCoroutine(TimeUpRoutine());
	}
	/// <summary>
	/// After 3 seconds of scaled time the same quest restarts: time, row positions and pause flags
	/// are reset and getQuest reloads fresh targets and amounts.
	/// </summary>
	IEnumerator TimeUpRoutine()
	{
		yield return new WaitForSeconds(2);
		gameOverPanel.GetComponent<Animation>().Play("GameOver_Close");
		yield return new WaitForSeconds(1);
		canvasScript.TimeUpStartAgain();
		ResetTime ();
		pivotPoint=190.13f;
		pause = false;
		decreaseTime = true;
		getQuest(questId);
		
	}
	public void setQuestID(int questId)
	{
		// The parameter hides the field of the same name; getQuest is what stores it.
		getQuest (questId);
	}
	public int getQuestID()
	{
		return questId;
	}
	/// <summary>
	/// Turns off the ten zone groups and the current arrow; it also clears carMission and re-arms
	/// celebration for the next success.
	/// </summary>
	void disableEnemies()
	{
		zone1enemies.SetActive (false);
		zone2enemies.SetActive (false);
		zone3enemies.SetActive (false);
		zone4enemies.SetActive (false);
		zone5enemies.SetActive (false);
		zone6enemies.SetActive (false);
		zone7enemies.SetActive (false);
		zone8enemies.SetActive (false);
		zone9enemies.SetActive (false);
		zone10enemies.SetActive (false);
		arrow[gameplay.count].gameObject.SetActive(false);
		carMission = false;
		celebration=true;
	}
	/// <summary>
	/// Quests 0 to 9 map to zone1 to zone10 and quest 10 to the free-quest group; any other id
	/// turns nothing on. Only quest 0 records its group in Enemies.
	/// </summary>
	void activatingEnemies(int quest)
	{
		if(quest==0)
		{
			zone1enemies.SetActive(true);
			Enemies=zone1enemies;
		}
		if(quest==1)
		{
			zone2enemies.SetActive(true);
		}
		if(quest==2)
		{
			zone3enemies.SetActive(true);
		}
		if(quest==3)
		{
			zone4enemies.SetActive(true);
		}
		if(quest==4)
		{
			zone5enemies.SetActive(true);
		}
		if(quest==5)
		{
			zone6enemies.SetActive(true);
		}
		if(quest==6)
		{
			zone7enemies.SetActive(true);
		}
		if(quest==7)
		{
			zone8enemies.SetActive(true);
		}
		if(quest==8)
		{
			zone9enemies.SetActive(true);
		}
		if(quest==9)
		{
			zone10enemies.SetActive(true);
		}
		if(quest==10)
		{
			freeQuestenemies.SetActive (true);
		}
	}
	/// <summary>
	/// Quest n from 0 to 9 moves the player to zonePositions[n], position and rotation. Quest 10
	/// reuses slot 5's position only, hides the arrow again and marks lastQuest. Higher ids only
	/// show the arrow.
	/// </summary>
	void settingPositions(int quest)
	{
		arrow[gameplay.count].gameObject.SetActive(true);
		if(quest==0)
		{
			players [gameplay.count].gameObject.transform.position = zonePositions [0].transform.position;
			players [gameplay.count].gameObject.transform.rotation = zonePositions [0].transform.rotation;
		}
		if(quest==1)
		{
			players [gameplay.count].gameObject.transform.position = zonePositions [1].transform.position;
			players [gameplay.count].gameObject.transform.rotation = zonePositions [1].transform.rotation;
		}
		if(quest==2)
		{
			players [gameplay.count].gameObject.transform.position = zonePositions [2].transform.position;
			players [gameplay.count].gameObject.transform.rotation = zonePositions [2].transform.rotation;
		}
		if(quest==3)
		{
			players [gameplay.count].gameObject.transform.position = zonePositions [3].transform.position;
			players [gameplay.count].gameObject.transform.rotation = zonePositions [3].transform.rotation;
		}
		if(quest==4)
		{
			players [gameplay.count].gameObject.transform.position = zonePositions [4].transform.position;
			players [gameplay.count].gameObject.transform.rotation = zonePositions [4].transform.rotation;
		}
		if(quest==5)
		{
			players [gameplay.count].gameObject.transform.position = zonePositions [5].transform.position;
			players [gameplay.count].gameObject.transform.rotation = zonePositions [5].transform.rotation;
		}
		if(quest==6)
		{
			players [gameplay.count].gameObject.transform.position = zonePositions [6].transform.position;
			players [gameplay.count].gameObject.transform.rotation = zonePositions [6].transform.rotation;
		}
		if(quest==7)
		{
			players [gameplay.count].gameObject.transform.position = zonePositions [7].transform.position;
			players [gameplay.count].gameObject.transform.rotation = zonePositions [7].transform.rotation;
		}
		if(quest==8)
		{
			players [gameplay.count].gameObject.transform.position = zonePositions [8].transform.position;
			players [gameplay.count].gameObject.transform.rotation = zonePositions [8].transform.rotation;
		}
		if(quest==9)
		{
			players [gameplay.count].gameObject.transform.position = zonePositions [9].transform.position;
			players [gameplay.count].gameObject.transform.rotation = zonePositions [9].transform.rotation;
		}
		if(quest==10)
		{
			disableArrow();
			lastQuest = true;
			players [gameplay.count].gameObject.transform.position = zonePositions [5].transform.position;
		}
	}
	public void getQuest (int questId)
	{
		// Free mode forces quest 10 whatever id is passed, so Update then uses quest 10's
		// threshold.
		if (PlayerPrefs.GetInt ("FreeMode") == 1) {
			questId = 10;
		}
		this.questId = questId;
		// setQuest reports whether the id exists. Enemies, position and the cutscene are set up
		// before the result is checked, so they run even when it returns false.
		bool success = GetComponent<Quests> ().setQuest (questId);
		disableEnemies ();
		activatingEnemies (questId);
		settingPositions (questId);
		// Every quest from 0 to 10 starts the same 4-second cutscene; 1 also re-arms celebration,
		// and 8 and 9 also start the visible countdown.
		if (questId == 0) {
			StartCoroutine (waitForCutScene (4)); 
		}
		if(questId==1)
		{
			celebration=true;
			StartCoroutine (waitForCutScene (4)); 
		}
		if(questId==2)
		{
			StartCoroutine (waitForCutScene (4));  
		}
		if(questId==3)
		{
			StartCoroutine (waitForCutScene (4));  
		}
		if(questId==4)
		{
			StartCoroutine (waitForCutScene (4));  
		}
		if(questId==5)
		{
			StartCoroutine (waitForCutScene (4));  
		}
		if(questId==6)
		{
			StartCoroutine (waitForCutScene (4));  
		}
		if(questId==7)
		{
			StartCoroutine (waitForCutScene (4));  
		}
		if(questId==8)
		{
			allowTimer = true;
			timerLabel.gameObject.SetActive (true);
			StartCoroutine (waitForCutScene (4));  
		}
		if(questId==9)
		{
			allowTimer = true;
			timerLabel.gameObject.SetActive (true);
			StartCoroutine (waitForCutScene (4));  
		}
		if (questId == 10) {
			panel.gameObject.SetActive(false);
			StartCoroutine (waitForCutScene (4));  
		}
		// A known quest starts tracking and fills the target rows. An unknown id, past the last
		// quest, shows the game-completed panel.
		if (success) {
			StartCoroutine (IdleWait ());
			startQuest = true;
			target = GetComponent<Quests> ().getQuestTarget ();
			Amount = GetComponent<Quests> ().getQuestTargetAmount ();
			showTargets ();
		}
		else {
			gameOverPanel.GetComponentInChildren<Text>().text="Game Completed !";
			gameOverPanel.GetComponent<Animation>().Play("GameOver_Open");
			StartCoroutine(GameComplete());
		}
	}
	/// <summary>
	/// Touch zones 0, 2 and 3 are hidden here, but showGUI brings back only 0 and 3, so zone 2
	/// stays hidden afterwards.
	/// </summary>
	public void hideGUI()
	{
		joystick.gameObject.SetActive(false);
		canvas.gameObject.SetActive (false);
		GetComponent<dogsactive> ().disableComponents ();
		CFPP.GetComponent<TouchController> ().touchZones [0].Hide (true);
		CFPP.GetComponent<TouchController> ().touchZones [2].Hide (true);
		CFPP.GetComponent<TouchController> ().touchZones [3].Hide (true);
	}
	public void showGUI()
	{
		CFPP.gameObject.SetActive(true);
		joystick.gameObject.SetActive(true);
		GetComponent<dogsactive> ().enableComponents ();
		minimap.gameObject.SetActive (true);
		canvas.gameObject.SetActive (true);
		CFPP.GetComponent<TouchController> ().touchZones [0].Show (true);
		CFPP.GetComponent<TouchController> ().touchZones [3].Show (true);
	}
	public void HideJoystick()
	{
		joystick.gameObject.SetActive (false);
		CFPP.GetComponent<TouchController> ().touchZones [0].Hide (true);
		CFPP.GetComponent<TouchController>().touchZones[3].Hide(true);
	}
	public void ShowJoystick()
	{
		joystick.gameObject.SetActive (true);
		CFPP.GetComponent<TouchController> ().touchZones [0].Show (true);
		CFPP.GetComponent<TouchController>().touchZones[3].Show(true);
	}
	/// <summary>
	/// The count drops before the wait, so the label Update writes right after starting this shows
	/// the lower value: 140 shows as 139.
	/// </summary>
	IEnumerator timer()
	{
		timerCount=timerCount-1;
		yield return new WaitForSeconds (1);
		allowTimer = true;
	}
	/// <summary>
	/// Uses the questId field, not sceneTime, to pick the model and cutscene. The player's tag
	/// stays "Nothing" until StartOk sets "Player" again, and the joystick stays hidden until the
	/// info box is dismissed.
	/// </summary>
	IEnumerator waitForCutScene(float sceneTime)
	{
		
		cutscenecomplete=true;
		if (CutsceneModel[questId]) {
			CutsceneModel [questId].gameObject.SetActive (true);
		}
		players [gameplay.count].tag = "Nothing";
		CutSceneCam.GetComponent<CutsceneManager>().StartCutscene(questId, sceneTime);
		hideGUI ();
		GetComponent<dogsactive> ().getActiveCamera().SetActive (false);
		// Scaled wait, so the gameplay camera and GUI come back after sceneTime seconds of game
		// time.
		yield return new WaitForSeconds(sceneTime);
		GetComponent<dogsactive>().getActiveCamera().SetActive (true);
		showGUI();
		HideJoystick ();
		showInfoBox (GetComponent<Quests> ().getStatement (), questId);
		if(CutsceneModel[questId])
		{
			CutsceneModel [questId].gameObject.SetActive (false);
		}
		cutscenecomplete=false;
	}
	/// <summary>
	/// Runs after the game-completed panel opens: after 3 seconds it hides the target panel and
	/// changes the text, then closes the panel 2 seconds later.
	/// </summary>
	IEnumerator GameComplete()
	{
		yield return new WaitForSeconds(3);
		panel.gameObject.SetActive (false);
		gameOverPanel.GetComponentInChildren<Text>().text="FROM NOW, ROBOT RULES !";
		yield return new WaitForSeconds(2);
		gameOverPanel.GetComponent<Animation>().Play("GameOver_Close");
		yield return new WaitForSeconds(2);
	}
	public void setArrowDirection(Transform pos)
	{
		arrow[gameplay.count].GetComponent<arrow>().setTarget(pos);
	}
	/// <summary>
	/// Every target entry with this exact name and a positive amount is lowered by one, so amounts
	/// never go below zero. Only the first matching row label is updated.
	/// </summary>
	public void reached (string targetName)
	{
		for (int a=0; a<target.Length; a++) 
		{
			if (targetName.Equals (target [a]) && Amount [a] > 0) {
				Amount [a]--;
				for(int b=0;b<animals.Length;b++)
				{
					if(animals[b].gameObject.name.Equals(targetName))
					{	
						animals[b].gameObject.GetComponentInChildren<Text>().text=Amount[a].ToString();
						break;
					}
				}
			}
		}
	}
	/// <summary>
	/// Uses the same decrement as reached, so both count toward the zero amounts that Update
	/// checks.
	/// </summary>
	public void consumed (string targetName)
	{
		for(int a=0;a<target.Length;a++)
		{
			if(targetName.Equals (target[a]) && Amount[a] >0)
			{
				Amount[a]--;
				for(int b=0;b<animals.Length;b++)
				{
					if(animals[b].gameObject.name.Equals(targetName))
					{	
						animals[b].gameObject.GetComponentInChildren<Text>().text=Amount[a].ToString();	
						break;
					}
				}
			}
		}
	}
	public void targetKilled (GameObject deadtarget)
	{
		// The 50 points are added even when the killed object matches no target or its amount is
		// already zero.
		score = score + 50;
		string targetName = deadtarget.name;
		for(int a=0;a<target.Length;a++)
		{
			if(targetName.Equals (target[a]) && Amount[a] >0)
			{
				Amount[a]--;
				for(int b=0;b<animals.Length;b++)
				{
					if(animals[b].gameObject.name.Equals(targetName))
					{	
						animals[b].gameObject.GetComponentInChildren<Text>().text = Amount[a].ToString ();
						break;
					}
				}
			}
		}
	}
	/// <summary>
	/// Clearing startQuest stops Update's checks during the shot. At a time scale of 0.4 the
	/// 2-second wait lasts about 5 real seconds.
	/// </summary>
	IEnumerator finishInAction()
	{
		startQuest = false;
		GameObject camera1 = GetComponent<dogsactive> ().getActivePlayer ().transform.Find ("ActionCamera").gameObject;
		camera1.SetActive (true);
		GetComponent<dogsactive> ().getActiveCamera().SetActive (false);
		Time.timeScale = 0.4f;
		hideGUI ();
		yield return new WaitForSeconds (2);
		showGUI ();
		Time.timeScale = 1f;
		camera1.SetActive (false);
		GetComponent<dogsactive> ().getActiveCamera().SetActive (true);

		startQuest = true;
	}
	/// <summary>
	/// The panel grows only when pivot exactly equals one of the two values: by 125 or 150 in
	/// height, and moved 25 down in both cases.
	/// </summary>
	public void setPanel(float pivot)
	{
		if(pivot==-206.67f)
		{
			panel.rectTransform.sizeDelta=new Vector3(panel.rectTransform.sizeDelta.x,panel.rectTransform.sizeDelta.y+125);
			panel.transform.localPosition=new Vector3(panel.transform.localPosition.x,panel.transform.localPosition.y-25);
		}
		if(pivot==-294.03f)
		{
			panel.rectTransform.sizeDelta=new Vector3(panel.rectTransform.sizeDelta.x,panel.rectTransform.sizeDelta.y+150);
			panel.transform.localPosition=new Vector3(panel.transform.localPosition.x,panel.transform.localPosition.y-25);
		}
	}
	public string[] getTargets()
	{
		return target;
	}

	public int[] getTargetsAmount()
	{
		return Amount;
	}

	public void enableChild1()
	{
		// Turns the child on and lets its AIfriendC follow.
		childHorse1.SetActive (true);
		childHorse1.GetComponent<AIfriendC>().allowFollowing = true;
	}
	public void enableChild2()
	{
		childHorse2.SetActive (true);
		childHorse2.GetComponent<AIfriendC>().allowFollowing=true;
	}
	public void startFuriousAttack()
	{
		players[gameplay.count].GetComponent<FuriousAttack>().showTargets();
	}
	public void Hit()
	{
		players[gameplay.count].GetComponent<AttackTriggerC>().Hit();
	}
	public void Jump()
	{
		players[gameplay.count].GetComponent<AttackTriggerC>().Jump();
	}
	/// <summary>
	/// Opening needs the window closed and time running. When time is already stopped, for example
	/// behind the info box, this call takes the resume branch instead.
	/// </summary>
	public void PauseMenu ()
	{
		if(Application.platform== RuntimePlatform.Android && !Application.isEditor)
		{
			if (Heyzap.HZInterstitialAd.IsAvailable ()) {
				Heyzap.HZInterstitialAd.Show ();
			} else if (admob.Admob.Instance ().isInterstitialReady ()) {
				admob.Admob.Instance ().showInterstitial ();
			}
		}
		if (!showWindow && Time.timeScale != 0) 
		{
			Time.timeScale = 0;
			showWindow = true;
			Screen.lockCursor = false;
			pause = true;
			pauseWindow.gameObject.SetActive (true);
			GetComponent<dogsactive> ().getActiveJoystick ().SetActive (false);
			playercfpp.gameObject.SetActive (false);
		} 
		else 
		{
			showWindow = false;
			Time.timeScale = 1;
			Screen.lockCursor = true;
			pause = false;
			GetComponent<dogsactive> ().getActiveJoystick ().SetActive (true);
			pauseWindow.gameObject.SetActive (false);
			playercfpp.gameObject.SetActive (true);
		}
	}
	public void Resume ()
	{
		showWindow = false;
		Time.timeScale = 1;
		Screen.lockCursor = true;
		pause = false;
		pauseWindow.gameObject.SetActive (false);
		GetComponent<dogsactive> ().getActiveJoystick ().SetActive (true);
		playercfpp.gameObject.SetActive (true);
	}
	public void RateUs()
	{
		// Opens the store page for this app's package in the market app.
		Application.OpenURL ("market://details?id=" +Adpack.PACKAGE_NAME);
		rateBox.gameObject.SetActive (false);
		// showSuccessBox has already advanced the saved quest, so this only moves on to it.
		hideSuccessStartNext ();
		Time.timeScale = 1;
	}
	/// <summary>
	/// Reloads the current scene, which then starts again from the saved "Quest" value.
	/// </summary>
	public void Restart ()
	{
		if(Application.platform== RuntimePlatform.Android && !Application.isEditor)
		{
			if (AppLovin.HasPreloadedInterstitial ()) {
				AppLovin.ShowInterstitial ();
			} else	if (Heyzap.HZInterstitialAd.IsAvailable ()) {
				Heyzap.HZInterstitialAd.Show ();
			} 
		}
		Application.LoadLevel (Application.loadedLevel);
	}
	public void SuccessRestart ()
	{

		if(Application.platform== RuntimePlatform.Android && !Application.isEditor)
		{
			if (AppLovin.HasPreloadedInterstitial ()) {
				AppLovin.ShowInterstitial ();
			}
			else if(Heyzap.HZInterstitialAd.IsAvailable())
			{
				Heyzap.HZInterstitialAd.Show();
			}
		}
		// showSuccessBox has already raised questId through startNext, so stepping back and saving
		// replays the quest just won: finishing 3 gives 4, and 3 is saved.
		questId--;
		PlayerPrefs.SetInt ("Quest", questId);
		Application.LoadLevel (Application.loadedLevel);
	}
	/// <summary>
	/// Revives the character from playerList, hides the game-over panel and gives control back.
	/// </summary>
	public void Revive ()
	{
		playerList[gameplay.count].GetComponent<StatusC>().Revive ();
		gameOver.gameObject.SetActive (false);
		Time.timeScale = 1;
		ShowJoystick ();
	}
	public void showGameOver()
	{
		// A scale of 0.001 nearly stops the game, but scaled waits still move very slowly.
		Time.timeScale = 0.001f;
		gameOver.gameObject.SetActive (true);
		HideJoystick ();
	}
	public void Home ()
	{
		// Saves the current quest id, which after a success is already the next one.
		PlayerPrefs.SetInt ("Quest", getQuestID ());
		Destroy(player);
		Application.LoadLevel ("MainMenu");
		if(AppLovin.HasPreloadedInterstitial())
		{
			AppLovin.ShowInterstitial();
		}
		else if(admob.Admob.Instance().isInterstitialReady())
		{
			admob.Admob.Instance().showInterstitial();
		}
		admob.Admob.Instance().removeBanner("defaultBanner");
	}
	public void showInfoBox(string statement,int quest)
	{
		infoBox.gameObject.SetActive (true);
		infoBox.GetComponentInChildren<Text>().text=statement;
		StartCoroutine (showOk ());
	}
	/// <summary>
	/// The OK button stays hidden for one second of scaled time, then the game freezes until
	/// StartOk or another handler sets the scale back.
	/// </summary>
	IEnumerator showOk()
	{
		infoBoxOk.gameObject.SetActive (false);
		yield return new WaitForSeconds (1f);
		infoBoxOk.gameObject.SetActive (true);
		Time.timeScale = 0;
	}
	/// <summary>
	/// The loop always reads targets[0] to [6], so targets needs at least seven entries. Quest 5
	/// shows two markers, and ids above 9 show none.
	/// </summary>
	void showTarget(int quest)
	{
		for (int a=0; a < 7; a++) 
		{
			targets[a].gameObject.SetActive(false);
		}
		switch (quest)
		{
		case 0:
			targets[0].gameObject.SetActive(true);
			break;
		case 1:
			targets[1].gameObject.SetActive(true);
			break;
		case 2:
			targets[2].gameObject.SetActive(true);
			break;
		case 3:
			targets[3].gameObject.SetActive(true);
			break;
		case 4:
			targets[4].gameObject.SetActive(true);
			break;
		case 5:
			targets[2].gameObject.SetActive(true);
			targets[3].gameObject.SetActive(true);
			break;
		case 6:
			targets[0].gameObject.SetActive(true);
			break;
		case 7:
			targets[4].gameObject.SetActive(true);
			break;
		case 8:
			targets[3].gameObject.SetActive(true);
			break;
		case 9:
			targets[1].gameObject.SetActive(true);
			break;
		}

	}
	/// <summary>
	/// Ends the briefing: the tag set to "Nothing" during the cutscene goes back to "Player" and
	/// time resumes.
	/// </summary>
	public void StartOk ()
	{
		ChartboostSDK.Chartboost.showInterstitial (ChartboostSDK.CBLocation.HomeScreen);
		infoBox.gameObject.SetActive (false);
		playerList[gameplay.count].tag="Player";
		ShowJoystick();
		Time.timeScale = 1;
	}
	public void showSuccessBox ()
	{
		// Quests 2 and 9 show the rate box instead of the success box; 3 and 6 also save the car1
		// and car2 unlock flags.
		int a=GetComponent<QuestManager> ().getQuestID ();
		if (a == 2 || a == 9) {
			rateBox.gameObject.SetActive (true);
		} else if (a == 3) {
			PlayerPrefs.SetInt ("car1", 1);
			successBox.gameObject.SetActive (true);
		} else if (a == 6) {
			PlayerPrefs.SetInt ("car2", 1);
			successBox.gameObject.SetActive (true);
		} else {
			successBox.gameObject.SetActive (true);
		}
		// The next quest is saved here, so the rate, continue and restart handlers all see the
		// advanced value.
		startNext ();
		Time.timeScale = 0.001f;
	}
	public void hideSuccessStartNext ()
	{
		admob.Admob.Instance().removeBanner("defaultBanner");

		Time.timeScale=1;
		successBox.gameObject.SetActive (false);
		rateBox.gameObject.SetActive (false);
		// Loading the level reruns Start, which reads the "Quest" value saved by startNext.
		Application.LoadLevel("CrazyLevelScene");
	}

	/// <summary>
	/// Each call that returns true removes 0.2 from the bar. Once progress is at or below 0.2, the
	/// call hides the bar, refills it to 1 and returns false.
	/// </summary>
	public bool Eatbar()
	{
			if(eatProgress>0.2f)
			{
				eatProgress=eatProgress-0.2f;
				EatBAR.fillAmount=eatProgress;
				allowEat=true;
			}
			else
			{
				hideEat();
				eatProgress=1f;
				allowEat=false;
			}
			return allowEat;
	}
	public void showEat()
	{
		// Looks the controller up again instead of reusing the one found in Start, then sets its
		// eats flag.
		playerClass=FindObjectOfType(typeof(PlayerInputControllerC)) as PlayerInputControllerC;
		playerClass.eats=true;
		Eat.gameObject.SetActive (true);

	}
	public void hideEat()
	{
		Eat.gameObject.SetActive (false);
	}
	public void fadeIn()
	{
	
	}
	public void fadeOut()
	{
	
	}
	public void CloseInfoPanel()
	{
		Time.timeScale = 1;
		GetComponent<dogsactive>().getActiveJoystick().SetActive(true);
		playercfpp.gameObject.SetActive (true);
		questInfoPanel.gameObject.SetActive (false);
	}
	/// <summary>
	/// Freezes time and shows the current quest's statement from Quests; CloseInfoPanel undoes each
	/// step.
	/// </summary>
	public void OpenInfoPanel()
	{
		Time.timeScale = 0;
		GetComponent<dogsactive>().getActiveJoystick().SetActive(false);
		playercfpp.gameObject.SetActive (false);
		questInfoPanel.gameObject.SetActive(true);
		questInfoPanel.GetComponentInChildren<Text>().text=GetComponent<Quests>().getStatement();
	}
	/// <summary>
	/// Doubles the joystick's forward speed from 10 to 20 and plays the model's animation at 1.6
	/// times speed. speeddown restores both values and turns parti1 off.
	/// </summary>
	public void speedup()
	{
		joystick1.speed.y = 20;
		players[gameplay.count].GetComponent<AttackTriggerC>().mainModel.GetComponent<Animator>().speed=1.6f;
		runfast=true;
		parti1.SetActive (true);
	}
	public void speeddown()
	{
		joystick1.speed.y = 10;
		players[gameplay.count].GetComponent<AttackTriggerC>().mainModel.GetComponent<Animator>().speed=1f;
		runfast = false;
		parti1.SetActive (false);
	}
	/// <summary>
	/// After the video call, skipping quest 4 or 7 also saves the car1 or car2 unlock flag.
	/// </summary>
	public void Skiplevel ()
	{
		wtchvid.watchVideo ();
		skipWindow.gameObject.SetActive (false);
		if (questId == 4) {
			PlayerPrefs.SetInt ("car1", 1);
		}
		if (questId == 7) {
			PlayerPrefs.SetInt ("car2", 1);
		}
	}
	public IEnumerator skipwait()
	{
		yield return new WaitForSeconds (2f);
	}
}
