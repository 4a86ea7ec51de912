using UnityEngine;

public class Message : MonoBehaviour {
	
	private const int STAT_BUILDING=3;
	// Use this for initialization
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	//exe orde to by order from the script
	void OnMouseDown()
	{
		// While movecs.stat is 4 clicks are ignored; otherwise the message goes to this object and
		// its parents, selecting it.
		if(movecs.stat!=4)
			gameObject.SendMessageUpwards ("ReceiveSendMessage", "a--SendMessageUpwards()");
	}
	
	//responssor
	void ReceiveSendMessage(string message)//参数类型string
	{
		// Any component on a parent with this method also receives the message and overwrites
		// BigClone with its own object.
		movecs.BigClone = gameObject; //保存当前游戏物体
		movecs.stat = STAT_BUILDING;
	}
	
}
