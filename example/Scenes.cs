// The example host's scenes: what the Unity editor's scenes hold, with public fields set as the
// inspector would. Skins, textures and materials are blank placeholders with a name and a size.
using UnityEngine;

public static class Scenes {
	/// <summary>Makes the named scene's objects for the program ("golf" or "island"); false when it has no such scene.</summary>
	public static bool Build(string program, string scene) {
		switch (scene) {
		case "GolfStart":
			BuildGolfStart();
			return true;
		case "Loading":
			BuildLoading(program);
			return true;
		case "GolfCourse":
			BuildGolfCourse();
			return true;
		case "myisland":
			BuildMyIsland();
			return true;
		}
		return false;
	}

	static GameObject Make(string name, float x, float y, float z) {
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	static GUISkin Skin(string name) {
		return new GUISkin { name = name };
	}

	static Texture2D Texture(string name, int width, int height) {
		return new Texture2D(width, height) { name = name };
	}

	static void BuildGolfStart() {
		GameObject camera = new GameObject("Main Camera");
		MainCameraGUI menu = camera.AddComponent<MainCameraGUI>();
		menu.myGUISkin = Skin("menu skin");
		menu.background = Texture("menu background", 1280, 720);
		menu.clickVoice = camera.AddComponent<AudioSource>();
		camera.AddComponent<Help>();
	}

	static void BuildLoading(string program) {
		GameObject camera = new GameObject("Main Camera");
		if (program == "golf") {
			Loading loading = camera.AddComponent<Loading>();
			loading.tex = Texture("loading background", 1280, 720);
			loading.skin = Skin("loading skin");
		}
		else {
			MainMenu loading = camera.AddComponent<MainMenu>();
			loading.tex = Texture("loading background", 1280, 720);
			loading.skin = Skin("loading skin");
		}
	}

	/// <summary>The 2000×2000 course: 18 holes in three rows, each tee 100 before its hole; the camera is
	/// Empty's child, behind and above it, and Main starts before WinCollision.</summary>
	static void BuildGolfCourse() {
		GUISkin skin = Skin("golf skin");
		Make("Terrain", 1000, 0, 1000);
		Make("DWater", 1000, 0, 500);
		for (int i = 0; i < 18; i++) {
			float x = 100 + i % 6 * 350, z = 200 + i / 6 * 600;
			Make("Hole" + (i + 1), x, 11, z);
			Make("To" + (i + 1), x, 11, z - 100);
		}
		GameObject win = new GameObject("Win");
		GameObject golf = Make("Golf", 100, 10.96924f, 100);
		golf.AddComponent<Rigidbody>().drag = 1;
		HitObject hit = golf.AddComponent<HitObject>();
		golf.AddComponent<BallCollision>();
		GameObject empty = Make("Empty", 100, 15.96924f, 100);
		empty.AddComponent<Move>().skin = skin;
		hit.skin = skin;
		hit.empty = empty;
		GameObject camera = new GameObject("Main Camera");
		camera.transform.parent = empty.transform;
		camera.transform.localPosition = new Vector3(0, 5, -20);
		Main main = camera.AddComponent<Main>();
		main.mySkin = skin;
		main.background = Texture("golf background", 1280, 720);
		Map map = camera.AddComponent<Map>();
		map.hole = win;
		map.holeT = Texture("hole", 40, 100);
		map.map = Texture("map", 2000, 2000);
		map.map_cube = Texture("map_cube", 10, 10);
		map.mat = new Material { name = "arrow" };
		map.skin = skin;
		camera.AddComponent<GUIDrawRenderTexture>().renderTexture = new RenderTexture(150, 150, 16) { name = "renderTexture" };
		camera.AddComponent<Consts>();
		WinCollision goal = win.AddComponent<WinCollision>();
		goal.skin = skin;
		goal.ball = golf;
		goal.win = win;
	}

	/// <summary>The player, and "GameObject": the island's edge.</summary>
	static void BuildMyIsland() {
		GUISkin skin = Skin("island skin");
		GameObject player = Make("First Person Controller", 0, 1, 0);
		player.AddComponent<CharacterController>();
		movecs controls = player.AddComponent<movecs>();
		controls.myGUISkin = skin;
		controls.tex_red = Texture("red", 16, 16);
		controls.tex_black = Texture("black", 16, 16);
		player.AddComponent<Building>().myGUISkin = skin;
		Make("GameObject", 0, 0, 300);
	}
}
