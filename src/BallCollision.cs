/*
 * Watches the ball's collisions: touching the object named DWater puts the ball back at
 * Main.prePosition and stops it, and Terrain contact keeps Main.isTerrainCollision true until it
 * ends.
 */
using UnityEngine;

public class BallCollision : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	void OnCollisionEnter (Collision collision) {
		if(collision.gameObject.name == "DWater"){
			//OBホール時に元の位置に戻す
			this.transform.position = Main.prePosition;

			// Sleep keeps the body from moving on from the reset point.
			rigidbody.Sleep();
		}
		if (collision.gameObject.name == "Terrain") {
			Main.isTerrainCollision = true;
		}
	}
	void OnCollisionStay (Collision collision) {
		if (collision.gameObject.name == "Terrain") {
			Main.isTerrainCollision = true;
		}
	}
	
	void OnCollisionExit (Collision collision) {
		if (collision.gameObject.name == "Terrain") {
			Main.isTerrainCollision = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
