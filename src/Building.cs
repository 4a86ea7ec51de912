/*
 * Holds the building catalogue and the build button. OnGUI draws the button while movecs is in its
 * general state and no system UI is shown, and pressing it switches movecs.stat to the build
 * state. The static tables map a rank to a building id, and an id to a display name, cost and
 * income rate. The two setup methods load a prefab by its number from Resources and place it at
 * the origin. Each spawned object is named with the same id string the lookups use, so that name
 * can be fed straight back into them.
 */
using UnityEngine;
using System.Collections;

public class Building : MonoBehaviour {
	public const float BUTTON_WIDTH = 253f;
	public const float BUTTON_HEIGHT = 60f;
	/// <summary>
	/// Values of movecs.stat; Help also sets it back to 1 when its window closes.
	/// </summary>
	private const int STAT_GENERAL = 1;
	private const int STAT_BUILD = 2;
	private const int STAT_BUILDING = 3;

	public GUISkin myGUISkin;//assign it with an object in the inspector

	private int money;

	public float BUTTON_WIDTH_2 = 100f;
	public float BUTTON_HEIGHT_2 = 100f;
	// Use this for initialization
	void Start () {
		// Scales the button from the screen size; at 1080 pixels wide the width is about 140 (1080
		// / 7.71).
		BUTTON_WIDTH_2 = Screen.width / 7.71f;
		BUTTON_HEIGHT_2 = Screen.height / 3.8f;
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnGUI(){
		//set display style
		GUI.skin = myGUISkin;
		// Read again on every GUI pass, with 1000 when nothing is saved.
		money = PlayerPrefs.GetInt("money",1000);
		if(!movecs.isSystemUI && movecs.stat == STAT_GENERAL){
			// The rect uses BUTTON_WIDTH_2 for both sides and for the offset from the bottom, so
			// the button is a square on the bottom-left corner.
			if(GUI.Button(new Rect(0,Screen.height - BUTTON_WIDTH_2,BUTTON_WIDTH_2,BUTTON_WIDTH_2),"","housebutton")) movecs.stat = STAT_BUILD;
		}
	}

	//建筑表
	public static void model3d(){
		// Spawns every building unlocked so far: a stored rank r creates the first r buildings of
		// the table, and the default rank 1 gives only 4m. Ranks above 19 create all 19; ranks of
		// 0 or less create none.
		int rank = PlayerPrefs.GetInt("rank",1);
		if(rank > 0)  modelsetup1(4,0.5f);
		if(rank > 1)  modelsetup1(36,1);
		if(rank > 2)  modelsetup2(38,0.9937f);
		if(rank > 3)  modelsetup2(5,0.9937f);
		if(rank > 4)  modelsetup1(16,1);
		if(rank > 5)  modelsetup1(39,1);
		if(rank > 6)  modelsetup2(43,0.9937f);
		if(rank > 7)  modelsetup1(37,1);
		if(rank > 8)  modelsetup2(42,0.9937f);
		if(rank > 9)  modelsetup2(46,0.9937f);
		if(rank > 10) modelsetup2(49,0.9937f);
		if(rank > 11) modelsetup1(50,1);
		if(rank > 12) modelsetup1(53,1);
		if(rank > 13) modelsetup1(58,1);
		if(rank > 14) modelsetup1(64,1);
		if(rank > 15) modelsetup2(1,0.9937f);
		if(rank > 16) modelsetup2(12,0.9937f);
		if(rank > 17) modelsetup1(18,1);
		if(rank > 18) modelsetup2(68,0.9937f);
	}
	/// <summary>
	/// Spawns only the building for exactly this rank, in the same order as model3d; outside 1 to
	/// 19 nothing is created.
	/// </summary>
	public static void Singlemodel3d(int rank){
		if(rank == 1) modelsetup1(4,0.5f);
		if(rank == 2) modelsetup1(36,1);
		if(rank == 3) modelsetup2(38,0.9937f);
		if(rank == 4) modelsetup2(5,0.9937f);
		if(rank == 5) modelsetup1(16,1);
		if(rank == 6) modelsetup1(39,1);
		if(rank == 7) modelsetup2(43,0.9937f);
		if(rank == 8) modelsetup1(37,1);
		if(rank == 9) modelsetup2(42,0.9937f);
		if(rank == 10)modelsetup2(46,0.9937f);
		if(rank == 11)modelsetup2(49,0.9937f);
		if(rank == 12)modelsetup1(50,1);
		if(rank == 13)modelsetup1(53,1);
		if(rank == 14)modelsetup1(58,1);
		if(rank == 15)modelsetup1(64,1);
		if(rank == 16)modelsetup2(1,0.9937f);
		if(rank == 17)modelsetup2(12,0.9937f);
		if(rank == 18)modelsetup1(18,1);
		if(rank == 19)modelsetup2(68,0.9937f);

	}

	/// <summary>
	/// Gives the id for a rank, e.g. rank 3 gives "38m", which buildingcost turns into 600; unknown
	/// ranks give an empty string, which every lookup below treats as not found.
	/// </summary>
	public static string RankToBuilding(int rank){
		if(rank == 1) return "4m";
		if(rank == 2) return "36m";
		if(rank == 3) return "38m";
		if(rank == 4) return "5m";
		if(rank == 5) return "16m";
		if(rank == 6) return "39m";
		if(rank == 7) return "43m";
		if(rank == 8) return "37m";
		if(rank == 9) return "42m";
		if(rank == 10)return "46m";
		if(rank == 11)return "49m";
		if(rank == 12)return "50m";
		if(rank == 13)return "53m";
		if(rank == 14)return "58m";
		if(rank == 15)return "64m";
		if(rank == 16)return "1m";
		if(rank == 17)return "12m";
		if(rank == 18)return "18m";
		if(rank == 19)return "68m";
		
		return string.Empty;
	}

	public static void modelsetup1(int id, float scale){
		GameObject go = Instantiate(Resources.Load(id.ToString())) as GameObject;
		// The prefab is loaded by its bare number, while the instance is renamed with the "m"
		// suffix that the lookups use as their key.
		go.name = id.ToString() + "m";
		go.transform.localScale = new Vector3(scale,scale,scale);
		go.transform.position = new Vector3(0,0,0);
		// Components are added by type name, so only the root gets the script and a collider built
		// from its mesh.
		go.AddComponent("bouseset");
		go.AddComponent("MeshCollider");
	}
	public static void modelsetup2(int id, float scale){
		GameObject go = Instantiate(Resources.Load(id.ToString())) as GameObject;
		go.name = id.ToString() + "m";
		go.transform.localScale = new Vector3(scale,scale,scale);
		go.transform.position = new Vector3(0,0,0);
		// The array holds the root's own components as well as those of every descendant, and
		// several components can share one GameObject name.
		Component[] components = go.GetComponentsInChildren <Component>();
		ArrayList names = new ArrayList();
		foreach(Component child in components){
			// Checking the name keeps a GameObject with many components from getting the extra
			// pair more than once; two different children with the same name get it only on the
			// first one met.
			if (!names.Contains(child.name)) {
				names.Add(child.name);
				child.gameObject.AddComponent("Message");
				child.gameObject.AddComponent("MeshCollider");
				
			}
		}
	}

	//建筑表
	public static string buildingname(string id){
		if(id == "4m")	return "小囱舍";
		if(id == "36m")	return "室内体育馆";
		if(id == "38m")	return "高级住宅";
		if(id == "5m")	return "小层公舍";
		if(id == "16m")	return "小型别墅";
		if(id == "39m")	return "小斜之家";
		if(id == "43m")	return "精致别墅";
		if(id == "37m")	return "蓝板屋";
		if(id == "42m")	return "英式小楼";
		if(id == "46m")	return "北岛渔场";
		if(id == "49m")	return "双子别墅";
		if(id == "50m")	return "普通公寓";
		if(id == "53m")	return "摩天大楼";
		if(id == "58m")	return "土著楼";
		if(id == "64m")	return "倒形馆";
		if(id == "1m")	return "大城堡";
		if(id == "12m")	return "豪华住宅";
		if(id == "18m")	return "政府大楼";
		if(id == "68m")	return "王族大厦";
		return string.Empty;
	}

	/// <summary>
	/// Costs rise with the table order, from 200 for rank 1's building to 25000 for rank 19's;
	/// unknown ids cost 0.
	/// </summary>
	public static int buildingcost(string id){
		if(id == "4m")	return	200;
		if(id == "36m")	return	350;
		if(id == "38m")	return	600;
		if(id == "5m")	return	1000;
		if(id == "16m")	return	1500;
		if(id == "39m")	return	2000;
		if(id == "43m")	return	2400;
		if(id == "37m")	return	3000;
		if(id == "42m")	return	3700;
		if(id == "46m")	return	4500;
		if(id == "49m")	return	5700;
		if(id == "50m")	return	6800;
		if(id == "53m")	return	8000;
		if(id == "58m")	return	9100;
		if(id == "64m")	return	10200;
		if(id == "1m")	return	12400;
		if(id == "12m")	return	15000;
		if(id == "18m")	return	18500;
		if(id == "68m")	return	25000;
		return 0;
	}
	/// <summary>
	/// Each rate times 3600 gives a whole number, e.g. 0.027777778 × 3600 = 100 and 0.125 × 3600 =
	/// 450; unknown ids give 0.
	/// </summary>
	public static float buildinginco(string id){
		if(id == "4m")	return	0.027777778f;
		if(id == "36m")	return	0.041666668f;
		if(id == "38m")	return	0.06944445f;
		if(id == "5m")	return	0.125f;
		if(id == "16m")	return	0.18055555f;
		if(id == "39m")	return	0.25f;
		if(id == "43m")	return	0.30555555f;
		if(id == "37m")	return	0.3888889f;
		if(id == "42m")	return	0.4722222f;
		if(id == "46m")	return	0.5833333f;
		if(id == "49m")	return	0.7222222f;
		if(id == "50m")	return	0.8611111f;
		if(id == "53m")	return	1.0277778f;
		if(id == "58m")	return	1.1944444f;
		if(id == "64m")	return	1.3611112f;
		if(id == "1m")	return	1.6111112f;
		if(id == "12m")	return	1.9166666f;
		if(id == "18m")	return	2.2222223f;
		if(id == "68m")	return	2.7777777f;
		return	0;
	}

}
