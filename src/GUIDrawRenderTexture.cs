/*
 * Shows the render texture in a 150-pixel box at the top right.
 */
using UnityEngine;

public class GUIDrawRenderTexture : MonoBehaviour {

	public RenderTexture renderTexture;
	
	void Start ()
	{

	}
	
	void Update ()
	{

	}
	
	void OnGUI ()
	{
		GUI.Box (new Rect(Screen.width - 180,0,150,150), renderTexture);
	}
}
