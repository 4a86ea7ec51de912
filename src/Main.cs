using System.Collections;
using UnityEngine;


public class Main : MonoBehaviour
{
	#region 常量
	public const float BUTTON_WIDTH = 100.0f;
	
	public const float BUTTON_HEIGHT = 100.0f;
	
	public const float WINDOW_WIDTH = 273.0f;
	
	public const float WINDOW_BUTTON_HEIGHT = 60.0f;
	
	public const float WINDOW_BUTTON_WIDTH = 253.0f;
	
	public const int STAT_SUCCESS = 1;      // 成功
	
	public const int STAT_NEXTSTATION = 4;  //  下一关
	
	public const int STAT_READY = 2;    // 准备

	public const int STAT_FLY = 3;      // 打中了

	public const int STAT_Window = 5;   // 有窗口打开
	#endregion

    // 皮肤
	public GUISkin mySkin;

	// 背景图片
	public Texture2D background;

	// 冲击力回数组
	public static ArrayList arrPars;


    #region 定义的变量
	// 是否显示成功的窗口
	public static bool isShowSuccessWindow = false;
	
	// 旋转快慢
	public static int rotV = 50;
	
	// 表示状态。
	public static int stat = STAT_READY;
	
	public static int totalPar = 0;
	
	// 第几洞
	public static int station = 18;
	
	// 是否碰撞地形
	public static bool isTerrainCollision = true;
	
	// 是否显示地图
	public static bool isMap = false;
	
	// 记录上一位置
	public static Vector3 prePosition = new Vector3(0, 20, 0);
	
	// 每回的杆数
	public static int[] stationPars = new int[18];
	
	// 每回的杆数
	public static int stationPar = 0;

	// 高尔夫球
	private GameObject ball;

	// 系统菜单窗口
	private Rect systemWindow;

	// 设置窗口
	private Rect settingWindow;

	// 是否显示系统菜单
	private bool isSystemUI = false;

	// 成功窗口
	private Rect successWindow;

	// 空物体
	private GameObject empty;

	// 暂存的旋转速度
	private int rotVTmp = rotV;

	// 是否显示设置窗口
	private bool isSettingWindow = false;

	private int preStat = stat;
	
	// 用户名
	private string userName = string.Empty;
	#endregion


    #region 系统方法

	/// <summary>
	/// Start this instance.
	/// </summary>
    void Start ()
	{	
		// The system window is centred as if 360 high but drawn 420 high, so it extends 60 pixels
		// lower than a centred box would.
		systemWindow = new Rect((Screen.width - WINDOW_WIDTH) / 2, (Screen.height - 360) / 2, WINDOW_WIDTH, 420);
		
		settingWindow = new Rect((Screen.width - WINDOW_WIDTH) / 2, (Screen.height - 240) / 2, WINDOW_WIDTH, 240);
		
		successWindow = new Rect((Screen.width - WINDOW_WIDTH) / 2, (Screen.height - 240) / 2, WINDOW_WIDTH, 300);
		
		ball = GameObject.Find("Golf");
		
		empty = GameObject.Find("Empty");
		
		// 判断是否为载入的游戏:
		if (MainCameraGUI.isLoadSave)
		{
			load(); // 载入进度
		}
		else
		{
			init(); // 初始化
		}
		
		// 取得旋转速度
		rotV = PlayerPrefs.GetInt("rotV", 50);
	}
	
	/// <summary>
	/// Raises the GU event.
	/// </summary>
	void OnGUI()
	{	
		// 设置皮肤
		GUI.skin = mySkin;

		// 显示系统菜单
		if (GUI.Button(new Rect(0, 0, BUTTON_WIDTH, BUTTON_HEIGHT), string.Empty, "systemButton"))
		{
			if (isSystemUI)
			{
				isSystemUI = false;
			}
			else
			{
				isSystemUI = true;
			}
		}
		// 设置回箭头的位置
		if (GUI.Button(new Rect(Screen.width - (BUTTON_WIDTH * 2), 0, BUTTON_WIDTH, BUTTON_HEIGHT), string.Empty, "track"))
		{
			empty.transform.position = ball.transform.position;
		}
		
		// 系统菜单窗口
		if (isSystemUI)
		{
			// preStat keeps the state from before the window opened, the success state included.
			if (stat != STAT_Window)
			{
				preStat = stat;
			}

			stat = STAT_Window;

			// All four windows use id 0; IMGUI keys windows by id, so two shown in the same frame
			// share one slot.
			GUI.Window(0, systemWindow, systemUIFunc, string.Empty, "systemWindow");
		}
		
		// 设置窗口
		if (isSettingWindow)
		{
			if (stat != STAT_Window)
			{
				preStat = stat;
			}

			stat = STAT_Window;
			
			GUI.Window(0, settingWindow, SettingWindow, string.Empty, "systemwindow");
		}
		
		// 绘制形状
		switch (stat)
		{
		case STAT_READY:
			// 准备状态，绘制旋转左右按钮，击球按钮
			drawReady();
			
			break;
		case STAT_FLY:
			// 飞行状态
			drawFly();
			
			break;
		case STAT_SUCCESS:
			// 成功界面
			drawSuccess();
			
			break;
		}
	}


	/// <summary>
	/// Updates this instance.
	/// </summary>
	void Update ()
	{
		// 如果状态为成功，不再设置状态
		if (stat != STAT_SUCCESS && (stat != STAT_Window || preStat != STAT_SUCCESS))
		{
			// Update holds STAT_SUCCESS once set, also while a window is open over it: nothing in
			// the ball's motion can switch the game back to ready or fly after the last hole.
			if (isGolfFly())
			{
				// 设置状态为运动
				stat = STAT_FLY;
			}
			else
			{
				// 设置状态为准备
				stat = STAT_READY;
			}
		}
	}
	#endregion





    #region 自定义方法
	/// <summary>
	/// Settings the window.
	/// </summary>
	/// <param name="windowId">Window identifier.</param>
	void SettingWindow(int windowId)
	{
        // 旋转速度
	    GUILayout.Label("旋转速度:");
		
		// Whole-number slider from 5 to 150; the value only takes effect and is stored under
		// "rotV" when "确定" is pressed.
		rotVTmp = (int)GUILayout.HorizontalSlider(rotVTmp, 5, 150, GUILayout.Height(30)); 
		
		if (GUILayout.Button("确定", "mybutton", GUILayout.Width(WINDOW_BUTTON_WIDTH), GUILayout.Height(WINDOW_BUTTON_HEIGHT)))
		{
			rotV = rotVTmp;
			
			PlayerPrefs.SetInt("rotV", rotV);
			
			isSettingWindow = false;

			stat = preStat;
		}
		
		if (GUILayout.Button("取消", "mybutton", GUILayout.Width(WINDOW_BUTTON_WIDTH), GUILayout.Height(WINDOW_BUTTON_HEIGHT)))
		{
			isSettingWindow = false;

			stat = preStat;
		}
	}
	
	/// <summary>
	/// Systems the UI func.
	/// </summary>
	/// <param name="windowId">Window identifier.</param>
	void systemUIFunc(int windowId)
	{
		// 继续游戏
		if (GUILayout.Button("继续游戏", "mybutton", GUILayout.Width(WINDOW_BUTTON_WIDTH), GUILayout.Height(WINDOW_BUTTON_HEIGHT)))
		{
			isSystemUI = false;
			
			stat = preStat;
		}
			
		// 返回主菜单
		if (GUILayout.Button("返回主菜单", "mybutton", GUILayout.Width(WINDOW_BUTTON_WIDTH), GUILayout.Height(WINDOW_BUTTON_HEIGHT)))
		{
			// LoadLevel does not unload the statics, so stat, station and the par arrays carry
			// into the start scene until init or load runs again.
			Application.LoadLevel("GolfStart");
			
			stat = preStat;
		}
			
		// 设置
		if (GUILayout.Button("设置", "mybutton", GUILayout.Width(WINDOW_BUTTON_WIDTH), GUILayout.Height(WINDOW_BUTTON_HEIGHT)))
		{
			if (isSettingWindow)
			{
				isSettingWindow = false;
				isSystemUI = false;
			}
			else
			{
				isSettingWindow = true;
				isSystemUI = false;
			}
		}
		
		// 载入进度
		if (GUILayout.Button("载入进度", "mybutton", GUILayout.Width(WINDOW_BUTTON_WIDTH), GUILayout.Height(WINDOW_BUTTON_HEIGHT)))
		{
			load();

			isSystemUI = false;
			
			stat = preStat;
		}
				
		// 保存进度
		if (GUILayout.Button("保存进度", "mybutton", GUILayout.Width(WINDOW_BUTTON_WIDTH), GUILayout.Height(WINDOW_BUTTON_HEIGHT)))
		{
			save();
			
			isSystemUI = false;
			
			stat = preStat;
		}
		
		// 退出系统
		if (GUILayout.Button("退出游戏", "mybutton", GUILayout.Width(WINDOW_BUTTON_WIDTH), GUILayout.Height(WINDOW_BUTTON_HEIGHT)))
		{
			Application.Quit();
		}
	}
	#endregion
	
	
	
	
	
	#region 绘制
	/// <summary>
	/// Draws the ready.
	/// </summary>
	private void drawReady()
	{	
		// Both components are looked up by object name on every GUI pass; a renamed "Empty" or
		// "Golf" object makes these casts null and drawing throws.
		Move move = (Move)GameObject.Find("Empty").GetComponent("Move");

		move.drawMove();

		HitObject hit = (HitObject) GameObject.Find("Golf").GetComponent("HitObject");
		
		hit.draw();
	}
	
	/// <summary>
	/// Draws the fly.
	/// </summary>
	private void drawFly()
	{
	}
	
	/// <summary>
	/// Draws the success.
	/// </summary>
	private void drawSuccess()
	{
		GUI.Window(0, successWindow, funcSuccessWindow, "成功", "systemwindow");
	}
	
	/// <summary>
	/// Funs the success window.
	/// </summary>
	/// <param name="windowId">Window identifier.</param>
	private void funcSuccessWindow(int windowId)
	{
		if (isShowSuccessWindow)
		{
			// 总杆数绘制
			GUILayout.Label("总杆数：" + totalPar, "labelcenter");
			
			// 是否突破记录
			bool isBreak = false;
			
			// Slot 0 is never compared or listed here, so only slots 1 to 9 decide a record and
			// appear in the table.
			for (int i = 1; i < 10; i++)
			{
				if (MainCameraGUI.totalPars[i] > totalPar)
				{
					isBreak = true;
				}
			}
			
			// 是否为高记录
			if (isBreak)
			{
				GUILayout.Label("恭喜您突破了记录！");
				
				GUILayout.Label("请输入您的尊姓大名：");
								
				// Input is capped at 30 characters before escaping; escaping can make the stored
				// name longer than that.
				userName = GUILayout.TextField(userName, 30);
				
				if (GUILayout.Button("保存", "mybutton", GUILayout.Width(WINDOW_BUTTON_WIDTH), GUILayout.Height(WINDOW_BUTTON_HEIGHT)))
				{
					// 将汉字变成编码存入
					userName = WWW.EscapeURL(userName);
					
					// 先把最后一位放进去
					MainCameraGUI.names[9] = userName;
					// The new score goes in the last slot and one backward pass of swaps carries
					// it up to its place, which keeps the table sorted ascending as long as it
					// already was. Example: pars {…,80,90,95} with 85 in slot 9 ends as
					// {…,80,85,90}.
					MainCameraGUI.totalPars[9] = totalPar;
					
					// 判断前一位是否大于后一位
					for (int i = 8; i >= 0; i --)
					{
						if (MainCameraGUI.totalPars[i] > MainCameraGUI.totalPars[i + 1])
						{
							string tmpName = MainCameraGUI.names[i];
							
							int tmpTotalPar = MainCameraGUI.totalPars[i];
							
							MainCameraGUI.names[i] = MainCameraGUI.names[i + 1];
							
							MainCameraGUI.totalPars[i] = MainCameraGUI.totalPars[i + 1];
							
							MainCameraGUI.names[i + 1] = tmpName;
							
							MainCameraGUI.totalPars[i + 1] = tmpTotalPar;
						}
					}
					
					// 存储
					for (int i = 0; i < 10; i++)
					{
						PlayerPrefs.SetString("name" + i, MainCameraGUI.names[i]);
						
						PlayerPrefs.SetInt("totalPar" + i, MainCameraGUI.totalPars[i]);
					}
					
					isShowSuccessWindow = false;
				}
			}
			else
			{
				// On no record the window is rebuilt each pass as a smaller box (height 180)
				// placed at a third of the screen height.
				successWindow = new Rect((Screen.width - WINDOW_WIDTH) / 2, (Screen.height - 120)/3, WINDOW_WIDTH, 180);
			}
		}
		else
		{
			for (int i = 1; i < 10; i++)
			{
				GUILayout.Label(WWW.UnEscapeURL(MainCameraGUI.names[i]) + "：总杆数 " + MainCameraGUI.totalPars[i]);
			}
		}

		// 回主菜单
		if (GUILayout.Button("返回主界面", "mybutton", GUILayout.Width(WINDOW_BUTTON_WIDTH), GUILayout.Height(WINDOW_BUTTON_HEIGHT)))
		{
			Application.LoadLevel("GolfStart");
		}
	}
	#endregion



    #region 是否地球小球正在滚动
	/// <summary>
	/// Determines whether this instance is golf fly.
	/// </summary>
	/// <returns><c>true</c> if this instance is golf fly; otherwise, <c>false</c>.</returns>
	private bool isGolfFly()
	{
		Vector3 vet = ball.transform.rigidbody.velocity;

		// Speed is the vector length.
		// Only an exactly zero speed counts as at rest, so a ball still creeping keeps the game in
		// the fly state.
		float speed = Mathf.Pow(Mathf.Pow(vet.x, 2) + Mathf.Pow(vet.y, 2) + Mathf.Pow(vet.z, 2), 0.5f);

		if (speed == 0)
		{
			// 成功了，防止不能左右旋转
			return false;
		}

		return true;
	}
	#endregion

    /// <summary>
    /// Save this instance.
    /// </summary>
	private void save()
	{
		// Saved stat is whatever the state is when the menu button is pressed, which is
		// STAT_Window, so load restores that value until Update overwrites it.
		PlayerPrefs.SetInt("status", stat);
		
		PlayerPrefs.SetInt("totalPar", totalPar);
		
		PlayerPrefs.SetInt("station", station);
		
		if (isTerrainCollision)
		{
			PlayerPrefs.SetInt("isTerrainCollision", 1);
		}
		else
		{
			PlayerPrefs.SetInt("isTerrainCollision", 0);
		}
		
		if (isMap)
		{
			PlayerPrefs.SetInt("isMap", 1);
		}
		else
		{
			PlayerPrefs.SetInt("isMap", 0);
		}
		
		for (int i = 0; i < 18; i++)
		{
			PlayerPrefs.SetInt("stationPar" + i, stationPars[i]);
		}
		
		PlayerPrefs.SetInt("stationPar", stationPar);
		
		// 小球的属性
		PlayerPrefs.SetFloat("ballX", ball.transform.position.x);
		PlayerPrefs.SetFloat("ballY", ball.transform.position.y);
		PlayerPrefs.SetFloat("ballZ", ball.transform.position.z);
		PlayerPrefs.SetFloat("ballVX", ball.rigidbody.velocity.x);
		PlayerPrefs.SetFloat("ballVY", ball.rigidbody.velocity.y);
		PlayerPrefs.SetFloat("ballVZ", ball.rigidbody.velocity.z);
	}

    /// <summary>
    /// Load this instance.
    /// </summary>
	private void load()
	{
		// The fallbacks only matter when no save exists; then the ball lands at (100,100,100) with
		// the flag on hole 1.
		stat = PlayerPrefs.GetInt("status", STAT_READY);

		// A loaded game goes on from its own state, not from the one shown before the menu opened.
		preStat = stat;
		
		totalPar = PlayerPrefs.GetInt("totalPar", 0);
		
		station = PlayerPrefs.GetInt("station", 1);

		int tmp = PlayerPrefs.GetInt("isTerrainCollision", 1);
		
		if (tmp == 1)
		{
			isTerrainCollision = true;
		}
		else
		{
			isTerrainCollision = false;
		}
		
		tmp = PlayerPrefs.GetInt("isMap", 0);
		
		if (tmp == 1)
		{
			isMap = true;
		}
		else
		{
			isMap = false;
		}
		
		for (int i = 0; i < 18; i++)
		{
			stationPars[i] = PlayerPrefs.GetInt("stationPar" + i, 0);
		}
		
		stationPar = PlayerPrefs.GetInt("stationPar", 0);

		// 小球的属性
		ball.transform.position = new Vector3(PlayerPrefs.GetFloat("ballX", 100), PlayerPrefs.GetFloat("ballY", 100), PlayerPrefs.GetFloat("ballZ", 100));
		
		// 小球的属性
		ball.rigidbody.velocity = new Vector3(PlayerPrefs.GetFloat("ballVX", 0), PlayerPrefs.GetFloat("ballVY", 0), PlayerPrefs.GetFloat("ballVZ", 0));
		
		// 第几洞
		GameObject win =  GameObject.Find("Win");
		
		// Flags are found by name "Hole" followed by the hole number, so every hole from 1 to 18
		// needs an object named that way, or hole is null here.
		GameObject hole = GameObject.Find("Hole" + station);
		
		// The flag object sits one unit below its hole marker, so the ball reaches it by dropping
		// into the hole.
		win.transform.position = new Vector3(hole.transform.position.x,hole.transform.position.y-1,hole.transform.position.z);
	}

    /// <summary>
    /// Init this instance.
    /// </summary>
	private void init()
	{
		stat = STAT_READY;
		
		totalPar = 0;
		
		station = 1;
		
		isTerrainCollision = true;
		
		isMap = false;
		
		for (int i = 0; i < 18; i++)
		{
			stationPars[i] = 0;
		}
		
		stationPar = 0;
		
		// 小球默认坐标
		ball.transform.position = new Vector3(100, 10.96924f, 100);

        // 将小球的速度设置为0
        ball.rigidbody.velocity = new Vector3(0, 0, 0);
		
		// 球洞第一关
		GameObject win =  GameObject.Find("Win");
		
		GameObject hole = GameObject.Find("Hole" + station);
		
		win.transform.position = new Vector3(hole.transform.position.x,hole.transform.position.y-1,hole.transform.position.z);
		
		// 去掉窗口
		isShowSuccessWindow = false;
	}
	
	/// <summary>
	/// Init2 this instance.
	/// </summary>
	private void init2()
	{
		stat = STAT_READY;
		
		// Starts on the final hole with a total of 100; nothing in these files calls it.
		totalPar = 100;
		
		station = 18;
		
		isTerrainCollision = true;
		
		isMap = false;
		
		for (int i = 0; i < 18; i++)
		{
			stationPars[i] = 0;
		}
		
		stationPar = 0;
		
        // 将小球的速度设置为0
        ball.rigidbody.velocity = new Vector3(0, 0, 0);
		
		// 球洞
		GameObject win =  GameObject.Find("Win");
		
		GameObject hole = GameObject.Find("Hole" + station);
		
		win.transform.position = new Vector3(hole.transform.position.x,hole.transform.position.y-1,hole.transform.position.z);
		
		// 不显示窗口
		isShowSuccessWindow = false;
	}
}
