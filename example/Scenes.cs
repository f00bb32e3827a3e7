// The build's scenes, as the engine would load them from the scene files: each builds its objects
// with the values the scene holds and blank art named after its fields.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public static class Scenes
{
	static readonly Type[] art = { typeof(Texture), typeof(AudioClip), typeof(AnimationClip), typeof(GUISkin), typeof(GUIStyle) };

	/// <summary>
	/// A 1920 x 1080 screen and the scenes in Unity's order: 0 the main menu (menu_all where asked
	/// for), 1 level1 and 2 level2.
	/// </summary>
	public static void Register(bool menuAll)
	{
		Screen.width = 1920;
		Screen.height = 1080;
		// The list is cleared first, so registering again replaces the scenes instead of adding a
		// second set; Application.LoadLevel(int) indexes this list and LoadLevel(string) takes the
		// first entry with a matching name.
		Engine.Scenes.Clear();
		// Both menu builders are stored under the name "MainMenu", so loading that name reaches
		// whichever builder was chosen here.
		Engine.Scenes.Add(new KeyValuePair<string, Action>("MainMenu", menuAll ? (Action)MenuAll : MainMenu));
		// Both levels share one builder; they differ only through Application.loadedLevelName,
		// which Engine.LoadLevel sets before calling it, for example 54 versus 78 health per
		// second lost in MarineTroopHitDownRun.
		Engine.Scenes.Add(new KeyValuePair<string, Action>("level1", Level));
		Engine.Scenes.Add(new KeyValuePair<string, Action>("level2", Level));
	}

	static void MainMenu()
	{
		// Art fills the fields right after AddComponent, before Engine.Frame calls Start on the
		// next frame.
		MainMenuController menu = Art(new GameObject("MainMenu").AddComponent<MainMenuController>());
		menu.music = new GameObject("Music").AddComponent<AudioSource>();
		new GameObject("AdmobVNTISObject").AddComponent<AdmobVNTIS>();
	}

	static void MenuAll()
	{
		Art(new GameObject("Menu").AddComponent<menu_all>());
	}

	static void Level()
	{
		GameObject player = new GameObject("Player");
		// The soldiers' raycasts damage only colliders tagged "Player" or "MainCamera", and their
		// Start finds this object by its name.
		player.tag = "Player";
		player.AddComponent<CapsuleCollider>();
		FPSController fpsController = player.AddComponent<FPSController>();
		FPSInputController fpsInputController = player.AddComponent<FPSInputController>();
		GunHanddle gunHandle = player.AddComponent<GunHanddle>();
		Camera mainCamera = new GameObject("Main Camera").AddComponent<Camera>();
		mainCamera.gameObject.tag = "MainCamera";
		Camera gunCamera = new GameObject("Gun Camera").AddComponent<Camera>();

		GameObject explosion = new GameObject("Explosion");
		explosion.transform.position = new Vector3(0f, 0f, 30f);
		GameObject gamePlayObject = new GameObject("GamePlay");
		GamePlay gamePlay = Art(gamePlayObject.AddComponent<GamePlay>());
		gamePlay.display = gamePlayObject.AddComponent<GUIText>();
		gamePlayObject.AddComponent<AudioSource>();
		gamePlay.music = new GameObject("Music").AddComponent<AudioSource>();
		gamePlay.explode = explosion;
		gamePlay.Player = player;
		gamePlay.fpsController = fpsController;
		gamePlay.fpsInputController = fpsInputController;
		gamePlay.gunHandle = gunHandle;
		gamePlay.timeBool = false;
		gamePlay.initialTime = 60f;
		new GameObject("AdmobVNTISInterstitialObject").AddComponent<AdmobVNTIS_Interstitial>();

		GameObject missile = new GameObject("Missile");
		missile.transform.position = new Vector3(0f, 0f, 30f);
		MissileFire missileFire = missile.AddComponent<MissileFire>();
		missileFire.playerCamera = missile.AddComponent<Camera>();
		missileFire.mainCamera = mainCamera;
		missileFire.gunView = gunCamera;
		missileFire.fpsController = fpsController;
		missileFire.fpsInputController = fpsInputController;
		missileFire.gunHandle = gunHandle;

		// Each soldier stands 60 away from the player's start, beyond its activation distance,
		// and more than 60 from the others.
		MarineTroopHitDownRun walker = Soldier<MarineTroopHitDownRun>("Marine", new Vector3(0f, 0f, -60f));
		ActivationDistance activation = walker.gameObject.AddComponent<ActivationDistance>();
		activation.Fighter = walker.gameObject;
		activation.marinactivate = walker;
		activation.enemyActivationDistance = 20;
		MarineTroopontower tower = Soldier<MarineTroopontower>("Tower marine", new Vector3(60f, 0f, 0f));
		ActivationTowerTroop towerActivation = tower.gameObject.AddComponent<ActivationTowerTroop>();
		towerActivation.Fighter = tower.gameObject;
		towerActivation.marinactivate = tower;
		towerActivation.enemyActivationDistance = 20;
		MarineTroopHitDownToRun runner = Soldier<MarineTroopHitDownToRun>("Running marine", new Vector3(-60f, 0f, 0f));
		// The runner starts at x -60 and walks toward x -40; with attackDist 5 it stops and
		// attacks near x -45.
		runner.destPoint = new GameObject("destPoint").transform;
		runner.destPoint.position = new Vector3(-40f, 0f, 0f);
		// MarineTroopHitDownToRun does not look up playerForDist in Start, so it is assigned here.
		runner.playerForDist = player.transform;
	}

	/// <summary>
	/// A soldier with its body, clips, sound and collider; it is its own model and zombieForDist,
	/// and its muzzle is flamePos.
	/// </summary>
	static T Soldier<T>(string name, Vector3 position) where T : MonoBehaviour, new()
	{
		GameObject soldier = new GameObject(name);
		soldier.transform.position = position;
		// The soldier scripts use rigidbody, audio and the capsule collider on model, so these
		// components must exist before they run.
		soldier.AddComponent<Rigidbody>();
		Animation animation = soldier.AddComponent<Animation>();
		soldier.AddComponent<AudioSource>();
		soldier.AddComponent<CapsuleCollider>();
		// Art runs before the loop, so every AnimationClip field holds at least a blank clip when
		// GetValue reads it.
		T script = Art(soldier.AddComponent<T>());
		foreach (FieldInfo field in typeof(T).GetFields())
		{
			if (field.FieldType == typeof(AnimationClip))
			{
				// Each clip is registered under its field's name, and blank clips carry that same
				// name, so lookups such as model.animation[moveAnim.name] find the state.
				animation.AddClip((AnimationClip)field.GetValue(script), field.Name);
			}
		}
		GameObject flame = new GameObject("muzzle flame");
		flame.transform.position = position;
		// T must declare public fields named flame, model, zombieForDist and flamePos; otherwise
		// GetField returns null and SetValue throws.
		typeof(T).GetField("flame").SetValue(script, flame);
		foreach (string field in new[] { "model", "zombieForDist", "flamePos" })
		{
			// With model and zombieForDist set to the soldier itself, model.animation reaches the
			// components above and activation is measured from the soldier's own position.
			typeof(T).GetField(field).SetValue(script, soldier.transform);
		}
		return script;
	}

	/// <summary>
	/// Fills each art field that is empty with a blank placeholder named after the field.
	/// </summary>
	static T Art<T>(T script) where T : MonoBehaviour
	{
		foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			// Only exact type matches are filled, and fields that already hold a value are kept.
			if (Array.IndexOf(art, field.FieldType) >= 0 && field.GetValue(script) == null)
			{
				field.SetValue(script, Blank(field.FieldType, field.Name));
			}
		}
		return script;
	}

	static object Blank(Type type, string name)
	{
		if (type == typeof(GUIStyle))
		{
			return new GUIStyle { name = name };
		}
		if (type == typeof(GUISkin))
		{
			// Each of the 13 custom styles is named after its index, "0" to "12".
			GUISkin skin = new GUISkin { name = name, customStyles = new GUIStyle[13] };
			for (int i = 0; i < skin.customStyles.Length; i++)
			{
				skin.customStyles[i] = new GUIStyle { name = i.ToString() };
			}
			return skin;
		}
		// Texture, AudioClip and AnimationClip are built through their parameterless constructors.
		// Blank clips have length 0, so a blank clip that does not loop never counts as playing in
		// Animation.IsPlaying.
		Object blank = (Object)Activator.CreateInstance(type);
		blank.name = name;
		return blank;
	}
}
