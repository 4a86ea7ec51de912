using UnityEngine;

/// <summary>
/// Win collision.
/// </summary>
public class WinCollision : MonoBehaviour
{
	#region 常量
	public const float BUTTON_WIDTH = 100.0f;
	
	public const float BUTTON_HEIGHT = 100.0f;
	
	public const float WINDOW_WIDTH = 273.0f;
	
	public const float WINDOW_BUTTON_HEIGHT = 60.0f;
	
	public const float WINDOW_BUTTON_WIDTH = 253.0f;
	#endregion
	
	/// <summary>
	/// 过关窗口
	/// </summary>
	private bool isNextStationWindow = false;
	
	/// <summary>
	/// 过关窗口
	/// </summary>
	private Rect nextStationWindow;
	
	/// <summary>
	/// The skin.
	/// </summary>
	public GUISkin skin;

	/// <summary>
	/// 小球
	/// </summary>
	public GameObject ball;
	
    /// <summary>
    /// 终点
    /// </summary>
	public GameObject win;
	
	/// <summary>
	/// 碰撞的物体
	/// </summary>
	private string collisionObjName = "Golf";
	
	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start ()
	{
		nextStationWindow = new Rect((Screen.width - WINDOW_WIDTH) / 2, (Screen.height - 180) / 2, WINDOW_WIDTH, 240);
		
		// Needs an object named "Hole" plus the current hole; the flag sits one unit below it.
		GameObject hole = GameObject.Find("Hole" + Main.station);
		
		win.transform.position = new Vector3(hole.transform.position.x,hole.transform.position.y-1,hole.transform.position.z);
	}
	
	/// <summary>
	/// Raises the GUI event.
	/// </summary>
	void OnGUI()
	{
		//设置皮肤
		GUI.skin = skin;
		
		// 过关窗口
		if (isNextStationWindow)
		{
			GUI.Window(0, nextStationWindow, funcNextWindow, string.Empty, "systemwindow");
		}
	}
	
	/// <summary>
	/// Funs the next window.
	/// </summary>
	/// <param name="windowId">Window identifier.</param>
	private void funcNextWindow(int windowId)
	{
		GUILayout.Label("成功", "labelcenter");

		GUILayout.Label("总杆数:" + Main.totalPar, "labelcenter");

		// stationPars is zero-based while station starts at 1, hence station minus 1.
		GUILayout.Label("第" + Main.station + "洞:" + Main.stationPars[Main.station - 1], "labelcenter");
		
		if (GUILayout.Button("下一关", "mybutton", GUILayout.Width(WINDOW_BUTTON_WIDTH), GUILayout.Height(WINDOW_BUTTON_HEIGHT)))
		{
			isNextStationWindow = false;
			
			// Requires "HoleN" and "ToN" objects for the next hole, N up to 18.
			Main.station++;
			
			// 球洞第N关
			GameObject hole = GameObject.Find("Hole" + Main.station);
			
			GameObject to = GameObject.Find("To" + Main.station);
			
			win.transform.position = new Vector3(hole.transform.position.x,hole.transform.position.y-1,hole.transform.position.z);
			
			// 移动到新起点
			ball.transform.position = to.transform.position;
			
			// 设置小球休眠
			ball.rigidbody.Sleep();
		}	
	}
	
	
	/// <summary>
	/// Raises the collision enter event.
	/// </summary>
	/// <param name="collision">Collision.</param>
	void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.name == collisionObjName)
		{
			// 进球成功
			if(Main.station == 18)
			{
				Main.stat = Main.STAT_SUCCESS;
				
				// 成功了，显示窗口
				Main.isShowSuccessWindow = true;
			}
			else
			{
				// 计算杆数
				Main.stationPars[Main.station - 1] = Main.stationPar;
				
				// 清空
				Main.stationPar = 0;
				
				// 显示进球窗口.
				Main.stat = Main.STAT_NEXTSTATION;
				
				// 显示过关窗口.
				isNextStationWindow = true;
			}
		}
	}
	
	/// <summary>
	/// Raises the collision stay event.
	/// </summary>
	/// <param name="collision">Collision.</param>
	void OnCollisionStay(Collision collision)
	{
	}
	
	/// <summary>
	/// Raises the collision exit event.
	/// </summary>
	/// <param name="collision">Collision.</param>
	void OnCollisionExit(Collision collision)
	{
	}
}
