/*
 * Runs the level-complete panel. Awake hides the labels and gold particles, pushes the stars back
 * out of view and starts the button show animation. ShowEndPanel takes the run's results,
 * snapshots the level's earlier star flags, saves the new stars, fills the labels, computes the
 * score, fires achievements, picks a skull reward from the stars newly gained, then saves
 * PlayerPrefs. ShowEndPanelAnim later chains coroutines that reveal the finisher zombie, the three
 * stars in turn, the counting score and the record badge, while Update fades labels in by flags
 * those coroutines set. ShowEndPanel must come first, because the animation reads the brainMax,
 * goldTime, endValue, isHiScore and was* fields it sets.
 */
using UnityEngine;
using System.Collections;
using SmoothMoves;

public class SpawnLevelComplete : MonoBehaviour {
	
	public UILabel labelBrainPoint;
	public UILabel labelTime;
	public UILabel labelPoints;
	
	public Transform starPos01;
	public Transform starPos02;
	public Transform starPos03;
	
	public GameObject partiGold01;
	public GameObject partiGold02;
	public GameObject partiGold03;
	public ParticleSystem partiSkullFirstRun;
	
	public UIButton buttonRestartLevel;
	public UIButton buttonSelectLevel;
	public UIButton buttonNextLevel;
	
	public Collider colButton1;
	public Collider colButton2;
	public Collider colButton3;
	
	public BoneAnimation animStar01;
	public BoneAnimation animStar02; //gold
	public BoneAnimation animStar03; //gold
	public BoneAnimation animStarNoGold02;
	public BoneAnimation animStarNoGold03;
	public Animation button1;
	public Animation button2;
	public Animation button3;
	public Animation animPanel;
	
	public GameObject newPersonalRecord;
	
	public GameObject reward;
	public ParticleSystem partiReward;
	public ParticleSystem partiRecord;
	
	public GameObject skull01;
	public GameObject skull02;
	public GameObject skull03;
	
	public GameObject finRun01;
	public GameObject finRun02;
	public GameObject finRun03;
	public GameObject finCraw01;
	public GameObject finCraw02;
	public GameObject finCraw03;
	public GameObject finGas01;
	public GameObject finGas02;
	public GameObject finGas03;
	public GameObject finSleep01;
	public GameObject finSleep02;
	public GameObject finSleep03;
	
	/// <summary>
	/// Stays 0, so the score count-up in ChangeValue always starts from zero.
	/// </summary>
	private int startValue;
	/// <summary>
	/// Final score set by CalculatePoints and used as the count-up target in ChangeValue.
	/// </summary>
	private int endValue;
	
	private bool brainMax;
	private bool goldTime;
	private bool isReward;

	/// <summary>
	/// Set by the reveal coroutines. While a flag is set, Update raises the matching label's alpha
	/// each frame and clears the flag once alpha reaches 1: the points text with the first step,
	/// the brain label with the second star, the time label with the third.
	/// </summary>
	private bool alphaPointsTxt;
	private bool alphaStar01;
	private bool alphaStar02;
	private bool alphaStar03;

	private bool allPointsCount;
	
	/// <summary>
	/// Current interpolated score shown during the count-up.
	/// </summary>
	private float scoreAnim;
	/// <summary>
	/// Length of the score count-up in seconds.
	/// </summary>
	private int duration = 1;
	
	/// <summary>
	/// Alpha gained per second, so a label takes about 1 / 0.9 ≈ 1.1 s to fade from 0 to 1.
	/// </summary>
	private float alphaTime = 0.9f;
	
	public AudioClip soundLevelNewRecordAppears;
	public AudioClip soundLevelRewardRightAppears;
	public AudioClip soundLevelScoreLoop;
	public AudioClip soundLevelScoreStop;
	public AudioClip soundLevelStarFirst;
	public AudioClip soundLevelStarSecond;
	public AudioClip soundLevelStarThird;
	public AudioSource audioSource;
	public AudioSource audioSource2;
	
	public void Awake()
	{
		// Volume is copied once here, so both sources keep the SFX volume that was in force when
		// the panel woke.
		audioSource.volume = Sound_Manager.Instance().SfxVolume;
		audioSource2.volume = Sound_Manager.Instance().SfxVolume;
		
		gameObject.SetActive(true);
		labelPoints.text = "0";
		partiGold01.SetActive(false);
		partiGold02.SetActive(false);
		partiGold03.SetActive(false);
		// Each star is moved 100 units along local z to keep it out of view until its reveal.
		// Star01Status to Star03Status subtract the same 100, so a star ends up back at its placed
		// position only if each reveal runs once after Awake.
		starPos01.transform.localPosition += Vector3.forward * 100f;
		starPos02.transform.localPosition += Vector3.forward * 100f;
		starPos03.transform.localPosition += Vector3.forward * 100f;
		labelBrainPoint.alpha = 0f;
		labelTime.alpha = 0f;
		labelPoints.alpha = 0f;
		// Plays the three button show animations forward after a 0.5 s delay.
		ShowFinishMenu(true, true);		
		newPersonalRecord.SetActive(false);
		reward.SetActive(false);
	}
	
	/// <summary>
	/// Snapshots taken before SetScore. Comparing them with the values afterwards tells which stars
	/// this run newly earned.
	/// </summary>
	private bool wasBrainsMax;
	private bool wasGoldTime;
	private bool wasLevelComplete;
	
	public void ShowEndPanel(bool isBrainMax, bool isGoldTime, float minutes, float seconds, float bonusTime, int brainsOnLevel, int brainsOnLevelStart)
	{
		// WaitForSeconds uses scaled time, so the later panel coroutines need a normal time scale
		// to advance at the expected speed.
		Time.timeScale = 1f;		
		// Read before SetScore so that the later comparisons see the flags as they stood before
		// this run.
		wasBrainsMax = Game_Manager.GetLevelIsBrainsMax(Application.loadedLevelName);
		wasGoldTime = Game_Manager.GetLevelIsGoldTime(Application.loadedLevelName);
		wasLevelComplete = Game_Manager.GetLevelComplete(Application.loadedLevelName);
		SetScore(isBrainMax, isGoldTime);
		// Pads single-digit seconds. For example, minutes 2 and seconds 7 give "2:07", and seconds
		// 42 gives "2:42".
		string leadingZero = string.Empty;
		if (seconds < 10f)
		{
			leadingZero = "0";
		}
		labelTime.text = minutes.ToString() + ":" + leadingZero + seconds.ToString();
		// Collected brains are the start count minus those left. For example, 5 at start and 1
		// left gives "4 / 5".
		labelBrainPoint.text = (brainsOnLevelStart - brainsOnLevel).ToString() + " / " + brainsOnLevelStart.ToString();	
		brainMax = isBrainMax;
		goldTime = isGoldTime;
		// brainMax and goldTime are assigned just above because CalculatePoints reads them.
		CalculatePoints(brainsOnLevelStart - brainsOnLevel, bonusTime);
		InGameHUD.Instance().InfoPanel();
		AchievementManager.DarkModeChallenge();
		
		string loadLevel = Application.loadedLevelName;
		// Each unlock fires for both the normal level name and its "dm" variant.
		if(loadLevel == "Level_0103" || loadLevel == "Level_0103dm")
			AchievementManager.UnlockZombie(2);
		if(loadLevel == "Level_0107" || loadLevel == "Level_0107dm")
			AchievementManager.UnlockZombie(3);
		if(loadLevel == "Level_0201" || loadLevel == "Level_0201dm")
			AchievementManager.UnlockZombie(4);
		
		if(loadLevel == "Level_0201" || loadLevel == "Level_0201dm")
			AchievementManager.UnlockTechnology(1);
		if(loadLevel == "Level_0305" || loadLevel == "Level_0305dm")
			AchievementManager.UnlockTechnology(2);
		if(loadLevel == "Level_0313" || loadLevel == "Level_0313dm")
			AchievementManager.UnlockTechnology(3);
		if(loadLevel == "Level_0407" || loadLevel == "Level_0407dm")
			AchievementManager.UnlockTechnology(4);
		
		if(loadLevel == "Level_0115" || loadLevel == "Level_0115dm")
			AchievementManager.CompletePhase(1);
		if(loadLevel == "Level_0215" || loadLevel == "Level_0215dm")
			AchievementManager.CompletePhase(2);
		if(loadLevel == "Level_0315" || loadLevel == "Level_0315dm")
			AchievementManager.CompletePhase(3);
		if(loadLevel == "Level_0415" || loadLevel == "Level_0415dm")
			AchievementManager.CompletePhase(4);
		
		// Specialist01 needs the plain Level_0104 finished with no zombie dead. Specialist02 needs
		// Level_0114 with the in-game timer at 0 minutes and at most 10 seconds.
		if(loadLevel == "Level_0104" && !Game_Manager.Instance().isDeadZombie)
			AchievementManager.Specialist01();
		if(loadLevel == "Level_0114" && Level_Manager.Instance().timerInGame.Min == 0f && Level_Manager.Instance().timerInGame.Sec <= 10f)
			AchievementManager.Specialist02();
		if(loadLevel == "Level_0510")
			AchievementManager.Bonus10();
		if(!Game_Manager.Instance().isDeadZombie)
			AchievementManager.Pacyfist();
		
		
		// Takes the four characters after "Level_", so "Level_0305dm" gives "0305" and chapter 3.
		// A scene name shorter than 10 characters makes Substring throw.
		string subLevel = Application.loadedLevelName.Substring(6,4);
        int chapter = int.Parse(subLevel.ToCharArray()[1].ToString());
		if(Game_Manager.instance.isInDarkMode)
		{
			// The first 10 characters drop the "dm" suffix, so "Level_0305dm" passes "Level_0305".
			Game_Manager.SetUnlockLevel(Application.loadedLevelName.Substring(0, 10));
		}
	
		// StarCollector is called once for each of the three flags this run changed, so up to
		// three times per finish.
		if(Game_Manager.GetLevelComplete(Application.loadedLevelName) != wasLevelComplete)
			AchievementManager.StarCollector();
		if(Game_Manager.GetLevelIsBrainsMax(Application.loadedLevelName) != wasBrainsMax)
			AchievementManager.StarCollector();
		if(Game_Manager.GetLevelIsGoldTime(Application.loadedLevelName) != wasGoldTime)
			AchievementManager.StarCollector();
				
		// newStars counts stars newly gained this run (0 to 3) and picks which skull reward appears; 0
		// shows none.
		int newStars = 0;
		if(Game_Manager.GetLevelComplete(Application.loadedLevelName) != wasLevelComplete)
			newStars++;
		if(Game_Manager.GetLevelIsBrainsMax(Application.loadedLevelName) != wasBrainsMax)
			newStars++;
		if(Game_Manager.GetLevelIsGoldTime(Application.loadedLevelName) != wasGoldTime)
			newStars++;
			
		// With 0 new stars no skull is shown and isReward stays false.
		if(newStars == 1)
		{
			skull01.SetActive(true);
			isReward = true;
		}
		if(newStars == 2)
		{
			skull02.SetActive(true);
			isReward = true;
		}
		if(newStars == 3)
		{
			skull03.SetActive(true);
			isReward = true;
		}
		
		Game_Manager.WhatLevelUnlocked(newStars, Application.loadedLevelName);
		
		// Writes the score, star and unlock changes made above to persistent storage.
		PlayerPrefs.Save();
	}
	
	public void ShowEndPanelAnim()
	{
		animPanel.Play();
		Level_Manager.PauseGame(true);
		StartCoroutine(StartAnim());
	}
		
	private void CalculatePoints(int brains, float bonusTime)
	{
		float value = 0f;
		int points = 2000;
		int pointBrains = 2000;
		int pointsGold = 2000;
		int pointsAll = 2000;
		int pointsBrainsPerBrain = 500;
		int pointsBonusTimePerSec = 20;
		
		// The base is 2000. Max brains adds 2000, gold time adds 2000, and both together add
		// another 2000. Each brain adds 500 and each bonus second adds 20. For example, both
		// flags, 4 brains and 12.5 bonus seconds give 2000+2000+2000+2000+2000+250 = 10250.
		// Neither flag, 3 brains and no bonus give 3500.
		value = points + (brainMax ? pointBrains : 0) + (goldTime ? pointsGold : 0) + (brainMax && goldTime ? pointsAll : 0) + (brains * pointsBrainsPerBrain) + (bonusTime * pointsBonusTimePerSec);
		
		// The cast drops any fraction from the bonus term. For example, 0.03 s × 20 = 0.6 is lost.
		endValue = (int)value;
		HighScore((int)value);
	}
	
	private bool isHiScore;
	private void HighScore(int score)
	{
		// The comparison is strict, so matching the stored score is not a new record. isHiScore
		// later decides whether Star03Status plays the record sound and particle.
		if(score > Game_Manager.GetLevelScore())
		{	
			newPersonalRecord.SetActive(true);
			Game_Manager.SetLevelScore(score);
			isHiScore = true;
		}
		else
			isHiScore = false;
	}
		
	private void SetScore(bool isBrainMax, bool isGoldTime)
	{		
		Game_Manager.SetStarsStatus(isBrainMax, isGoldTime);
		Game_Manager.SetUnlockLevel();
	}
	
	private IEnumerator StartAnim()
	{
		// Timeline: finisher at 0 s, points fade and first star at 1 s, second star at 1.6 s,
		// third star at 2.2 s.
		ShowZombie(InGameHUD.Instance().lastZombieName, brainMax, goldTime);
		yield return new WaitForSeconds(1f);
		alphaPointsTxt = true;
		StartCoroutine(Star01Status());
		yield return new WaitForSeconds(0.6f);
		StartCoroutine(Star02Status());
		yield return new WaitForSeconds(0.6f);
		StartCoroutine(Star03Status());
	}
	
	private IEnumerator Star01Status()
	{
		// The score count-up starts together with the first star.
		StartCoroutine(ChangeValue());
		starPos01.transform.localPosition -= Vector3.forward * 100f;
		alphaStar01 = true;
		// The finish particle plays only when the completion flag changed this run, i.e. on the
		// first clear.
		if(Game_Manager.GetLevelComplete(Application.loadedLevelName) != wasLevelComplete)
			InGameHUD.Instance().PlayParticleOnLevelFinish();
		partiGold01.SetActive(true);
		animStar01.Play("Show");
		audioSource.PlayOneShot(soundLevelStarFirst);
		yield return new WaitForSeconds(0.4f);
		animStar01.Play("Idle");
		
		
	}
	
	private IEnumerator Star02Status()
	{
		starPos02.transform.localPosition -= Vector3.forward * 100f;
		alphaStar02 = true;		
		if(brainMax)
		{
			if(Game_Manager.GetLevelIsBrainsMax(Application.loadedLevelName) != wasBrainsMax)
				InGameHUD.Instance().PlayParticleOnLevelFinish();
			partiGold02.SetActive(true);
			animStar02.Play("Show");
			audioSource.PlayOneShot(soundLevelStarSecond);
			// Only one variant per star stays active: the gold one when earned, otherwise the
			// plain one.
			animStarNoGold02.gameObject.SetActive(false);
		}
		else
		{
			animStarNoGold02.Play("Show");
			animStar02.gameObject.SetActive(false);			
		}
		
		yield return new WaitForSeconds(0.4f);
		
		if(brainMax)
		{
			animStar02.Play("Idle");			
		}
		else
		{
			animStarNoGold02.Play("Idle");		
		}
		
	}
	
	private IEnumerator Star03Status()
	{
		starPos03.transform.localPosition -= Vector3.forward * 100f;
		alphaStar03 = true;
		if(goldTime)
		{
			if(Game_Manager.GetLevelIsGoldTime(Application.loadedLevelName) != wasGoldTime)
				InGameHUD.Instance().PlayParticleOnLevelFinish();			
			partiGold03.SetActive(true);
			animStar03.Play("Show");
			audioSource.PlayOneShot(soundLevelStarThird);
			animStarNoGold03.gameObject.SetActive(false);			
		}
		else
		{
			animStarNoGold03.Play("Show");
			animStar03.gameObject.SetActive(false);			
		}
		
		yield return new WaitForSeconds(0.4f);
		
		if(goldTime)
		{
			animStar03.Play("Idle");			
		}
		else
		{
			animStarNoGold03.Play("Idle");			
		}
		
		// The record badge follows the third star's idle. Its particle starts 0.13 s after the
		// record sound.
		if(isHiScore)
		{
			audioSource.PlayOneShot(soundLevelNewRecordAppears);
			newPersonalRecord.SetActive(true);
			newPersonalRecord.animation.Play();
			StartCoroutine(DelayParticle(0.13f, partiRecord));
		}
		
		yield return new WaitForSeconds(0.6f);
		
		if(isReward)
		{
		}
		// The buttons come 1.4 s after the third star's idle.
		yield return new WaitForSeconds(0.8f);
		ShowButtons();
	}
	
	private IEnumerator DelayParticle(float waitTime, ParticleSystem ps)
	{
		yield return new WaitForSeconds(waitTime);
		ps.Play();
	}
	
	public GameObject finisher;
	
	// show finish zombie and their status
	private void ShowZombie(string name, bool isBrain, bool isGold)
	{
		// stars is the count earned this run, 1 to 3, since completion always gives one; it picks the
		// matching finisher pose.
		int stars = 1;
		// Completion always counts as one star, so stars is 1 to 3 and picks the matching finisher
		// pose.
		if(isBrain)
			stars += 1;
		if(isGold)
			stars += 1;
		
		// A name outside these four activates no finisher.
		if(name == "ZombieRunner")
		{
			if(stars == 1)
				finRun01.SetActive(true);
			if(stars == 2)
				finRun02.SetActive(true);
			if(stars == 3)
				finRun03.SetActive(true);
		}
		if(name == "ZombieCrawler")
		{
			if(stars == 1)
				finCraw01.SetActive(true);
			if(stars == 2)
				finCraw02.SetActive(true);
			if(stars == 3)
				finCraw03.SetActive(true);
		}
		if(name == "ZombieGas")
		{
			if(stars == 1)
				finGas01.SetActive(true);
			if(stars == 2)
				finGas02.SetActive(true);
			if(stars == 3)
				finGas03.SetActive(true);
		}
		if(name == "ZombieSleepwalker")
		{
			if(stars == 1)
				finSleep01.SetActive(true);
			if(stars == 2)
				finSleep02.SetActive(true);
			if(stars == 3)
				finSleep03.SetActive(true);
		}
	}
	
	private void Update()
	{
		if(alphaPointsTxt)
		{
			labelPoints.alpha += alphaTime * Time.deltaTime;
			
			if(labelPoints.alpha >= 1f)
				alphaPointsTxt = false;
		}
		
		if(alphaStar02)
		{
			labelBrainPoint.alpha += alphaTime * Time.deltaTime;

			if(labelBrainPoint.alpha >= 1f)
				alphaStar02 = false;
		}
		
		if(alphaStar03)
		{
			labelTime.alpha += alphaTime * Time.deltaTime;

			if(labelTime.alpha >= 1f)
				alphaStar03 = false;
		}
	}
	
	private IEnumerator ChangeValue()
	{
		if(Sound_Manager.Instance().playSFX)
		{
			audioSource2.clip = soundLevelScoreLoop;
			audioSource2.Play();
		}
		float pointInTime = 0;
		// Interpolates over duration seconds. Mathf.Lerp clamps t to 0..1. For example, with
		// endValue 3500 the label shows 1750 at 0.5 s.
		while(pointInTime <= duration)
	  	{
	      	scoreAnim = Mathf.Lerp(startValue, endValue, (pointInTime/duration));
			
			pointInTime += Time.deltaTime;			
			labelPoints.text = "" + (int)scoreAnim;
			// A zero-second wait resumes on a later frame, so the count-up advances about once per
			// frame.
			yield return new WaitForSeconds(0f);
	  	}
		
		// The last frame of the loop can stop short of the target, so the exact final score is
		// written here.
		labelPoints.text = "" + endValue;
		// The loop clip is swapped for the stop clip with looping off, so the stop sound plays
		// once. This happens only while SFX is on.
		if(Sound_Manager.Instance().playSFX)
		{
			audioSource2.Stop();
			audioSource2.clip = soundLevelScoreStop;
			audioSource2.loop = false;
			audioSource2.Play();
		}
	} 
	
	private void ButtonLevelSelect()
	{
		// The hide animation and the fade run side by side. The scene handoff comes 0.98 s later,
		// well after the 0.33 s hide.
		StartCoroutine(HideAnimation());
		StartCoroutine(LevelSelect());
	}
	
	private void ButtonRestart()
	{
		StartCoroutine(HideAnimation());
		StartCoroutine(RestartLevel());
	}
	
	private void ButtonNextLevel()
	{
		StartCoroutine(HideAnimation());
		StartCoroutine(NextLevel());
	}
	
	private IEnumerator HideAnimation()
	{
		labelTime.alpha = 0f;
		labelBrainPoint.alpha = 0f;
		labelPoints.alpha = 0f;
		
		animStar01.Play("Hide");
		if(animStar02.enabled)
			animStar02.Play("Hide");
		if(animStar03. enabled)
			animStar03.Play("Hide");
		if(animStarNoGold02.enabled)
			animStarNoGold02.Play("Hide");
		if(animStarNoGold03.enabled)
			animStarNoGold03.Play("Hide");		
		
		HideButtons();
		yield return new WaitForSeconds(0.33f);
		animStar01.gameObject.SetActive(false);
		// Unity object tests are false for unassigned or destroyed references, so missing stars
		// are skipped.
		if(animStar02)
			animStar02.gameObject.SetActive(false);
		if(animStar03)
			animStar03.gameObject.SetActive(false);
		if(animStarNoGold02)
			animStarNoGold02.gameObject.SetActive(false);
		if(animStarNoGold03)
			animStarNoGold03.gameObject.SetActive(false);		
	}
	
	private IEnumerator RestartLevel()
	{
		// Fades to black over 0.83 s and waits 0.15 s more, then asks InGameHUD to start its
		// coroutine by name.
		CameraFade.StartAlphaFade(Color.black, false, 0.83f);
		yield return new WaitForSeconds(0.83f);
		yield return new WaitForSeconds(0.15f);	
		InGameHUD.Instance().StartCoroutine("RestartLevel");		
	}
	
	private IEnumerator NextLevel()
	{
		CameraFade.StartAlphaFade(Color.black, false, 0.83f);
		yield return new WaitForSeconds(0.83f);
		yield return new WaitForSeconds(0.15f);	
		InGameHUD.Instance().StartCoroutine("NextLevel");	
	}
	
	private IEnumerator LevelSelect()
	{
		CameraFade.StartAlphaFade(Color.black, false, 0.83f);
		yield return new WaitForSeconds(0.83f);
		yield return new WaitForSeconds(0.15f);
		InGameHUD.Instance().StartCoroutine("LevelSelect");	
	}
	
	private void ShowButtons()
	{
	}
	
	private void HideButtons()
	{
		buttonNextLevel.gameObject.SetActive(false);
		buttonRestartLevel.gameObject.SetActive(false);
		buttonSelectLevel.gameObject.SetActive(false);
	}
	
	public void ShowFinishMenu(bool buttonsAnim, bool showButtons)
	{
		gameObject.SetActive(true);
		StartCoroutine(Show(buttonsAnim, showButtons));
	}
	
	public void HideFinishMenu(bool buttonsAnim, bool showButtons)
	{
		StartCoroutine(Hide(buttonsAnim, showButtons));
	}
	
	private IEnumerator Show(bool buttonsAnim, bool showButtons)
	{
		yield return new WaitForSeconds(0.5f);
		if(buttonsAnim)
			ShowButtons(showButtons);
	}
	
	private IEnumerator Hide(bool buttonsAnim, bool showButtons)
	{
		// Callers pass showButtons false to play the button clips backward before the panel is
		// deactivated 0.5 s later.
		if(buttonsAnim)
			ShowButtons(showButtons);
		yield return new WaitForSeconds(0.5f);
		gameObject.SetActive(false);
	}
	
	private void ShowButtons(bool b)
	{
		// true plays each clip forward at normal speed. false sets speed to -1 and time to the
		// clip length, so the clip runs backward from its end and hides the buttons.
		if(b)
		{
			button1.animation["ShowButton"].speed = 1;
			button1.animation.Play();
			button2.animation["ShowButton2"].speed = 1;
			button2.animation.Play();
			button3.animation["ShowButton3"].speed = 1;
			button3.animation.Play();
		}
		else
		{
			button1.animation["ShowButton"].speed = -1;
			button1.animation["ShowButton"].time = button1.animation["ShowButton"].length;
			button1.animation.Play("ShowButton");
			button2.animation["ShowButton2"].speed = -1;
			button2.animation["ShowButton2"].time = button2.animation["ShowButton2"].length;
			button2.animation.Play("ShowButton2");
			button3.animation["ShowButton3"].speed = -1;
			button3.animation["ShowButton3"].time = button3.animation["ShowButton3"].length;
			button3.animation.Play("ShowButton3");
		}
	}
	
	private void ButtonCollider(bool b)
	{
		// Unassigned colliders are skipped.
		if(colButton1)
			colButton1.enabled = b;
		if(colButton2)
			colButton2.enabled = b;
		if(colButton3)
			colButton3.enabled = b;
	}
	
	public void ShowIdleStar()
	{
		// Relies on brainMax and goldTime from ShowEndPanel to pick the gold or plain idle for
		// stars two and three.
		animStar01.Play("Idle");
		if(brainMax)
		{			
			animStar02.Play("Idle");			
		}
		else
		{
			animStarNoGold02.Play("Idle");		
		}
		
		if(goldTime)
		{
			animStar03.Play("Idle");			
		}
		else
		{
			animStarNoGold03.Play("Idle");
		}
	}
	
	private void PlayMusic()
	{
		if(Sound_Manager.Instance().playSFX)
		{
		}
	}
}
