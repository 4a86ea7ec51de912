/*
 * Draws a minimap of the course. A corner button flips the shared Main.isMap flag; while it is
 * set, OnGUI stretches the map texture over a screen rectangle with ball and hole markers, and
 * OnPostRender draws a direction arrow with GL. check turns world x/z positions into those screen
 * positions; Start runs it once and Update repeats it only while the map is shown.
 */
using UnityEngine;

public class Map : MonoBehaviour
{
	// 球洞
	public GameObject hole;
	
	// 球洞坐标
	private Vector2 holeV2;
	
	// 图片
	public Texture2D holeT;
	public Texture2D map;

	private GameObject plane;
	private GameObject ball;

	//相机
	private GameObject camera;
	private float camera_x;
	private float camera_y;

	private float mapWidth;
	private float mapHeight;
	private float mapCube_x;
	private float mapCube_y;

	//实际的宽高
	private float empty_x;
	private float empty_y;

	private int bitmapX = 100;
	private int bitmapY = 50;
	private float bitmapWidth = 400;
	private float bitmapHeight = 400;
	
	public Texture map_cube;
	
	public Material mat;



	// Game皮肤
	public GUISkin skin;

	void Start ()
	{
		bitmapWidth = Screen.width;
		bitmapHeight = Screen.height / 2;
		bitmapX = 0;
		bitmapY = 100;
		
		plane = GameObject.Find("Terrain");
		
		ball = GameObject.Find("Golf");

		camera = GameObject.Find("Main Camera");
		
		// The world is taken as 2000 by 2000 units, so on an 800-wide screen each world unit is
		// 0.4 map pixels.
		mapWidth = 2000;

		mapHeight = 2000;

		check();
	}



    /// <summary>
    /// Raises the GUI event.
    /// </summary>
	void OnGUI()
	{
		// 设置皮肤
		GUI.skin = skin;
		
		// 显示地图
		if (GUI.Button(new Rect(Screen.width -  100, 0, 100, 100), string.Empty, "map"))
		{
			if (Main.isMap)
			{
				Main.isMap = false;
			}
			else
			{
				Main.isMap = true;
			}
		}

		if(Main.isMap)
		{
			GUI.DrawTexture(new Rect(bitmapX, bitmapY,bitmapWidth,bitmapHeight), map, ScaleMode.StretchToFill, true, 0.0f);
			
			// 绘制地图指针
			if(Main.stat == Main.STAT_FLY)
			{
				// The ball marker shows only while the ball moves.
				GUI.DrawTexture (new Rect (mapCube_x - 5, mapCube_y - 5, 10,10), map_cube);
			}

			// 球洞
			GUI.DrawTexture(new Rect(holeV2.x, holeV2.y - holeT.height / 2.5f, holeT.width / 2.5f,holeT.height / 2.5f), holeT);
		}
	}

	//坐标校正 
	private void check()
	{
		// 小球的现实坐标
		float ball_x = ball.transform.position.x ;
		float ball_y = ball.transform.position.z ;
		// GUI y grows downward, so world z is flipped against the map's bottom edge: with an
		// 800x600 screen (map 800x300 at y 100) a ball at x 1000, z 500 lands at 400, 325.
		mapCube_x = bitmapX + bitmapWidth / mapWidth * ball_x ;
		mapCube_y = bitmapY + bitmapHeight- bitmapHeight / mapHeight * ball_y;

		// 相机的现实坐标
		float _camera_x = camera.transform.position.x ;
		float _camera_y = camera.transform.position.z ;
		// Camera and arrow points use the same scale but measure y up from the screen bottom for
		// GL, so that same ball gets y 275, which is 600 minus 325.
		camera_x = bitmapX + bitmapWidth / mapWidth * _camera_x ;
		camera_y =Screen.height- bitmapY -bitmapHeight + bitmapHeight  / mapHeight * _camera_y;

		// 实物指针
		empty_x = bitmapX + bitmapWidth / mapWidth * ball_x ;
		empty_y = Screen.height - bitmapY - bitmapHeight + bitmapHeight  / mapHeight * ball_y;
		
		// 球洞现实坐标
		float hole_x = hole.transform.position.x ;
		float hole_y = hole.transform.position.z ;
		holeV2.x = bitmapX + bitmapWidth / mapWidth * hole_x ;
		holeV2.y = bitmapY + bitmapHeight - bitmapHeight  / mapHeight * hole_y;
	}

    /// <summary>
    /// Raises the postrend event.
    /// </summary>
	void OnPostRender()
	{
		// Arrow drawn only in the ready state, pointing away from the camera through the ball's
		// map position.
		if(Main.isMap && Main.stat == Main.STAT_READY)
		{
			float lineWidth = 5;

			Vector2 camera_empty = new Vector2(empty_x - camera_x, empty_y - camera_y);

			float length = Mathf.Pow(camera_empty.x * camera_empty.x + camera_empty.y * camera_empty.y,0.5f);

			// The camera-to-ball direction is scaled to 15 pixels; the tip lies that far past the
			// ball, and the two base corners sit 5 pixels either side along the perpendicular
			// (d.y, -d.x), so the arrow points away from the camera.
			camera_empty.x = camera_empty.x / length*lineWidth*3;

			camera_empty.y = camera_empty.y / length*lineWidth*3;
			
			Vector2 arrow_empty = new Vector2(empty_x - camera_empty.x, empty_y - camera_empty.y);

			float arrow_length = Mathf.Pow(camera_empty.x * camera_empty.x + camera_empty.y * camera_empty.y,0.5f);

			float j1_x = camera_empty.y * lineWidth / arrow_length;
			
			float j1_y = camera_empty.x * lineWidth / arrow_length;

			Vector2 j3_empty = new Vector2(empty_x * 2 - arrow_empty.x,empty_y * 2 - arrow_empty.y);

			DrawTriangle(j3_empty.x ,j3_empty.y , j1_x  + empty_x ,-j1_y  + empty_y,
			             -j1_x  + empty_x, j1_y  + empty_y , mat); 

		}
	}

	
	private void DrawTriangle (float x1, float y1 ,float x2, float y2,float x3, float y3, Material mat)
	
	{
		mat.SetPass(0); 
		
		GL.LoadOrtho(); 
		
		GL.Begin(GL.TRIANGLES); 
		
		// GL.LoadOrtho maps the screen to 0..1 on both axes, so pixel coordinates are divided by
		// the screen size.
		GL.Vertex3(x1 / Screen.width, y1 / Screen.height, 0);
		
		GL.Vertex3(x2 / Screen.width, y2 / Screen.height, 0);
		
		GL.Vertex3(x3 / Screen.width, y3 / Screen.height, 0);
		
		GL.End(); 
	}

	void Update ()
	{
		if(Main.isMap)
		{
			check();
		}
	}
}
