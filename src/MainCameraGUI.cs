/*
 * Draws the title menu with OnGUI, where the static stat picks one of three screens each call: the
 * main button list, a full-screen help window or a credits window. The new game and continue
 * buttons set isLoadSave and two static fields on movecs, then load the "Loading" scene. These
 * values are static, so they are still set after the scene change. Start first reads a nine-slot
 * records table from PlayerPrefs into the static names and totalPars arrays.
 */
using UnityEngine;

public class MainCameraGUI: MonoBehaviour{
	private const int STAT_GENERAL=1;
	private const int STAT_HELP=2;
	private const int STAT_TOP=3;
	/// <summary>
	/// Sized 10 but Start fills only indices 1 to 9, so index 0 stays null here and 0 in totalPars.
	/// </summary>
	public static string[] names=new string[10]; 
	public static int[] totalPars=new int[10];	
	public const float BUTTON_WIDTH=253; 
	public const float BUTTON_HEIGHT=60; 
	public const float BUTTON_WIDTH_2=100; 
	public const float BUTTON_HEIGHT_2=100; 
	public AudioSource clickVoice;
	public static bool isLoadSave=false;
	/// <summary>
	/// Static, so the last chosen screen is still selected if this scene is loaded again.
	/// </summary>
	public static int stat=STAT_GENERAL;
	public GUISkin myGUISkin; 
	public static string loadName;
	private Rect formWindow;
	public Texture2D background;
	void Start(){		 
		// Taken once in Start, so a later resolution change does not resize the window.
		formWindow=new Rect(0,0,Screen.width,Screen.height);
		loadName="myisland";
		// The records table saved by Main's success window: slots 1 to 9, an empty slot at 999 so that
		// any finished round beats it.
		for(int i=1;i<10;i++){
			names[i]=PlayerPrefs.GetString("name"+i,"");
			totalPars[i]=PlayerPrefs.GetInt("totalPar"+i,999);
		}
	}
	void OnMouseOver(){
		Debug.Log ("dddd");
	}
	void OnGUI(){		
		GUI.skin=myGUISkin;
		// Drawn before the switch so every screen's window sits on top of it. A stat outside 1 to
		// 3 shows only this background.
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),background); 
		switch(stat){
		case STAT_GENERAL:
			drawGeneral();
			break;
		case STAT_HELP:
			drawHelp();
			break;
		case STAT_TOP:
			drawTop();
			break;
		}
	}
	void drawTop(){ 		
		GUI.Window(0,formWindow,funcTopWindow,"开\n发\n名\n单","mywindow");
	}
	void funcTopWindow(int windowId){
		GUILayout.BeginArea(new Rect((Screen.width-210)/2,(Screen.height-300f)/2,BUTTON_WIDTH,360));	
		GUILayout.Label("游戏由HWD开发","lable2");		
		GUILayout.Label("同时感谢ZQ同学的大力支持","lable2");
		GUILayout.EndArea();	
		// 100 by 100 return button anchored to the bottom-right corner of the screen.
		if(GUI.Button(new Rect(Screen.width-BUTTON_WIDTH_2,Screen.height-BUTTON_HEIGHT_2,BUTTON_WIDTH_2,BUTTON_HEIGHT_2),"","returnbutton")){
			stat=STAT_GENERAL;
		}
	}
	void drawHelp(){ 
		// The help content comes from Help.funcHelpWindow. Reusing window id 0 is fine because the
		// switch draws only one window per call.
		GUI.Window(0,formWindow,Help.funcHelpWindow,"","mywindow");		
	}

	void drawGeneral(){
		GUILayout.BeginArea(new Rect((Screen.width-BUTTON_WIDTH)/2,(Screen.height-300f)/2,BUTTON_WIDTH,360));	
		if(GUILayout.Button("新游戏","mybutton",GUILayout.Width(BUTTON_WIDTH),GUILayout.Height(BUTTON_HEIGHT))){
			clickVoice.Play();
			// Tells the next scene to start fresh (false) or continue from saved data (true).
			isLoadSave=false;
			movecs.stat=1;
			movecs.isSystemUI=false;
			Application.LoadLevel("Loading");			
		} 
		if(GUILayout.Button("继续","mybutton",GUILayout.Width(BUTTON_WIDTH),GUILayout.Height(BUTTON_HEIGHT))){
			clickVoice.Play();
			isLoadSave=true;
			movecs.stat=1;
			movecs.isSystemUI=false;
			Application.LoadLevel("Loading");
		} 
		if(GUILayout.Button("帮助","mybutton",GUILayout.Width(BUTTON_WIDTH),GUILayout.Height(BUTTON_HEIGHT))){
			clickVoice.Play();
			stat=STAT_HELP;
		} 
		if(GUILayout.Button("开发名单","mybutton",GUILayout.Width(BUTTON_WIDTH),GUILayout.Height(BUTTON_HEIGHT))){
			clickVoice.Play();
			stat=STAT_TOP;
		} 
		if(GUILayout.Button("退出游戏","mybutton",GUILayout.Width(BUTTON_WIDTH),GUILayout.Height(BUTTON_HEIGHT))){
			clickVoice.Play();
			// Application.Quit has no effect when running inside the Unity editor.
			Application.Quit();
		} 
		GUILayout.EndArea();	
	}
	 
}
