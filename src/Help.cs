/*
 * Draws the scrolling help page as a window function and returns to the general state when its
 * button is pressed. funcHelpWindow lays out text labels and pictures drawn as empty buttons in
 * skin styles, inside a full-screen scroll view whose offset is kept in a static field between
 * calls.
 */
using UnityEngine;

public class Help : MonoBehaviour {
	public const float BUTTON_WIDTH = 253f;
	public const float BUTTON_HEIGHT = 60f;
	public const float BUTTON_WIDTH_2 = 100f;
	public const float BUTTON_HEIGHT_2 = 100f;
	public static Texture2D image1;

	// Use this for initialization
	void Start () {
		// Cast with as, so image1 is null if the resource is missing or is not a texture.
		image1 = Resources.Load("help/3") as Texture2D;
	}
	
	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Static because the immediate-mode scroll view only keeps its offset if the returned value is
	/// passed back on the next call.
	/// </summary>
	private static Vector2 scrollPosition;

	/// <summary>
	/// windowId is not read; the int parameter matches the GUI.WindowFunction signature.
	/// </summary>
	public static void funcHelpWindow(int windowId){
		// Content is 6.3 screen heights tall and 160 pixels narrower than the screen, and the last
		// argument always shows the vertical scrollbar.
		scrollPosition = GUI.BeginScrollView(new Rect(0, 0, Screen.width, Screen.height), scrollPosition, new Rect(0, 0, Screen.width - 160, Screen.height * 6.3f), false, true);
		GUILayout.Label("游戏说明","lable2");
		GUILayout.Label("1.状态显示：游戏右上角蓝色方框将会显示玩家当前的数据信息。包括：玩家等级、金钱总数、经验、inco/h（每小时能获得的收益总数）、inco（目前已经累计还未领取的收益）。","lable3");
		// Each picture keeps its aspect ratio by multiplying its width by a height/width pair: at
		// 1000 pixels wide, 700 × 576 / 1278 gives about 315 high.
		GUILayout.Button(string.Empty,"help1",GUILayout.Width(Screen.width * 0.7f),GUILayout.Height(Screen.width * 0.7f*576/1278));
		GUILayout.Label("2.建造建筑：点击左下角的小房子即可建造建筑。随着等级的提升，可以建造的建筑也会越来越多。","lable3");
		GUILayout.Button(string.Empty,"help2",GUILayout.Width(Screen.width * 0.15f),GUILayout.Height(Screen.width * 0.15f*158/164));
		GUILayout.Label("3.获得收益：建造建筑、卖出建筑都能得到一定的金钱或经验收益。同时每栋建筑都有固定的时间收益。状态栏inco/h会显示目前您建造的建筑每小时产生的收益，而inco则代表您目前建筑已经获得的收益。您必须通过点击左上角的$图标来领取收益。","lable3");
		GUILayout.Button(string.Empty,"help3",GUILayout.Width(Screen.width * 0.15f),GUILayout.Height(Screen.width * 0.15f*159/167));
		GUILayout.Label("4.建造界面：建造界面内，您可以直接通过方向键控制的走向，确定建造的位置后点击ok即可完成建造，获取收益。","lable3");
		GUILayout.Button(string.Empty,"help4",GUILayout.Width(Screen.width * 0.7f),GUILayout.Height(Screen.width * 0.7f*505/910));
		GUILayout.Label("5.移动、拆除建筑：点击建筑，即可直接对建筑状态进行修改。直接通过方向键控制的走向，确定建造的位置后点击ok即可完成。","lable3");
		GUILayout.Button(string.Empty,"help5",GUILayout.Width(Screen.width * 0.7f),GUILayout.Height(Screen.width * 0.7f*519/1071));
		GUILayout.Label("6.返回按钮：游戏界面下点击右下角的小图标，会显示系统菜单","lable3");
		GUILayout.Button(string.Empty,"help6",GUILayout.Width(Screen.width * 0.15f),GUILayout.Height(Screen.width * 0.15f*154/167));
		GUILayout.Label("7.游戏界面展示：希望您从游戏中获得乐趣","lable3");
		GUILayout.Button(string.Empty,"help7",GUILayout.Width(Screen.width * 0.7f),GUILayout.Height(Screen.width * 0.7f*568/1275));
		GUILayout.Label("d","lable4");
		GUILayout.Label("d","lable4");
		GUILayout.Label("KLM     d","lable4");
		GUILayout.Label("2013年3月11日于某地     d","lable4");
		
		
		GUI.EndScrollView();
		// Drawn after EndScrollView so the return button stays fixed at the bottom right instead
		// of scrolling.
		if(GUI.Button(new Rect(Screen.width - 100, Screen.height - 100, 100, 100),string.Empty,"returnbutton")) {
			MainCameraGUI.stat = 1;
			movecs.stat = 1;
		}
	}
}
