/*
 * Runs the in-level flow for a Unity scene: a countdown, a health bar, the pause, level-cleared
 * and game-over screens, and interstitial ads. Start resets PlayerPrefs flags and static fields,
 * sets the countdown deadline and finds the ad object. Update writes the time left, sets off the
 * explosion at zero and shows the ad queued by pausing. OnGUI runs on every GUI event and reads
 * static flags and PlayerPrefs keys such as "GameOver", "LevelCleared" and "CrossHair" that other
 * scripts share. The game-over and level-cleared screens set Time.timeScale to 0 and turn off the
 * player controllers, and their buttons set it back to 1 before a scene loads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class GamePlay : MonoBehaviour
{
	private AdmobVNTIS_Interstitial interstitial;
	public Texture blood;
	public static bool isGamePaused;
	/// <summary>
	/// These hold the screen size read when the component is created and are never updated
	/// afterwards.
	/// </summary>
	private float SW = (Screen.width);
	private float SH = (Screen.height);
	
	/// <summary>
	/// Full health is 1000. Static fields survive scene loads, so Start sets this back to 1000.
	/// </summary>
	public static float playerHealth = 1000f;
	public static bool isGameOver = true;
	public Texture scoreback;
	public Texture bestcoreback;
	public bool isDeathAds=true;
	public GameObject Player;
	
	public GameObject explode;
	
	/// <summary>
	/// This is an absolute deadline on the Time.time clock, not a duration. Start sets it to
	/// Time.time + initialTime.
	/// </summary>
	public float timeRemaining;
	public float initialTime ;
	public GUIText display;
	
	public AudioClip deathMusic;
	public static int score;
	private int bestScore;

	public static bool isPause=false;
	public static bool isHideCrossOver=false;
	public GameObject gunScript;
	
	
	public GUISkin guiSkin;
	public Texture texPause;
	public Texture clockBG;
	public Texture clockFG;
	public Texture gameOverTexture;
	public Texture gamePause;
	public Texture shootTex;
	public static bool isSnipper;
	private int timeReload;
	public static bool isReadarShow=false;
	public static bool isTextureFireZoom;
	private float clockFGMaxWidth;
	private float currentHealth;
	private bool explosion;
	private float btnHealthX;
	private float btnHealthY;
	private float btnHealthWidth;
	private float btnHealthHeight;
	private float newBarWidth;
	public static bool levelClearEscPressed=false;
	public static bool help;
	public FPSController fpsController;
	public FPSInputController fpsInputController;
	public GunHanddle gunHandle;
	private GunHanddle gunHanddle;
	public static bool isRedarShowing=false;
	public bool pause_Ad;
	public Texture description ;
	public bool gameover;
	public AudioSource music;
	/// <summary>
	/// While true, the countdown text and clock bar are not drawn. Reaching zero sets it to true.
	/// </summary>
	public bool timeBool = true;
	public int counter;
	public Texture levelCleared;
	public Texture caution;
	public bool scream=true;
	public bool musicWork=true;
	public bool cautionStop=true;

	
	// Update is called once per frame
	void Update ()
	{
		// A value of 0 mutes the music and 1 plays it. Any other value leaves the source as it is.
		if(PlayerPrefs.GetInt("MusicPlay")==0)
		{
			music.enabled=false;
		}
		else if(PlayerPrefs.GetInt("MusicPlay")==1)
		{
			music.enabled=true;
		}
		
		// Whole seconds left. For example, 125 prints as "Time Left: 00:02:05".
		int secondsLeft = Mathf.FloorToInt(timeRemaining - Time.time);

		if(!timeBool)
		{
			// Seconds are padded to two digits, and the minutes get a single leading "0", so 65
			// prints as "00:01:05".
			if(secondsLeft%60>9)
			{
				display.text = "Time Left: 00:"+"0"+(secondsLeft/60).ToString()+":"+(secondsLeft%60).ToString();
			}
			if(secondsLeft%60<=9)
			{
				display.text = "Time Left: 00:"+"0"+(secondsLeft/60).ToString()+":"+"0"+(secondsLeft%60).ToString();
			}
		}
		// This holds for every frame of that whole second, so the block runs once per frame.
		// Invoke only schedules the empty DoNothing and returns, so the explosion turns on in this
		// same frame, and ExplodeNow raises game over six seconds later.
		if(secondsLeft == 0)
		{
			timeBool=true;
			Debug.Log ("GameOver");
			
			Invoke("DoNothing",2);
			Debug.Log ("Explode Now");
			PlayerPrefs.SetInt("MissileFire",1);
			explode.SetActive(true);
			
			
			Invoke("DoNothing",2);
			Debug.Log ("Explosion DOne");
			Invoke ("ExplodeNow",6f);
			
		}
		
		// DrawGamePlayGUI sets this when the player pauses. The ad is shown once and the flag is
		// cleared.
		if(pause_Ad)
		{
			
			interstitial.showInterstitial();
			pause_Ad=false;
		}
		
	}


	// Use this for initialization
	void Start ()
	{
		

		// PlayerPrefs persist across scene loads, so the crosshair, missile and game-over flags
		// are cleared here.
		PlayerPrefs.SetInt ("CrossHair", 0);
		
		PlayerPrefs.SetInt ("MissileFire", 0);
		
		PlayerPrefs.SetInt ("GameOver", 0);
		gameover = false;
		explode.SetActive (false);
		
		// Time.time stops advancing while timeScale is 0, so pausing also freezes the countdown.
		timeRemaining = Time.time + initialTime;
		// The level-cleared restart button reloads the scene without resetting timeScale, so the
		// reload depends on this line.
		Time.timeScale=1.0f;
	
		help=false;
		isRedarShowing=false;
		levelClearEscPressed=false;
		MarineTroopHitDownRun.isEnemyHitDown=false;
		MarineTroopontower.isEnemyHitDown=false;
		loadResources ();
		playerHealth = 1000f;
		loadResources ();
		
		// This is on a 0–100 scale while playerHealth is on 0–1000. OnGUI handles both scales when
		// it sizes the bar.
		currentHealth=100f;
		// All bar sizes come from screen height. With SH 720 the bar is 432 by 72, at x 432 and y
		// 3.6.
		btnHealthWidth = (SH * 0.6f);
		btnHealthHeight = (SH * 0.1f);
		btnHealthX=SH*0.6f;
		btnHealthY=SH*.005f;
		// "False" mutes all audio. Any other value, including a missing key, is overwritten with
		// "True" and plays at full volume.
		if(PlayerPrefs.GetString ("SoundOn")=="False")
		{
			AudioListener.volume=0;
		}
		
		else
		{
			PlayerPrefs.SetString ("SoundOn", "True");
			AudioListener.volume=1;
		}
		
		isPause=false;
		
		gunHanddle = GetComponent<GunHanddle>();
		
		
		// Update and OnGUI call showInterstitial on this without checking it.
		interstitial = (AdmobVNTIS_Interstitial)GameObject.Find ("AdmobVNTISInterstitialObject").GetComponent ("AdmobVNTIS_Interstitial");
		
		
	}
	
	private void loadResources ()
	{
		
	}


	private void DoNothing()
	{

	}
	
	void ShowAdds()
	{
		isDeathAds = false;
	}
	
	/// <summary>
	/// Ends the full-screen blood flash that OnGUI schedules 0.3 seconds after drawing it.
	/// </summary>
	void delayIt ()
	{
		MarineTroopHitDownRun.isDrawBloodTexture1 = false;
		MarineTroopontower.isDrawBloodTexture = false;
	}

	void delayItfirst ()
	{
		
	}
	
	void Kill()
	{
		cautionStop =false;
	}
	
	void OnGUI ()
	{

		// OnGUI can run several times per frame, so many Kill calls are queued. The first one to
		// fire hides the warning.
		if(cautionStop)
		{
			GUI.DrawTexture (new Rect(SW*0.33f,SH*0.15f,SW*0.35f,SH*0.2f),caution);

			Invoke ("Kill",4);
		}

		// Everything below is drawn only in these two scenes. The health bar after this block is
		// drawn in any scene.
		if(Application.loadedLevelName == "level1" || Application.loadedLevelName == "level2")
		{		
			// Both keys must be set elsewhere. Time is frozen and the controls are turned off
			// while the level-cleared screen shows. Only level1 offers a next-level button, and
			// only level2 offers a main-menu button.
			if(PlayerPrefs.GetInt ("LevelCleared")==1 && PlayerPrefs.GetInt ("Level")==1)
			{
				Debug.Log ("LevelCleared2");
				
				Time.timeScale=0.0f;
				
				fpsController.enabled=false;
				fpsInputController.enabled=false;
				gunHandle.enabled=false;
				GUI.DrawTexture (new Rect(SW*0.2f,SH*0.15f,SW*0.7f,SH*0.7f),levelCleared);
				Debug.Log ("Display Texture");
				if(GUI.Button (new Rect (Screen.width*0.57f,Screen.height*0.45f,Screen.width*0.134f,Screen.height*0.15f),string.Empty,guiSkin.customStyles [5]))
				{
					Application.LoadLevel (Application.loadedLevel);
				}
				if(Application.loadedLevelName == "level1" && GUI.Button (new Rect (Screen.width*0.35f,Screen.height*0.45f,Screen.width*0.134f,Screen.height*0.15f),string.Empty,guiSkin.customStyles [1]))
				{
					Time.timeScale =1;
					isPause=false;
					Application.LoadLevel ("level2");
				}
				if(Application.loadedLevelName == "level2" && GUI.Button (new Rect (Screen.width*0.36f,Screen.height*0.45f,Screen.width*0.134f,Screen.height*0.15f),string.Empty,guiSkin.customStyles [6]))
				{
					Debug.Log ("MainMenu");
					Time.timeScale=1;
					Debug.Log (PlayerPrefs.GetInt("Resume"));
					Application.LoadLevel (0);
				}
			}
			
			if(help)
			{
				GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),description);
				if(Input.anyKey)
				{
					help=false;
				}
			}
			if (MarineTroopontower.isDrawBloodTexture) 
			{
				GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), blood );
				Invoke ("delayIt", 0.3f);
			}
			if (MarineTroopHitDownRun.isDrawBloodTexture1) 
			{
				GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), blood );
				Invoke ("delayIt", 0.3f);
			}	
			
			GUI.skin=guiSkin;
			// Font sizes follow screen width. At 1280 wide they are 32 and 128.
			guiSkin.customStyles [2].fontSize = Screen.width / 40;
			guiSkin.customStyles [3].fontSize = Screen.width / 10;
			
			
			if(!isPause && playerHealth>0)
			{
				
				GUI.depth =0;
				DrawGamePlayGUI ();
				
				if(!isTextureFireZoom)
				{
					GUI.DrawTexture (new Rect (Screen.width - 200, Screen.height * 0.64f, 200, 200), shootTex);
				}
				
			}
			
			if (isPause && playerHealth > 0) 
			{
				DrawPauseDialog ();
				
			}
			
			
			guiSkin.customStyles [1].fontSize = Screen.width / 30;
			if(!isPause)
			{

				
				
			}
			if (playerHealth > 0) 
			{
				// At exactly 1000 health the bar uses currentHealth, which is 100, so it is full.
				// Otherwise it uses the 0–1000 scale. With a bar width of 432, full gives
				// 100/100*432/1.145 ≈ 377.3 and 500 gives ≈ 188.6.
				if (playerHealth == 1000f) 
				{
					newBarWidth = currentHealth / 100 * btnHealthWidth/1.145f;
				} 
				else 
				{
					currentHealth = playerHealth;
					newBarWidth = currentHealth / 1000 * btnHealthWidth/1.145f;
				}
			}
			
			
			// Any of three signals ends the game: no health, the gameover field set by ExplodeNow,
			// or the "GameOver" pref. The scream and isDeathAds flags make the death sound and the
			// ad play only once.
			if (playerHealth <= 0 || gameover || PlayerPrefs.GetInt ("GameOver") == 1) 
			{
				if(playerHealth <=0 && scream)
				{
					audio.PlayOneShot(deathMusic);
					scream=false;
				}

				PlayerPrefs.SetInt ("CrossHair", 1);
				Time.timeScale = 0;
				PlayerPrefs.SetInt ("GameOver", 1);
				
				if(isDeathAds)
				{
					interstitial.showInterstitial();
					isDeathAds=false;
				}
				
				fpsController.enabled=false;
				fpsInputController.enabled=false;
				gunHandle.enabled=false;
				print ("Player Health Down");
				print ("player score = ");
				GUI.DrawTexture (new Rect(SW*0.2f,SH*0.15f,SW*0.7f,SH*0.7f),gameOverTexture);
				// timeScale is set back to 1 before the reload so the new scene does not start
				// frozen.
				if(GUI.Button (new Rect (Screen.width*0.36f,Screen.height*0.45f,Screen.width*0.132f,Screen.height*0.15f),string.Empty,guiSkin.customStyles [5]))
				{
					Time.timeScale =1;
					Application.LoadLevel (Application.loadedLevel);
					isPause=false;
				}
				
		
				if(GUI.Button (new Rect (Screen.width*0.58f,Screen.height*0.45f,Screen.width*0.132f,Screen.height*0.15f),string.Empty,guiSkin.customStyles [6]))
				{
					Debug.Log ("MainMenu");
					Time.timeScale=1;
					Debug.Log (PlayerPrefs.GetInt("Resume"));
					Application.LoadLevel (0);
				}
			}
		}
		DrawHealthBar ();
	}

	private void DrawHealthBar ()
	{
		// The bar is hidden while paused or dead, and also while timeBool is true.
		if (isPause || playerHealth <= 0) 
		{
			return;
		}
		if(!timeBool)
		{
			GUI.DrawTexture(new Rect(btnHealthX, btnHealthY, btnHealthWidth, btnHealthHeight), clockBG);
			// The foreground is placed from screen height, at x 0.665·SH and y 0.076·SH. Its
			// height works out to −0.42 times btnHealthHeight.
			GUI.DrawTexture (new Rect (SH*0.665f, SH*0.07f + SH*0.04f*.15f, newBarWidth, btnHealthHeight - btnHealthHeight * 1.42f), clockFG);
		}
	}

	/// <summary>
	/// Sets both game-over signals. OnGUI shows the game-over screen on its next pass.
	/// </summary>
	private void ExplodeNow()
	{
		PlayerPrefs.SetInt ("GameOver", 1);
		gameover=true;
		
	}
	
	/// <summary>
	/// Runs on every OnGUI pass while paused, so the paused state is set again each time. Resume
	/// restores the volume from "SoundOn", but Restart always sets the volume to 1.
	/// </summary>
	private void DrawPauseDialog ()
	{
		PlayerPrefs.SetInt ("CrossHair", 1);
		isGamePaused = true;
		Time.timeScale=0;
		isRedarShowing =true;
		isHideCrossOver=false;
		isReadarShow = true;
		// The slider styles are sized to match the health bar.
		guiSkin.horizontalSlider.fixedWidth = btnHealthWidth;
		guiSkin.horizontalSlider.fixedHeight = btnHealthHeight;
		guiSkin.horizontalSliderThumb.fixedWidth = btnHealthWidth*0.1f;
		guiSkin.horizontalSliderThumb.fixedHeight =  btnHealthHeight;
		
		if(Application.loadedLevelName == "level1" || Application.loadedLevelName == "level2" )
		{
			GUI.DrawTexture(new Rect (Screen.width * 0.15f, Screen.height * 0.15f, Screen.width * 0.7f, Screen.height * 0.7f),gamePause);
		}
		if (isPause &&	GUI.Button (new Rect (Screen.width * 0.26f, Screen.height * 0.45f, Screen.width * 0.13f, Screen.height * 0.15f),string.Empty,guiSkin.customStyles [4])) 
		{
			AudioListener.volume=PlayerPrefs.GetString ("SoundOn")=="False"?0:1;
			isReadarShow = false;
			isGamePaused = false;

			isPause = false;

			Time.timeScale=1;
			isRedarShowing =false;
			PlayerPrefs.SetInt ("CrossHair", 0);
			
			
			fpsController.enabled=true;
			fpsInputController.enabled=true;
			gunHandle.enabled=true;
			isHideCrossOver=false;
		}
		if (GUI.Button (new Rect (Screen.width * 0.43f, Screen.height * 0.45f, Screen.width * 0.13f, Screen.height * 0.15f),string.Empty,guiSkin.customStyles [5])) 
		{

			Time.timeScale=1;
			AudioListener.volume = 1f;
			isGamePaused = false;
			isRedarShowing=false;

			isReadarShow = false;
			if(Application.platform == RuntimePlatform.WindowsEditor){
			}
			StartCoroutine(Load());

			isPause = false;
			print ("Restart");
			isHideCrossOver=false;
			
			Application.LoadLevel (Application.loadedLevel);
		}
		if 
		(GUI.Button (new Rect (SW*0.6f, SH*0.45f, SW*0.13f, SH*0.15f),string.Empty,guiSkin.customStyles [6])) 
		{
			isPause=false;
			isReadarShow = false;
			Time.timeScale=1;
			isRedarShowing=false;
			isGamePaused = false;
			
			StartCoroutine(Load());
			isHideCrossOver=false;
			if(PlayerPrefs.GetString("MusicPlay")=="False")
			{
				Debug.Log (PlayerPrefs.GetInt ("MainMenu"));
				
			}
			else if(PlayerPrefs.GetString("MusicPlay")=="True")
			{
				
				
			}

			Application.LoadLevel (0);
		}
		
		// A missing key reads as 0. Because the check uses >=, an equal score is saved again on
		// every pass of the pause dialog.
		if(score>=PlayerPrefs.GetInt("bestscore"))
		{
			bestScore=score;
			PlayerPrefs.SetInt("bestscore",bestScore);
			PlayerPrefs.Save();
		}
	}

	private void DrawGamePlayGUI ()
	{
		// Either the on-screen button or Escape pauses the game. pause_Ad makes Update show an
		// interstitial.
		if (GUI.Button (new Rect (SH * 0.01f, SH * 0.03f, SW * 0.08f, SH * 0.1f), texPause, guiSkin.customStyles [0])||Input.GetKeyDown (KeyCode.Escape)) 
		{
			
			pause_Ad=true;
			isPause = true;
			fpsController.enabled=false;
			fpsInputController.enabled=false;
			gunHandle.enabled=false;
			isHideCrossOver=true;
			
			return;
		}
	}
	
	/// <summary>
	/// Starts the large handheld activity indicator. The callers load the scene in the same call,
	/// without waiting for this coroutine.
	/// </summary>
	IEnumerator Load()
	{
		Handheld.SetActivityIndicatorStyle (AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator ();
		yield return new WaitForSeconds (0f);
	}
	

}
