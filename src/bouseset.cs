using UnityEngine;

public class bouseset : MonoBehaviour
{
	private const int STAT_BUILDING=3;
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	void OnMouseDown ()
	{
		// Same selection as Message does, but direct: no message goes to parent objects.
		if(movecs.stat != 4)
		{
			movecs.BigClone = gameObject; //保存当前游戏物
			movecs.stat = STAT_BUILDING;
		}
	}
}
