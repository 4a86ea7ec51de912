/*
 * Turns and moves the object it sits on. Main calls drawMove during the ready state to set the
 * held-button flags, which FixedUpdate applies as rotation about the vertical axis at Main.rotV
 * degrees per second; Update does the same from the A and D keys and moves along local forward or
 * back with W and S.
 */
using UnityEngine;

public class Move : MonoBehaviour
{
	/// <summary>
	/// 向左（显示按钮）
	/// </summary>
	public bool keyLeft = false;
	
	/// <summary>
	/// 向右（显示按钮）
	/// </summary>
	public bool keyRight = false;

	public static int stat;

	/// <summary>
	/// 皮肤
	/// </summary>
	public GUISkin skin;

	public int w = 100 ;
	
	public int h = 100;
	
	// Use this for initialization
	void Start ()
	{
		stat = Consts.stat;
	}

	/// <summary>
	/// 绘制左右移动按钮
	/// </summary>
	public void drawMove()
	{
		// The two buttons flank a 100-pixel gap at the screen centre: at width 800 the left one
		// starts at 250 and the right at 450.
		keyLeft = GUI.RepeatButton(new Rect((Screen.width - 100) / 2 - 100, Screen.height - 30 - 100, 100, 100), string.Empty, "left");
		
		keyRight = GUI.RepeatButton(new Rect((Screen.width + 100) / 2, Screen.height - 30 - 100, 100, 100), string.Empty, "right");
	}
	
	void OnGUI()
	{
		// 设置皮肤
		GUI.skin = skin;
	}
	
	void FixedUpdate()
	{
		if (keyLeft)
		{
			transform.Rotate(Vector3.down * Time.deltaTime * Main.rotV); 
		}

		if (keyRight)
		{        
			transform.Rotate(Vector3.up * Time.deltaTime * Main.rotV); 
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		stat = Consts.stat;
		
		// Time.deltaTime 每一帧所用的时间
		// W上
		if(Input.GetKey(KeyCode.W))
		{
			transform.Translate(Vector3.forward * Time.deltaTime * Main.rotV);
		}
		// S下
		else if(Input.GetKey(KeyCode.S))
		{
			transform.Translate(Vector3.back * Time.deltaTime * Main.rotV);    
		}
		
		// A左 
		if(Input.GetKey(KeyCode.A))
		{
			transform.Rotate(Vector3.down * Time.deltaTime * Main.rotV); 
		} 
		// D右
		else if(Input.GetKey(KeyCode.D))
		{        
			transform.Rotate(Vector3.up * Time.deltaTime * Main.rotV); 
		}
		

	}
}
