/*
 * Drives QuestManager through the Program harness and checks the results through object
 * visibility, UI text, Time.timeScale, PlayerPrefs and captured console output. Level resets the
 * shared static state, applies the requested prefs, loads the scene and steps it once. Briefed
 * then runs past the opening cutscene and accepts the briefing, so gameplay tests start from live
 * play. Tests advance simulated time with Program.Run and read state back through Program.Find and
 * Program.Manager.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class QuestManagerTests
{
	/// <summary>
	/// Collects everything the harness writes to the console; assertions search it for lines such
	/// as "... plays Cutscene0" or "ad ...".
	/// </summary>
	StringWriter log = new StringWriter ();

	/// <summary>
	/// Each pref is either "android" or "name=int", e.g. "Quest=3" becomes SetInt("Quest", 3); a
	/// pref without '=' throws on the index. Prefs are written before Program.Load so the loaded
	/// level sees them.
	/// </summary>
	QuestManager Level (params string[] prefs)
	{
		PlayerPrefs.DeleteAll ();
		// Defaults to a non-Android platform, so Android-only behaviour appears only when
		// "android" is passed.
		Application.platform = RuntimePlatform.LinuxPlayer;
		// Counters are reset because they are static and would otherwise carry over from earlier
		// tests.
		gameplay.count = 0;
		QuestManager.skip_count = 0;
		foreach (string pref in prefs)
		{
			if (pref == "android")
			{
				Application.platform = RuntimePlatform.Android;
			}
			else
			{
				PlayerPrefs.SetInt (pref.Split ('=') [0], int.Parse (pref.Split ('=') [1]));
			}
		}
		// Calling Level twice in one test keeps appending to the same writer, so log checks see
		// output from both loads.
		Console.SetOut (log);
		Program.Load ();
		Program.Run (0.05f);
		return Program.Manager ();
	}

	/// <summary>
	/// The first test shows the briefing text at 4 s and its OK button at 5 s, so 5.2 s is enough
	/// for StartOk to apply.
	/// </summary>
	QuestManager Briefed (params string[] prefs)
	{
		Level (prefs);
		Program.Run (5.2f);
		Program.Manager ().StartOk ();
		return Program.Manager ();
	}

	static bool On (string name)
	{
		return Program.Find (name).activeSelf;
	}

	/// <summary>
	/// Reads the first Text in the object or its children, so labels held on a child object also
	/// count.
	/// </summary>
	static string Text (string name)
	{
		return Program.Find (name).GetComponentInChildren<Text> ().text;
	}

	[Fact]
	public void LevelStartPlaysCutsceneThenBriefing ()
	{
		QuestManager quest = Level ("Quest=0");
		Assert.True (On ("zone1enemies"));
		Assert.False (On ("zone2enemies"));
		Assert.Equal (Program.Find ("zonePosition0").transform.position, Program.Find ("GermanShepherd").transform.position);
		Assert.True (On ("CutSceneCam") && !On ("Canvas"));
		Assert.Contains ("CutSceneCam plays Cutscene0", log.ToString ());
		// Briefing text appears at about 4 s without the OK button, and play is frozen (timeScale
		// 0) until StartOk.
		Program.Run (4);
		Assert.True (On ("Canvas") && On ("infoBox") && !On ("infoBoxOk"));
		Assert.Equal ("Hunt down 4 wolves.", Text ("infoBox"));
		Program.Run (1);
		Assert.True (On ("infoBoxOk"));
		Assert.Equal (0, Time.timeScale);
		quest.StartOk ();
		Program.Run (0.05f);
		Assert.Equal (1, Time.timeScale);
		Assert.False (On ("infoBox"));
		Assert.Equal ("4", Text ("Wolf"));
		// Shows score over the mission's goal, here 0 of 200 for mission 0.
		Assert.Equal ("0/200", Text ("textscr"));
	}

	[Fact]
	public void TutorialComesFirstAndFreeModeForcesMissionTen ()
	{
		// A pending tutorial runs before the cutscene and clears its pref at once; FreeMode then
		// overrides the saved mission and loads mission 10.
		QuestManager quest = Level ("Tutorial=1", "Quest=3");
		Assert.True (On ("tutorialBox") && !On ("CutSceneCam"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Tutorial"));
		Program.Run (3);
		Assert.False (On ("tutorialBox"));
		Assert.True (On ("zone4enemies") && On ("CutSceneCam"));
		Assert.Equal (3, quest.getQuestID ());
		quest = Level ("FreeMode=1", "Quest=2");
		Assert.Equal (10, quest.getQuestID ());
		Assert.True (On ("freeQuestenemies") && !On ("zone3enemies"));
	}

	[Fact]
	public void TargetsCountDownAndKillsScore ()
	{
		// One wolf kill plus a reached and consumed bear drop their counters; the Coin kill and
		// the reached Bone leave both shown counters unchanged, and the score reaches 100 of the
		// 230 goal.
		QuestManager quest = Briefed ("Quest=2");
		quest.targetKilled (Program.Find ("Wolf"));
		quest.reached ("Bear");
		quest.consumed ("Bear");
		Assert.Equal ("2", Text ("Wolf"));
		Assert.Equal ("0", Text ("Bear"));
		quest.targetKilled (Program.Find ("Coin"));
		quest.reached ("Bone");
		Program.Run (0.05f);
		Assert.Equal ("2", Text ("Wolf"));
		Assert.Equal ("0", Text ("Bear"));
		Assert.Equal ("100/230", Text ("textscr"));
	}

	[Fact]
	public void MissionSuccessSavesProgressAndGoesOn ()
	{
		QuestManager quest = Briefed ("Quest=3");
		// Six wolf kills complete mission 3: enemies and arrow hide at once and 500 is added to
		// TotalScore. The success box appears only between 7.55 s and 8.15 s later, with time
		// slowed to 0.001, and progress, unlocks and car1 are saved.
		for (int a = 0; a < 6; a++)
		{
			quest.targetKilled (Program.Find ("Wolf"));
		}
		Program.Run (0.05f);
		Assert.False (On ("zone4enemies") || On ("GermanShepherdArrow"));
		Assert.Equal (500, PlayerPrefs.GetInt ("TotalScore"));
		Program.Run (7.5f);
		Assert.False (On ("successBox"));
		Program.Run (0.6f);
		Assert.True (On ("successBox"));
		Assert.Equal (0.001f, Time.timeScale);
		Assert.Equal (4, PlayerPrefs.GetInt ("Quest"));
		Assert.Equal (4, PlayerPrefs.GetInt ("QuestUnlocked"));
		Assert.Equal (1, PlayerPrefs.GetInt ("car1"));
		quest.hideSuccessStartNext ();
		Program.Run (0.1f);
		Assert.Equal (4, Program.Manager ().getQuestID ());
		Assert.True (On ("zone5enemies"));
	}

	[Fact]
	public void RateUsAndSuccessRestartPickTheRightMission ()
	{
		QuestManager quest = Briefed ("Quest=2");
		// Setting the score straight to the goal triggers success; after mission 2 a rate box
		// replaces the success box, and RateUs logs a market URL and loads mission 3.
		QuestManager.score = 230;
		Program.Run (8.1f);
		Assert.True (On ("rateBox") && !On ("successBox"));
		quest.RateUs ();
		Program.Run (0.1f);
		Assert.Contains ("url market://details?id=", log.ToString ());
		Assert.Equal (3, Program.Manager ().getQuestID ());
		Assert.Equal (1, Time.timeScale);
		quest = Briefed ("Quest=0");
		QuestManager.score = 200;
		Program.Run (8.1f);
		quest.SuccessRestart ();
		Program.Run (0.1f);
		Assert.Equal (0, Program.Manager ().getQuestID ());
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void SuccessNeedsADogModelAndMissionFourItsTargets ()
	{
		// With gameplay.count set to 2 before reloading, reaching 180 on mission 10 saves no score
		// and shows no video. Mission 4 succeeds only after two wolf kills and two consumed bones.
		Level ("Quest=10", "android");
		gameplay.count = 2;
		Program.Load ();
		Program.Run (0.05f);
		QuestManager.score = 180;
		Program.Run (1.6f);
		Assert.Equal (0, PlayerPrefs.GetInt ("TotalScore"));
		Assert.DoesNotContain ("Unity Ads video", log.ToString ());
		QuestManager quest = Briefed ("Quest=4");
		quest.targetKilled (Program.Find ("Wolf"));
		quest.targetKilled (Program.Find ("Wolf"));
		Program.Run (0.1f);
		Assert.Equal (0, PlayerPrefs.GetInt ("TotalScore"));
		quest.consumed ("Bone");
		quest.consumed ("Bone");
		Program.Run (0.1f);
		Assert.Equal (500, PlayerPrefs.GetInt ("TotalScore"));
	}

	[Fact]
	public void NoMissionLeftCompletesTheGame ()
	{
		// A saved mission past the last one shows the completion text, which changes after 3 s.
		Level ("Quest=11");
		Assert.Equal ("Game Completed !", Text ("gameOverPanel"));
		Program.Run (3);
		Assert.Equal ("FROM NOW, ROBOT RULES !", Text ("gameOverPanel"));
	}

	[Fact]
	public void TimeUpReplaysTheMissionFromZero ()
	{
		QuestManager quest = Briefed ("Quest=0");
		quest.targetKilled (Program.Find ("Wolf"));
		// Mission 0's clock falls one second per second, mission 2's half as fast; once it runs
		// out, "TIME UP !" shows and 3 s later the mission restarts with score and counters reset.
		double time = quest.getTime ();
		Program.Run (10);
		Assert.Equal (time - 10, quest.getTime ());
		Program.Run (84.1f);
		Assert.Equal ("TIME UP !", Text ("gameOverPanel"));
		Program.Run (3);
		Assert.Equal (0, QuestManager.score);
		Assert.Equal ("4", Text ("Wolf"));
		Assert.True (On ("CutSceneCam"));
		quest = Briefed ("Quest=2");
		time = quest.getTime ();
		Program.Run (10);
		Assert.Equal (time - 5, quest.getTime ());
	}

	[Fact]
	public void CollectionCountdownEndsInTimeUp ()
	{
		// Mission 8 shows its countdown before the briefing; the coins stay until the timer ends,
		// then hide together with the timer label.
		Level ("Quest=8");
		Assert.True (On ("timerLabel"));
		Assert.Equal ("139", Text ("timerText"));
		Program.Run (5.2f);
		Program.Manager ().StartOk ();
		Program.Run (134.5f);
		Assert.True (On ("Coin"));
		Program.Run (1);
		Assert.False (On ("Coin") || On ("timerLabel"));
		Assert.Equal ("TIME UP !", Text ("gameOverPanel"));
	}

	[Fact]
	public void LKeyFinishesTheMission ()
	{
		Briefed ("Quest=4");
		// Pressing L completes the mission at once, with no time step needed for the score to be
		// saved.
		Program.Press (KeyCode.L);
		Assert.Equal (500, PlayerPrefs.GetInt ("TotalScore"));
	}

	[Fact]
	public void PauseMenuAndInfoPanelStopPlay ()
	{
		// PauseMenu toggles: the first call pauses and hides the controls, the second resumes;
		// Resume and CloseInfoPanel also restore timeScale 1.
		QuestManager quest = Briefed ("Quest=0");
		quest.PauseMenu ();
		Assert.True (On ("pauseWindow"));
		Assert.False (On ("GermanShepherdJoystick") || On ("playercfpp"));
		Assert.Equal (0, Time.timeScale);
		quest.PauseMenu ();
		Assert.False (On ("pauseWindow"));
		Assert.True (On ("GermanShepherdJoystick") && On ("playercfpp"));
		Assert.Equal (1, Time.timeScale);
		quest.PauseMenu ();
		quest.Resume ();
		Assert.False (On ("pauseWindow"));
		Assert.Equal (1, Time.timeScale);
		quest.OpenInfoPanel ();
		Assert.Equal ("Hunt down 4 wolves.", Text ("questInfoPanel"));
		Assert.Equal (0, Time.timeScale);
		quest.CloseInfoPanel ();
		Assert.False (On ("questInfoPanel"));
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void AndroidEscapeOpensAndClosesThePauseWindow ()
	{
		Briefed ("Quest=0", "android");
		// The first Escape needs a time step before the window shows, while the second closes it
		// immediately.
		Program.Press (KeyCode.Escape);
		Program.Run (0.1f);
		Assert.True (On ("pauseWindow"));
		Assert.Equal (0, Time.timeScale);
		Program.Press (KeyCode.Escape);
		Assert.False (On ("pauseWindow"));
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void FirstDeathShowsGameOverAndSecondOffersSkip ()
	{
		QuestManager quest = Briefed ("Quest=0");
		// The first death shows the game-over box after about 3 s with time slowed to 0.001; a
		// second death offers the skip window at once, and skkipno falls back to game over.
		quest.GameOver ();
		Program.Run (2.9f);
		Assert.False (On ("gameOver"));
		Program.Run (0.2f);
		Assert.True (On ("gameOver"));
		Assert.False (On ("joystick"));
		Assert.Equal (0.001f, Time.timeScale);
		quest.Revive ();
		Assert.False (On ("gameOver"));
		Assert.True (On ("joystick"));
		Assert.Equal (1, Time.timeScale);
		quest.GameOver ();
		Assert.True (On ("skipWindow"));
		quest.skkipno ();
		Assert.True (On ("gameOver") && !On ("skipWindow"));
		quest.Restart ();
		Program.Run (0.1f);
		Assert.Equal (0, Program.Manager ().getQuestID ());
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void SkipGoesToTheNextMissionAndHomeEnds ()
	{
		QuestManager quest = Briefed ("Quest=4");
		// Skiplevel unlocks car1 and saves mission 5, which Restart keeps; after Home, Run returns
		// false and the saved mission is left at 5.
		quest.Skiplevel ();
		Assert.Equal (1, PlayerPrefs.GetInt ("car1"));
		Program.Run (0.1f);
		Assert.Equal (5, PlayerPrefs.GetInt ("Quest"));
		Assert.Equal (5, Program.Manager ().getQuestID ());
		Program.Manager ().PauseMenu ();
		Program.Manager ().Restart ();
		Program.Run (0.1f);
		Assert.Equal (5, Program.Manager ().getQuestID ());
		Assert.Equal (1, Time.timeScale);
		Program.Manager ().Home ();
		Assert.False (Program.Run (0.1f));
		Assert.Equal (5, PlayerPrefs.GetInt ("Quest"));
	}

	[Fact]
	public void EatbarSpendsTheBarThenHidesIt ()
	{
		QuestManager quest = Briefed ("Quest=0");
		// Each Eatbar call lowers the fill, the first to 0.8. The loop is capped at 10 so a bar
		// that never empties fails the test instead of hanging; once spent the Eat panel hides and
		// a new call succeeds again.
		quest.showEat ();
		Assert.True (On ("Eat") && Program.Find ("GermanShepherd").GetComponent<PlayerInputControllerC> ().eats);
		Assert.True (quest.Eatbar ());
		Assert.Equal (0.8f, Program.Find ("EatBAR").GetComponent<Image> ().fillAmount, 3);
		for (int a = 0; a < 10 && quest.Eatbar (); a++)
		{
			Assert.True (On ("Eat"));
		}
		Assert.False (On ("Eat"));
		Assert.True (quest.Eatbar ());
		quest.showEat ();
		quest.hideEat ();
		Assert.False (On ("Eat"));
	}

	[Fact]
	public void SpeedUpAndDown ()
	{
		QuestManager quest = Briefed ("Quest=0");
		Animator model = Program.Find ("Model").GetComponent<Animator> ();
		// speedup doubles the joystick's forward speed from 10 to 20, sets the animation speed to
		// 1.6 and shows the particles; speeddown undoes all three.
		quest.speedup ();
		Assert.Equal (20, quest.joystick1.speed.y);
		Assert.Equal (1.6f, model.speed);
		Assert.True (On ("parti1"));
		quest.speeddown ();
		Assert.Equal (10, quest.joystick1.speed.y);
		Assert.Equal (1, model.speed);
		Assert.False (On ("parti1"));
	}

	[Fact]
	public void PlayerActionsRunOnTheActiveModel ()
	{
		QuestManager quest = Briefed ("Quest=0");
		quest.Hit ();
		quest.Jump ();
		Assert.Contains ("GermanShepherd/Model plays Hit", log.ToString ());
		Assert.Contains ("GermanShepherd/Model plays Jump", log.ToString ());
		quest.startFuriousAttack ();
		Assert.True (On ("TargetMark"));
		quest.enableChild2 ();
		Assert.True (On ("childHorse2") && Program.Find ("childHorse2").GetComponent<AIfriendC> ().allowFollowing);
		// Aiming at zonePosition1 turns the arrow to 90 degrees after one step.
		quest.setArrowDirection (Program.Find ("zonePosition1").transform);
		Program.Run (0.05f);
		Assert.Equal (90, Program.Find ("GermanShepherdArrow").transform.eulerAngles.y, 3);
	}

	[Fact]
	public void AndroidAdsShowOnlyOnAndroid ()
	{
		// Off Android no ad line is logged. On Android the log gains a banner at start, a video on
		// success, interstitials on pause and on restart, and banner removal on Home.
		QuestManager quest = Briefed ("Quest=0");
		QuestManager.score = 200;
		Program.Run (1.6f);
		quest.PauseMenu ();
		quest.Restart ();
		Assert.DoesNotContain (" ad ", log.ToString ());
		quest = Briefed ("Quest=0", "android");
		Assert.Contains ("ad AdMob banner defaultBanner shown", log.ToString ());
		QuestManager.score = 200;
		Program.Run (1.6f);
		Assert.Contains ("ad Unity Ads video", log.ToString ());
		quest.PauseMenu ();
		Assert.Contains ("ad Heyzap interstitial", log.ToString ());
		quest.Restart ();
		Assert.Contains ("ad AppLovin interstitial", log.ToString ());
		Program.Run (0.1f);
		Program.Manager ().Home ();
		Assert.Contains ("ad AdMob banner defaultBanner removed", log.ToString ());
	}
}
