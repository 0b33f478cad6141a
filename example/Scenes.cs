// Unity's part of the start: for each scene index, the objects that scene would hold (named as the
// scripts find them, with their serialized fields set), and the prefabs Resources.Load asks for.
// No scene file is written; nothing here does a script's work.
using UnityEngine;
using UnityEngine.UI;
using static Build;

public static partial class Scenes
{
	public static void Register () {
		Host.RegisterScene (1, "Menu", Menu);
		Host.RegisterScene (2, "Map", Map);
		Host.RegisterPrefab ("Loading", Loading);
		Host.RegisterPrefab ("Prefab/starUpgrade", () => Add<AudioSource> ("starUpgrade").gameObject.AddComponent<Image> ().gameObject);
		RegisterRestaurants ();
		RegisterShops ();
	}

	// Filled by the files that build the restaurant scenes, the upgrade shops and the map's popups.
	static partial void RegisterRestaurants ();
	static partial void RegisterShops ();
	static partial void MapExtras (GameObject canvas, LoadData data, LevelScreen screen);

	/// <summary>Scene 1: the menu (SetData) and the objects that live across scenes.</summary>
	static void Menu () {
		GameObject canvas = Obj ("Canvas");
		SetData data = canvas.AddComponent<SetData> ();
		data.Canvas = canvas;
		Button ("StartGame", canvas, data, "StartGame");
		Button ("Reset", canvas, data, "resetUpgrade");
		Add<SoundManager> ("SoundManager").gameObject.AddComponent<AudioSource> ();
		Immortal immortal = Add<Immortal> ("Immortal");
		Button ("Mute", immortal.gameObject, immortal, "MuteSound");
		Button ("Unmute", immortal.gameObject, immortal, "UnmuteSound");
		Add<NotificationManager> ("NotificationManager");
		Add<BackgroudMusic> ("BackgroundMusic").gameObject.AddComponent<AudioSource> ();
		Fill (canvas);
		Fill (immortal.gameObject);
	}

	/// <summary>The loading screen put over a scene while the next one loads.</summary>
	static GameObject Loading () {
		GameObject root = Obj ("Loading");
		LoadingAnimation anim = Add<LoadingAnimation> ("Animlogo", root);
		anim.gameObject.AddComponent<AudioSource> ();
		Set (anim, "slider", Add<Image> ("Slider", root).gameObject);
		Set (anim, "sliderText", Add<Text> ("SliderText", root).gameObject);
		Set (anim, "item", new System.Collections.Generic.List<GameObject> (Objs ("Item", 3, anim.gameObject)));
		Fill (root);
		return root;
	}

	/// <summary>Scene 2: the level map, its top bar, the level popup and the map tutorial.</summary>
	static void Map () {
		GameObject canvas = Obj ("Canvas");
		GameObject map = Obj ("Map", canvas);
		LoadData data = map.AddComponent<LoadData> ();
		data.grid = Obj ("Grid", map);

		TopBarMap top = Add<TopBarMap> ("TopBar", canvas);
		top.txtCoins = Add<Text> ("Coins", top.gameObject);
		top.txtGems = Add<Text> ("Gems", top.gameObject);
		top.txtHeart = Add<Text> ("Hearts", top.gameObject);

		LevelScreen screen = Add<LevelScreen> ("LevelScreen", canvas, false);
		screen.audio = screen.gameObject.AddComponent<AudioSource> ();
		screen.star = Objs ("Star", 3, screen.gameObject);
		foreach (GameObject star in screen.star)
			star.AddComponent<Image> ();
		Set (screen, "wave", Objs ("Wave", 3, screen.gameObject));
		Set (screen, "txtLevel", Add<Text> ("Level", screen.gameObject));
		Button ("Play", screen.gameObject, screen, "Play");
		Button ("Closed", screen.gameObject, screen, "Closed");
		screen.buttonUpgrade = Button ("Upgrade", screen.gameObject, data, "ScreenUpgrade");

		data.Drag_Level = new DragSelectLevel[90];
		for (int i = 0; i < 90; i++) {
			GameObject button = Obj ("Level" + (i + 1), data.grid).At (200 * i, 0);
			DragSelectLevel level = data.Drag_Level [i] = button.AddComponent<DragSelectLevel> ();
			level.idLevel = i + 1;
			level.imageButton = button.AddComponent<Image> ();
			level.star = Add<Image> ("Star", button);
			level.textUnlock = Add<Text> ("TextUnlock", button).gameObject;
			level.textUnlock.GetComponent<Text> ().text = (i + 1).ToString ();
			level.textLock = Obj ("TextLock", button);
			level.levelScreen = screen.gameObject;
		}

		TutorialMap tutorial = Add<TutorialMap> ("TutorialMap", canvas);
		tutorial.steps = Objs ("Step", 8, tutorial.gameObject, false);
		foreach (GameObject step in tutorial.steps)
			Button ("Close", step, tutorial, "Close");
		MapExtras (canvas, data, screen);
		Fill (canvas);
	}
}
