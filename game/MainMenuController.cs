/*
 * Runs the main menu as immediate-mode GUI, with a title screen, a music and sound settings
 * dialog, a help overlay and a quit confirmation. Start turns the stored PlayerPrefs flags into
 * music state and shows a banner ad. OnGUI reads and writes the same keys on each button press and
 * saves at once. The MainMenu and Resume keys record that music was switched off, so the next
 * Start keeps it off. The static isQuit flag, raised by Escape, picks whether the menu or the quit
 * dialog is drawn.
 */
using UnityEngine;

public class MainMenuController : MonoBehaviour
{
	public FPSController fpsController;

	public FPSInputController fpsInputController;

	public GunHanddle gunHandle;

	public AudioSource music;

	public AudioListener audio;

	private AdmobVNTIS admob;

	public Texture sound;

	public Texture music1;

	public Texture TextureButton;

	public Texture TextureButton1;

	public Texture debutton;

	public Texture demusic;

	public GUISkin guiSkin;

	public Texture PlayButtonTexture;

	public GUIStyle play;

	public Texture settings;

	public Texture closeBtn;

	public bool issetting;

	public Texture soundDialogue;

	public Texture Name;

	public Texture BG;

	public Texture texQuit;

	public Texture texNo;

	public Texture texYes;

	public Texture helpimage;

	public bool help;

	public static bool isQuit = false;

	private bool onOff = true;

	private bool OnOff = true;

	public bool musicOn = true;

	private Rect rectTryMe = new Rect(0f, Screen.height - Screen.height * 0.256f, Screen.height * 0.256f, Screen.height * 0.256f);

	private void Awake()
	{
		this.TextureButton = this.sound;
		this.TextureButton1 = this.music1;
	}

	private void Start()
	{
		Debug.Log(PlayerPrefs.GetInt("MainMenu"));
		// Absent keys read as 0, so a first launch takes this branch and enables music; MainMenu
		// is set to 1 only when music is switched off in the settings dialog.
		if (PlayerPrefs.GetInt("MainMenu") == 0)
		{
			PlayerPrefs.SetInt("MusicPlay", 1);
			this.music.enabled = true;
		}
		// Resume is cleared together with MainMenu, so 0 here forces MusicOn back to "True" before
		// the check below.
		if (PlayerPrefs.GetInt("Resume") == 0)
		{
			PlayerPrefs.SetString("MusicOn", "True");
			Debug.Log("Enter");
		}
		if (PlayerPrefs.GetInt("MainMenu") == 1)
		{
			PlayerPrefs.SetInt("MusicPlay", 0);
			this.musicOn = false;
			this.music.enabled = false;
			Debug.Log("ENtering");
		}
		// Needs a scene object named AdmobVNTISObject that carries an AdmobVNTIS component; its
		// banner is shown at the end of Start.
		this.admob = (AdmobVNTIS)GameObject.Find("AdmobVNTISObject").GetComponent("AdmobVNTIS");
		// Any stored value other than "False", including no stored value, is rewritten as "True",
		// and the integer Music key mirrors it as 1 or 0.
		if (PlayerPrefs.GetString("MusicOn") == "False")
		{
			PlayerPrefs.SetString("MusicOn", "False");
			PlayerPrefs.Save();
			PlayerPrefs.SetInt("Music", 0);
		}
		else
		{
			PlayerPrefs.SetString("MusicOn", "True");
			PlayerPrefs.Save();
			PlayerPrefs.SetInt("Music", 1);
		}
		if (PlayerPrefs.GetString("SoundOn") == "False")
		{
			PlayerPrefs.SetString("SoundOn", "False");
			PlayerPrefs.Save();
		}
		else
		{
			PlayerPrefs.SetString("SoundOn", "True");
			PlayerPrefs.Save();
		}
		this.admob.showBanner();
	}

	private void OnGUI()
	{
		GUI.DrawTexture(new Rect(Screen.width * 0f, Screen.height * 0f, Screen.width, Screen.height), this.BG);
		GUI.skin = this.guiSkin;
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			MainMenuController.isQuit = true;
		}
		if (!MainMenuController.isQuit)
		{
			if (this.issetting)
			{
				GUI.DrawTexture(new Rect(Screen.width * 0.15f, Screen.height * 0.15f, Screen.width * 0.7f, Screen.height * 0.7f), this.soundDialogue);
				// While music is on the button shows music1, and while it is off it shows demusic;
				// a click flips the audio source, MusicOn and MusicPlay, and sets MainMenu and
				// Resume to 1 when turning off or 0 when turning on, so Start restores the same
				// choice.
				if (PlayerPrefs.GetString("MusicOn") == "True")
				{
					if (GUI.Button(new Rect(Screen.width * 0.57f, Screen.height * 0.4f, Screen.width * 0.25f, Screen.height * 0.2f), this.music1))
					{
						this.music.enabled = false;
						PlayerPrefs.SetInt("MusicPlay", 0);
						PlayerPrefs.SetString("MusicOn", "False");
						PlayerPrefs.SetInt("MainMenu", 1);
						PlayerPrefs.SetInt("Resume", 1);
						Debug.Log(PlayerPrefs.GetInt("MainMenu"));
						Debug.Log("Value saved");
						PlayerPrefs.Save();
					}
				}
				else if (GUI.Button(new Rect(Screen.width * 0.57f, Screen.height * 0.4f, Screen.width * 0.25f, Screen.height * 0.2f), this.demusic))
				{
					this.music.enabled = true;
					PlayerPrefs.SetInt("MusicPlay", 1);
					PlayerPrefs.SetString("MusicOn", "True");
					PlayerPrefs.SetInt("MainMenu", 0);
					PlayerPrefs.SetInt("Resume", 0);
					PlayerPrefs.Save();
				}
				// This toggle only stores SoundOn as "True" or "False"; this class makes no audio
				// change for it.
				if (PlayerPrefs.GetString("SoundOn") == "True")
				{
					if (GUI.Button(new Rect(Screen.width * 0.32f, Screen.height * 0.4f, Screen.width * 0.25f, Screen.height * 0.2f), this.sound))
					{
						PlayerPrefs.SetString("SoundOn", "False");
						PlayerPrefs.Save();
					}
				}
				else if (GUI.Button(new Rect(Screen.width * 0.32f, Screen.height * 0.4f, Screen.width * 0.25f, Screen.height * 0.2f), this.debutton))
				{
					PlayerPrefs.SetString("SoundOn", "True");
					PlayerPrefs.Save();
				}
				// This replaces the button style on guiSkin itself, so buttons drawn later without
				// an explicit style, including the music, sound and close buttons on later passes,
				// use the play style.
				GUI.skin.button = this.play;
				GUILayout.Button(this.PlayButtonTexture);
				if (GUI.Button(new Rect(Screen.width * 0.75f, Screen.height * 0.2f, Screen.width * 0.06f, Screen.height * 0.5f), this.closeBtn))
				{
					this.issetting = false;
				}
			}
			else
			{
				// The menu buttons take their look from guiSkin.customStyles by index, so the skin
				// needs at least nine custom styles.
				if (GUI.Button(new Rect(Screen.width * 0.125f, Screen.height * 0.48f, Screen.width * 0.33f, Screen.height * 0.178f), string.Empty, this.guiSkin.customStyles[8]))
				{
					this.issetting = true;
				}
				GUI.skin.button = this.play;
				GUILayout.Button(this.PlayButtonTexture);
				GUI.DrawTexture(new Rect(Screen.width * 0.4f, Screen.height * 0.01f, Screen.width * 0.48f, Screen.height * 0.28f), this.Name);
				if (GUI.Button(new Rect(Screen.width * 0.09f, Screen.height * 0.175f, Screen.width * 0.33f, Screen.height * 0.178f), string.Empty, this.guiSkin.customStyles[1]))
				{
					Debug.Log("Play");
					// Requests the scene at build index 1; Load then starts the handheld activity
					// indicator.
					Application.LoadLevel(1);
					this.Load();
				}
				// The button is evaluated first, so a click is consumed even in the Windows
				// editor, where the store page is not opened.
				if (GUI.Button(new Rect(Screen.width * 0.125f, Screen.height * 0.33f, Screen.width * 0.33f, Screen.height * 0.178f), string.Empty, this.guiSkin.customStyles[4]) && Application.platform != RuntimePlatform.WindowsEditor)
				{
					Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");
				}
				if (GUI.Button(new Rect(Screen.width * 0.09f, Screen.height * 0.63f, Screen.width * 0.33f, Screen.height * 0.178f), string.Empty, this.guiSkin.customStyles[3]))
				{
					Application.OpenURL("http://www.facebook.com/sharer.php?u=https://play.google.com/store/apps/details?id=com.example.commandohostagerescue");
				}
				if (GUI.Button(new Rect(Screen.width * 0.845f, Screen.height * 0.01f, Screen.width * 0.1f, Screen.height * 0.1f), string.Empty, this.guiSkin.customStyles[7]))
				{
					this.help = true;
				}
				// The help image is drawn after the menu controls so it covers them, and it stays
				// up until a key or mouse button is held.
				if (this.help)
				{
					GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), this.helpimage);
					if (Input.anyKey)
					{
						this.help = false;
					}
				}
			}
		}
		if (MainMenuController.isQuit)
		{
			GUI.DrawTexture(new Rect(Screen.width * 0.2f, Screen.height * 0.2f, Screen.width * 0.6f, Screen.height * 0.6f), this.texQuit);
			// The left button confirms: both keys go back to 0 before saving and quitting.
			if (GUI.Button(new Rect(Screen.width * 0.27f, Screen.height * 0.55f, Screen.width * 0.125f, Screen.height * 0.125f), string.Empty))
			{
				PlayerPrefs.SetInt("MainMenu", 0);
				Debug.Log("Quit");
				PlayerPrefs.SetInt("Resume", 0);
				Debug.Log(PlayerPrefs.GetInt("MainMenu"));
				// Only MainMenu and Resume are reset, so the next launch starts with music on and the
				// other keys, the best score among them, are kept.
				PlayerPrefs.Save();
				Application.Quit();
			}
			if (GUI.Button(new Rect(Screen.width * 0.62f, Screen.height * 0.55f, Screen.width * 0.125f, Screen.height * 0.125f), string.Empty))
			{
				MainMenuController.isQuit = false;
				print("Do not quit");
				GUI.skin.button = this.play;
				GUILayout.Button(this.PlayButtonTexture);
			}
		}
	}

	private void Load()
	{
		Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.InversedSmall);
		Handheld.StartActivityIndicator();
	}
}
