/*
 * Draws a main menu with immediate-mode GUI and keeps music and sound preferences as the strings
 * "True" and "False" in PlayerPrefs. Start fills in both preferences. Update turns the Escape key
 * into a quit-dialog toggle and applies the music preference to the global listener volume each
 * frame. OnGUI draws the settings dialog, the main buttons or a quit confirmation, depending on
 * settingNew and isQuit. Two static flags, loadlevel and nextlevel, pick which of two level-select
 * screens is drawn, and those screens' buttons load scenes by build index.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


[Serializable]
public class menu_all : MonoBehaviour
{
	/// <summary>
	/// When true, OnGUI draws the menu, settings and quit screens; the play button clears it, so
	/// only the level-select screens keep drawing.
	/// </summary>
	public bool background = true;
    public Texture levelmenu;
	public Texture playlevel2;
	[NonSerialized]
	public static bool nextlevel;
	public Texture next;
	
public Texture levelbg;
public Texture leveltex;
public Texture leveltex2;

public Texture previous;
	
	public Texture GameTitle;
    [NonSerialized]
    public static bool loadlevel;
	public Texture musicOnText;
	public Texture musicOffText;

	public Texture texSoundOn;
	public Texture texSoundOff;
	

    public Texture texQuit;
	public Texture play;

	public Texture BG;
	public Texture Name;
	
	
	public Texture soundPop;
	public Texture closebuttondialog;


	public GUISkin mySkin;
	public GameObject texture;
	
	public Texture nextLevelf;
	public Texture backLevel;
	
	
	/// <summary>
	/// Screen size is read once when the component is created, so rects built from SW and SH keep
	/// that size, while rects using Screen.width and Screen.height follow the current one.
	/// </summary>
	private float SW = Screen.width;

	private float SH = Screen.height;

	

	private bool soundSetting;

	public Texture texNo;
	public Texture texYes;
	[NonSerialized]
	public static bool isQuit = false;
	private bool istexTryMe = true;
	public Texture helpImg;
	public bool helpButton;
	public AudioClip buttonClick;

	//dialog bool
	public bool closeDialog = true;

	/// <summary>
	/// True while the settings dialog is open; the settings button sets it and the dialog's close
	/// button clears it.
	/// </summary>
	public bool settingNew = false;

	public Texture soundDialogue;
	public Texture closeBtn;
	public Texture Setting_Btn;

	private Rect rectTryMe = new Rect(0, Screen.height - Screen.height * 0.256f, Screen.height * 0.256f, Screen.height * 0.256f);
	
	
	public void Start()
    {
		Time.timeScale = 1;
		// GetString returns an empty string for a missing key, so any stored value other than
		// "False" is rewritten as "True"; both preferences therefore default to on.
		if (PlayerPrefs.GetString ("MusicOn") == "False") {
			PlayerPrefs.SetString ("MusicOn", "False");
			PlayerPrefs.Save();
			
		}
		else{
			PlayerPrefs.SetString("MusicOn","True");
			PlayerPrefs.Save();
		}
		
		
		if (PlayerPrefs.GetString ("SoundOn") == "False") {
			PlayerPrefs.SetString ("SoundOn", "False");
			PlayerPrefs.Save();
			
		}
		else{
			PlayerPrefs.SetString("SoundOn","True");
			PlayerPrefs.Save();
		}
		this.LoadMyResources();
    }


	
	public void Update()
	{
		// Without braces only the isQuit toggle depends on the key; the volume checks below run
		// every frame, so a MusicOn change made in the settings dialog takes effect on the next
		// Update.
		if(Input.GetKeyDown(KeyCode.Escape))
			isQuit = !isQuit;
			// AudioListener.volume is global, so the music preference mutes or unmutes all audio;
			// SoundOn is not read here.
			if (PlayerPrefs.GetString ("MusicOn")=="True") {
				AudioListener.volume = 1f;
			}
			if (PlayerPrefs.GetString ("MusicOn")=="False") {
				AudioListener.volume = 0;
			}
	}
	public void OnGUI()
	{
		if (background == true) {
			GUI.DrawTexture (new Rect(0,0, SW, SH), BG);
			GUI.skin = mySkin;
			
			GUI.DrawTexture (new Rect (0, 0, SW, SH), GameTitle);
			if(isQuit == false)
			{
				// On a 1280x720 screen this button sits at about x 1164, y 36, with size 128 by
				// about 103. OnGUI runs several times per frame, and GUI.Button returns true only
				// on the pass that handles the click.
				if (GUI.Button (new Rect(Screen.width/1.1f, Screen.height/20, Screen.width/10, Screen.height/7), Setting_Btn, mySkin.customStyles[0])) {
					settingNew = true;	
				}
				
				if (settingNew) {
					GUI.DrawTexture(new Rect(Screen.width/3.6f, Screen.height/4, Screen.width/2, Screen.height/2), soundDialogue);
					
					// Only one music button is drawn, showing the current state; a click stores
					// the opposite value, and the next pass draws the other texture.
					if(PlayerPrefs.GetString("MusicOn") == "True"){
						if(GUI.Button (new Rect((Screen.width/1.7f), Screen.height/2, Screen.width/6, Screen.height/6), musicOnText, mySkin.customStyles[0])){
							
							
							PlayerPrefs.SetString("MusicOn","False");
							PlayerPrefs.Save();
							
							
						}
					}
					else if(GUI.Button (new Rect((Screen.width/1.7f), Screen.height/2, Screen.width/6, Screen.height/6), musicOffText, mySkin.customStyles[0])){
						
						PlayerPrefs.SetString("MusicOn","True");
						PlayerPrefs.Save();
						
						
					}
					
					if(PlayerPrefs.GetString("SoundOn") == "True"){
						if(GUI.Button (new Rect((Screen.width/3), Screen.height/2, Screen.width/6, Screen.height/6), texSoundOn, mySkin.customStyles[0])){
							
							PlayerPrefs.SetString("SoundOn","False");
							PlayerPrefs.Save();
							
						}
					}
					else if(GUI.Button (new Rect((Screen.width/3), Screen.height/2, Screen.width/6, Screen.height/6), texSoundOff, mySkin.customStyles[0])){
						
						PlayerPrefs.SetString("SoundOn","True");
						PlayerPrefs.Save();
						
						
					}
					
					if(GUI.Button (new Rect(SW * 0.72f, SH * 0.23f, SW * 0.04f, SH * 0.13f), closeBtn, mySkin.customStyles [0])){

						settingNew =  false;
						
					}
				}
				
				else{
				
				// Main screen while the settings dialog is closed; at 1280x720 the Name texture
				// spans (384, 180) to (1024, 468).
				GUI.DrawTexture (new Rect (SW * 0.3f, SH * 0.25f, SW * 0.5f, SH * 0.4f), Name);
				if (GUI.Button (new Rect (SW * 0.02f, SH * 0.15f, SW * 0.28f, SH * 0.17f), "", mySkin.customStyles [1])) {
					// Starts the handheld activity indicator, hides the menu and turns on the
					// first level-select screen before loading scene 1.
					StartCoroutine(Load());
					background = false;
					loadlevel = true;


                    Application.LoadLevel (1);

	
				}
				if (GUI.Button (new Rect (SW * 0.02f, SH * 0.32f, SW * 0.28f, SH * 0.17f), "", mySkin.customStyles [4])) {
					// Skipped in the Windows editor; the link opens only on other platforms.
					if(Application.platform != RuntimePlatform.WindowsEditor)
						Application.OpenURL ("https://play.google.com/store/search?q=belvobex&hl=en");
				}
				if (GUI.Button (new Rect (SW * 0.02f, SH * 0.52f, SW * 0.28f, SH * 0.17f), "", mySkin.customStyles [3])) {
					Application.OpenURL ("http://www.facebook.com/sharer.php?u=https://play.google.com/store/apps/details?id=com.briletor.jungleanimalhunting");
				}
				}
			}
			else
			{
				GUI.DrawTexture (new Rect (SW*0.2f, SH*0.2f, SW*0.6f, SH*0.6f), texQuit);
				if (GUI.Button (new Rect ( SW * 0.29f , SH * 0.618f, SW * 0.15f, SH * 0.07f), texNo, mySkin.customStyles [0])) {
					isQuit = false;
				}
				if(GUI.Button (new Rect (SW * 0.68f, SH * 0.78f, SW * 0.11f, SH * 0.07f), texYes, mySkin.customStyles [0])){
					Application.Quit();
				}
				
				print("Yes button clicked");
			}

		}
		
        // loadlevel and nextlevel are static, so they keep their values across
        // Application.LoadLevel. These screens are drawn regardless of the background flag. The
        // arrow buttons clear one flag and set the other, so only one screen shows at a time, and a
        // button that loads a level clears its screen's flag.
        if (loadlevel == true) {
            GUI.DrawTexture(new Rect(0, 0, SW, SH), levelbg);
            GUI.DrawTexture(new Rect(SW * 0.4f, SH * 0.55f, SW * 0.28f, SH * 0.17f), leveltex);
            
            // Plays the first level by loading scene 1, and clears the flag so this screen stops
            // drawing.
            if(GUI.Button(new Rect(SW * 0.064f, SH *0.69f, SW * 0.16f, SH * 0.19f), "" ,mySkin.customStyles[10]))
            {
                loadlevel = false;
               
                Application.LoadLevel(1); 
            }
            // Switches to the second level-select screen; that block comes after this one, so it
            // already draws in this same OnGUI call.
            if (GUI.Button(new Rect(SW * 0.77f, SH * 0.75f, SW * 0.16f, SH * 0.13f), "", mySkin.customStyles[11]))
            {
                nextlevel = true;
                loadlevel = false;
            }
            if (GUI.Button(new Rect(SW*.01f, 0, SW * 0.2f, SH * 0.1f), levelmenu))
            {
                Application.LoadLevel(0);
                loadlevel = false;
            }

        }
        if (nextlevel == true)
        {
            GUI.DrawTexture(new Rect(0, 0, SW, SH), levelbg);
            if (GUI.Button(new Rect(SW * 0.5f, 0, SW * 0.28f, SH * 0.17f), levelmenu))
            {
                nextlevel = false;
                Application.LoadLevel(0);
            }
            GUI.DrawTexture(new Rect(SW * 0.4f, SH * 0.55f, SW * 0.28f, SH * 0.17f), leveltex2);
            
            if (GUI.Button(new Rect(SW * 0.064f, SH * 0.69f, SW * 0.16f, SH * 0.19f), "", mySkin.customStyles[10]))
            {
                nextlevel = false;

                // Loads scene 2 for the second level.
                Application.LoadLevel(2);
            }
            // Returns to the first screen; the loadlevel block has already run in this pass, so
            // that screen appears from the next OnGUI call.
            if (GUI.Button(new Rect(SW * 0.77f, SH * 0.75f, SW * 0.16f, SH * 0.13f), "", mySkin.customStyles[12]))
            {
                nextlevel = false;
                loadlevel = true;
            }
        }
	}
    public void LoadMyResources()
    {
    }
	
	/// <summary>
	/// Coroutine that turns on the device's large activity indicator; the zero-second wait only
	/// defers the resume to a later frame.
	/// </summary>
	public IEnumerator Load()
	{
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		Handheld.StartActivityIndicator();
		yield return new WaitForSeconds(0.0f);
	}
	
}
