/*
 * Shows a loading screen while the "myisland" scene loads asynchronously, redrawing the percentage
 * and a call counter on each OnGUI call.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {
	public int counter;
	public AsyncOperation loadOp;
	public Texture2D tex;
	public GUISkin skin;

	// Use this for initialization
	void Start () {
		loadOp=Application.LoadLevelAsync("myisland");
	}
	
	void OnGUI(){
		GUI.skin=skin;		
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),tex);
		
		// progress runs from 0 to 1, so 0.45 shows as 45.
		int percent=(int)(loadOp.progress*100);
		string str=percent+"%";
		// OnGUI can run several times per frame for different GUI events, so counter counts calls
		// rather than frames.
		counter++;
		str+=" ("+counter+")";
		GUI.Label(new Rect(Screen.width/2-120,Screen.height/2,500,30),"加载中，请耐心等待","loadinglabel");
		GUI.Label(new Rect(Screen.width/2-20,Screen.height/2+30,500,30),str,"loadinglabel");	
	}
}
