using UnityEngine;

public class Consts : MonoBehaviour {
	public const int GOLF_STOP = 0;
	/**
	 *	成功状態
	 */
	public const int STAT_SUCCESS = 1;
	/**
	 *	準備状態
	 */
	public const int STAT_READY = 2;
	/**
	 *	飛行状態
	 */
	public const int STAT_FLY = 3;

	/// <summary>
	/// This is static, so all instances share it and it outlives scene loads; Start resets it to
	/// READY.
	/// </summary>
	public static int stat = Consts.STAT_READY;
	
	/* Use this for initialization */
	void Start () {
		stat = Consts.STAT_READY;
	}
	
	void OnGUI () {
		// 状況によって表示が変わる
		switch( stat ) {
			// Only the success state draws anything; READY and FLY show nothing.
			case STAT_SUCCESS:
				GUI.Box(new Rect(150, 50, 100, 100), "Success");
				break;
			case STAT_READY:
			
				break;
			
			
			case STAT_FLY:
			
				break;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
