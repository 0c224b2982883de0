/*
 * Runs one gameplay scene: a countdown shown in m_text, the pause, settings, revive, game-over and
 * level-complete dialogs, the mission briefing panel, and per-mission level counters kept in
 * PlayerPrefs. Other scripts reach it through the static instance set in Awake and call
 * DamagingCar, LevelComplete or KilledPerson. Running out of time or health calls GameOver, which
 * freezes time and shows FuhuoPanel. OKfuhuo passes FuhuoCallBack to AndroidTool, and that
 * callback resets the clock and resumes play; NoFuhuo shows the game-over dialog after one second.
 * NextBtn advances the counters and loads the Loading scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
	public GameObject TIPS;
    public GameObject dailPause;
	public GameObject dailGamePlay;
	public GameObject dailGameOver;
    public GameObject dialLevelComplete;
	public GameObject pnWait;
	public GameObject pnSetting;
	public GameObject nextBtn;
    public GameObject hrnBtn;
    public GameObject sirenBtn;
	public GameObject FuhuoPanel;

	
	// Massage Box
	public RectTransform msnPanel;
	public Text gameMsgs;
	private Vector2 orgPos;
	/// <summary>
	/// Off-screen position that hides the briefing panel; orgPos, taken in Start, is where it is
	/// shown.
	/// </summary>
	Vector2 newPos = new Vector2(0f, 1500f);





	 //Player Health Stuff

	
	private Image _playerHealth;
	private float currentHealth;
	private float totalHealth;
	
	
	
	// Horn and Siren
	
	private string lastMSg;

	public AudioClip horn;
	public AudioClip siren;
	public AudioClip btnSound;
	private AudioSource _audiosrc;
	
	int MilLevel;
	int ResLevel;
	int ShotLevel;
	int IntLevel;


	public GameObject VideoGameObject;



	/// <summary>
	/// Assigned in Awake, so other scripts can use it from their own Start onward; a second
	/// GameManager would overwrite it.
	/// </summary>
	public static GameManager instance;
	public static int LevelCounter;


	void Awake(){

		instance = this;
	}
	public bool FUHUO;
	
	private bool isLC;
	
	
	
	// Use this for initialization
	void Start ()
	{
		
		// Two minutes per round. Start copies it into shijian at its end, so a revive can restore
		// the full time.
		m_leftTime=120;
		
        LevelCounter = PlayerPrefs.GetInt("_LevelCounter");

		MilLevel = PlayerPrefs.GetInt("MilLev");
		ResLevel = PlayerPrefs.GetInt("ResLev");
		ShotLevel = PlayerPrefs.GetInt("ShotLev");
		IntLevel = PlayerPrefs.GetInt("IntLev");

        // The first fade makes the wait panel opaque at once, then the second fades it out over
        // five seconds; the final true makes both run on unscaled time.
        pnWait.GetComponent<Image>().CrossFadeAlpha(1, 0.0f, true);
		Time.timeScale = 1;
        pnWait.GetComponent<Image>().CrossFadeAlpha(0, 5.0f, true);
		dailGamePlay.SetActive (true);

		currentHealth = 1;
		totalHealth = 1;


		orgPos = msnPanel.transform.position;
		_audiosrc = GetComponent<AudioSource>();
		StartCoroutine(HideMsnBrfLate());
		shijian = m_leftTime;
	}    
	public float m_leftTime;

	IEnumerator HideMsnBrfLate(){
		yield return new WaitForSeconds(10f);
		HideMsnBriefingNow();
	}

	public void ShowMsnBriefing(){
	
		// The panel returns to orgPos with its text unchanged, and another ten-second hide starts;
		// a timer still running from an earlier call can hide it sooner.
		lastMSg = gameMsgs.text;
		msnPanel.transform.position = orgPos;
		gameMsgs.text = string.Empty;
		gameMsgs.text = lastMSg;
		StartCoroutine(HideMsnBrfLate());
	}


	public void HideMsnBriefingNow(){
		
		msnPanel.transform.position = newPos;
	}


	public void BtnPause(){
		// With timeScale 0, Time.deltaTime is 0, so Update's countdown stops while paused.
		Time.timeScale = 0.0f;		
		AndroidTool.single.ShowInterstitialAd();
        dailPause.SetActive (true);
		dailGamePlay.SetActive (false);
	}


	public void BtnResume(){
		Time.timeScale = 1.0f;
		
		dailGamePlay.SetActive (true  );
		dailPause.SetActive (false);



	}

	public void NextBtn(){
		
		
     	dialLevelComplete.SetActive (false);       

        pnWait.GetComponent<Image>().CrossFadeAlpha(1, 0.0f, true);       
        pnWait.SetActive(true);



		LevelCounter++;
		PlayerPrefs.SetInt("_LevelCounter", LevelCounter);

		// missionId picks the counter to advance, and each counter wraps to 0 once its saved value
		// passes its limit. For example, MilLev 6 becomes 7 and 7 becomes 0, so Mil and Int cycle
		// through 0..7 and Res and Shot through 0..3.
		switch (PlayerPrefs.GetInt("missionId")) {
		case 0:
			{
				if (PlayerPrefs.GetInt ("MilLev") > 6) {
					MilLevel = 0;
					PlayerPrefs.SetInt ("MilLev", MilLevel);
				} else {
					MilLevel = MilLevel + 1;
					PlayerPrefs.SetInt ("MilLev", MilLevel);
				}
			}
			break;
		case 1:
			{
				if (PlayerPrefs.GetInt ("ResLev") > 2) {
					ResLevel = 0;
					PlayerPrefs.SetInt ("ResLev", ResLevel);
				} else {
					ResLevel = ResLevel + 1;
					PlayerPrefs.SetInt ("ResLev", ResLevel);
				}
			}
			break;
		case 2:
			{
				if (PlayerPrefs.GetInt ("ShotLev") > 2) {
					ShotLevel = 0;
					PlayerPrefs.SetInt ("ShotLev", ShotLevel);
				} else {
					ShotLevel = ShotLevel + 1;
					PlayerPrefs.SetInt ("ShotLev", ShotLevel);
				}
			}
			break;
		case 3:
			{
				if (PlayerPrefs.GetInt ("IntLev") > 6) {
					IntLevel = 0;
					PlayerPrefs.SetInt ("IntLev", IntLevel);
				} else {
					IntLevel = IntLevel + 1;
					PlayerPrefs.SetInt ("IntLev", IntLevel);
				}
			}
			break;
		}


		// The Preferences setter saves this value, and LevelManager in the next gameplay scene
		// activates Levels[Level-1].
		Preferences.Instance.Level++;
		SceneManager.LoadScene("Loading");
     
    }

    public void OpenTips()
    {
        AndroidTool.single.ShowInterstitialAd();
        TIPS.SetActive(true);
    }

    public void BtnMainMenu(){
		pnWait.GetComponent<Image>().CrossFadeAlpha(1, 0.0f, true);       
		pnWait.SetActive(true);
		SceneManager.LoadScene("MainMenu");
	}
	
	public void GameOver()
	{
		AndroidTool.single.ShowInterstitialAd();
		FuhuoPanel.SetActive (true);
		// Reached when the timer runs out or health hits zero; timeScale 0 also halts the
		// countdown while the revive panel is open.
		Time.timeScale = 0.0f;
	}
	public void NoFuhuo()
	{
		FuhuoPanel.SetActive (false);
		print ("Game Over");
		LevelCompeteSc.winChk = true;
		StartCoroutine(WaitGameOver());
		// Time is restored so WaitGameOver's one-second scaled wait can elapse.
		Time.timeScale = 1;
	}

	public void OKfuhuo()
	{
		Debug.Log ("Fuhuo");
		AndroidTool.single.CallAdEvent (AndroidToolEnum.FuHuo, FuhuoCallBack);
	}
	public void FuhuoCallBack(){
		FuhuoPanel.SetActive (false);
		// The clock is reset to the starting time (120), not extended. Nothing in this class
		// clears FUHUO once it is set.
		m_leftTime = shijian;
		FUHUO = true;


		Time.timeScale = 1;
	}
	IEnumerator WaitGameOver()
	{
		yield return new WaitForSeconds(1f);
		dailGamePlay.SetActive (false);
		
		dailGameOver.SetActive(true);
        Debug.Log("GameOver");
        AndroidTool.single.ShowInterstitialAd();
    }
    public void BtnReplay(){
		SceneManager.LoadScene("GamePlay");
	}
	
	public void LevelComplete()
	{ 
		JumpansSpeedControll.instance.Reward (100);

        dailGamePlay.SetActive (false);
		
        dialLevelComplete.SetActive(true);
        Debug.Log("GameOver");
        AndroidTool.single.ShowInterstitialAd();
		// isLC stops Update's countdown, so the timer cannot call GameOver behind the
		// level-complete dialog.
		isLC = true;
	}

	IEnumerator WaitLevelComplete()
	{

		yield return new WaitForSeconds(0f);

	}

	public void BtnMoreGames(){
		AndroidTool.single.MoreGame();
	}


	public void BtnRateGame(){
	}






	public void SettingBtn()
	{
		// The game runs at a tenth of normal speed while settings are open. Steering, Arrows and
		// Accelrometer each close the panel and restore normal speed.
		Time.timeScale = 0.1f;
		pnSetting.SetActive (true);
	}




	public void Steering()
	{
		pnSetting.SetActive (false);
		Time.timeScale = 1.0f;

	}



	public void Arrows()
	{
		pnSetting.SetActive (false);
		Time.timeScale = 1.0f;
	}

	public void Accelrometer()
	{
		pnSetting.SetActive (false);
		Time.timeScale = 1.0f;
	}

	public void DamagingCar(float damage)
	{


		// Health starts at 1, so damage is a fraction of full health; four hits of 0.25 reach 0
		// and call GameOver.
		currentHealth = currentHealth - damage;
		
		if (currentHealth <= 0)
		{
			GameOver();
			return;
		}

	}

	/// <summary>
	/// Shows the briefing with the message that a person was killed.
	/// </summary>
	public void KilledPerson()
	{
		gameMsgs.text = "不，你杀了一个人";
		ShowMsnBriefing ();
	}

    void Update()
    {
		// If m_leftTime is 65.2, GetLeftMinutes gives 1 and GetLeftSeconds gives 5, which displays
		// as "1:05".
		if (m_leftTime > 0 && !isLC) 
		{
			m_leftTime -= Time.deltaTime;
			Minutes = GetLeftMinutes ();
			Seconds = GetLeftSeconds ();
			if (m_leftTime > 0) 
			{
				m_text.text = Minutes + ":" + Seconds.ToString ("00");
			} 
			else 
			{
				// Reached on the frame the subtraction crosses zero. The next frame fails
				// m_leftTime > 0, so GameOver is not called again.
				GameOver ();
			}
		}
    }

	public void AddLeftTime()
	{
		AndroidTool.single.CallAdEvent (AndroidToolEnum.AddTime, AddLeftTimeCallBack);

	}
	public void AddLeftTimeCallBack(){
		// Unlike a revive, this adds 100 seconds to the time that remains.
		m_leftTime = m_leftTime + 100;
	}


	public void AddHP()
	{
		AndroidTool.single.CallAdEvent (AndroidToolEnum.AddHP, AddHPCallBack);

	}
	public void AddHPCallBack(){
		playerHealth.instance.addHelth ();


	}



	private float GetInitialTime()
	{
		return Minutes * 60 + Seconds;
	}
	
	//Minutes out of left time
	private int GetLeftMinutes()
	{
		return Mathf.FloorToInt(m_leftTime / 60);
	}
	
	//Seconds out of left time
	private int GetLeftSeconds()
	{
		return Mathf.FloorToInt(m_leftTime % 60);
	}


	
	public void SirenPlay (Button btn)
	{
		_audiosrc.PlayOneShot(siren);
	}
	
	public void HornPlay (Button btn)
	{
		_audiosrc.PlayOneShot(horn);
	}
	public float count=10f;

	
    public Text m_text;
	public float shijian;
	private int Minutes;
	private int Seconds;
}
