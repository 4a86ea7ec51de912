/*
 * Controls the golf stroke and the ball's slowing down. draw() offers the hit button and sliders
 * for force and angle, and hit() pushes the ball away from the camera at that elevation while
 * recording the start position and stroke counts in Main. Update applies spin and speed friction
 * only while BallCollision reports terrain contact. Every tenth frame NowForce measures
 * acceleration and puts a nearly still ball to sleep.
 */
using UnityEngine;

public class HitObject : MonoBehaviour {
	
	private const float SPEED_FRICTION = 0.005f;
	
	public static float hitAngle = 0;
	
	public GUISkin skin;
	
	public GameObject empty;
	
	private GameObject camera;
	public static bool isHit;
	public static bool isStop = true;
	
	private float oldMag = 0;
	private Vector3 curVel, accel;
	// @var int
	private int frame = 0;
	// @var float
	private float time = 0.0f;
	
	private float force = 1000;
	
	private Vector3 oldVel = new Vector3(0,0,0);
	
	public float aw = 15;
	public float minSpeed = 0.5f;

	void Start () {
		camera = GameObject.Find("Main Camera");
		
	}
	// Update is called once per frame
	void Update () {
		if( Main.isTerrainCollision ) {
			AngularFriction();
			SpeedFriction();
		}
		
		NowForce();
		
			Vector3 away = ( this.transform.rigidbody.velocity );
			// Speed is the vector length; only an exact zero moves the empty object to 5 units
			// above the ball.
			float nowspeed = Mathf.Pow(Mathf.Pow(away.x,2)+Mathf.Pow(away.y,2)+Mathf.Pow(away.z,2),0.5f);
			if(nowspeed == 0){
				Vector3 newpos = this.transform.position;
					newpos.y = this.transform.position.y + 5;
					empty.transform.position = newpos;	

			}
	}

	public void draw(){
		if( GUI.Button(new Rect((Screen.width - 100)/2, Screen.height - 30 -100, 100, 100), string.Empty, "hit") ) {
			hit();
		}
		GUI.Label(new Rect(Screen.width - 58, Screen.height - 250 - 100, 100, 200)," 力度");
		// The top value is 4000 and the bottom 100, so dragging up adds force.
		force = GUI.VerticalSlider(new Rect(Screen.width - 50, Screen.height - 230 -100, 50, 200), force, 4000, 100,"slider","sliderthumber");
		GUI.Label(new Rect(Screen.width - 108, Screen.height - 250 - 100, 100, 200),"角度");
		// The angle is in radians from flat (0) to just under straight up; OnGUI shows it in
		// truncated degrees, e.g. 0.8 shows as 45.
		hitAngle = GUI.VerticalSlider(new Rect(Screen.width - 100, Screen.height - 230 -100, 100, 200), hitAngle, 1.5706964f, 0,"slider","sliderthumber");
	}

	void OnGUI () {
		GUI.skin = skin;
		GUI.Box(new Rect(0, Screen.height-30, Screen.width, 30), "第"+Main.station+"洞  杆数："+Main.stationPar+"  总杆数："+Main.totalPar+"  角度："+(int)(hitAngle/Mathf.PI*180)+"  力度："+force);
	}
	
	
	
	// Hit Event
	// @return vector3
	public Vector3 hit() {
		// Saved before the push so a water hit can put the ball back where this stroke began.
		Main.prePosition = this.transform.position;
		Main.stationPar++;
		Main.totalPar++;
		
		Vector3 vec = this.transform.position - camera.transform.position;
		// Replaces the height so the direction rises at hitAngle over the flat camera-to-ball
		// line: for a flat part (3, 0, 4) at 45 degrees, y becomes 5.
		vec.y = Mathf.Pow(Mathf.Pow(vec.x,2f)+Mathf.Pow(vec.z,2f),0.5f) * Mathf.Tan(hitAngle);
		// Scales to length 1 so force alone sets the size: (3, 5, 4) becomes about (0.42, 0.71,
		// 0.57), then is multiplied by 1000 at the default force.
		vec = vec / Mathf.Pow( Mathf.Pow(vec.x,2) + Mathf.Pow(vec.y,2) + Mathf.Pow(vec.z,2) ,0.5f);
		vec = vec * force;
		this.transform.rigidbody.AddForce(vec);
		
		return vec;
	}
	
	private void NowForce() {
		frame++;
		time += Time.deltaTime;	//@deltaTime - secound
		
		// 加速度を計算
		if (frame == 10) {
			curVel = this.rigidbody.velocity;
			// Change in velocity over the last ten frames, divided by their summed time.
			accel = (curVel - oldVel) / time;
			oldVel = curVel;
			frame = 0;
			time = 0.0f;
			
			if(accel.magnitude < 0.3) {
				// The ball is stopped only when both the change and the speed are small and Main
				// is not in the ready state.
				if(this.rigidbody.velocity.magnitude < 0.1 && Main.stat != Consts.STAT_READY)
					{
						rigidbody.Sleep();
				}
				
			}
			
		}
	}
	
	private void SpeedFriction() {
		Vector3 velocity = this.rigidbody.velocity;
	    
		// Acts only on slow motion with a nonzero vertical part, which also keeps the magnitude
		// used as a divisor from being zero.
		if(velocity.y != 0 &&
			velocity.magnitude <= minSpeed
		 )
			
			{
		    
			// Each step takes the unit direction times deltaTime off the velocity, about 1 unit/s²
			// of slowing; a part smaller than its step is set to 0 instead of changing sign.
			float mintt = velocity.x / velocity.magnitude * Time.deltaTime;
			float minty = velocity.y / velocity.magnitude * Time.deltaTime;
			float mintz = velocity.z / velocity.magnitude * Time.deltaTime;
		    
			if( Mathf.Abs( velocity.x ) <= Mathf.Abs( mintt ) ) { velocity.x = 0; }
			else { velocity.x -= mintt; }
		    
			if( Mathf.Abs( velocity.y ) <= Mathf.Abs( minty ) ) { velocity.y = 0; }
			else { velocity.y -= minty; }
		    
			if( Mathf.Abs( velocity.z ) <= Mathf.Abs( mintz ) ) { velocity.z = 0; }
			else { velocity.z -= mintz; }
			if(velocity.magnitude < 100000){
				this.rigidbody.velocity = velocity;
			}
	    }
	}
	
	private void AngularFriction() {
		Vector3 spin = this.rigidbody.angularVelocity;
	    
		// Same scheme scaled by aw; with zero spin these divide 0 by 0 and give NaN, and NaN fails
		// the size test below, so the write is skipped.
		float vt = spin.x / spin.magnitude * aw * Time.deltaTime;
		float vy = spin.y / spin.magnitude * aw * Time.deltaTime;
		float vz = spin.z / spin.magnitude * aw * Time.deltaTime;
	    
		if( Mathf.Abs( spin.x ) <= Mathf.Abs( vt ) ) { spin.x = 0; }
		else { spin.x -= vt; }
	    
		if( Mathf.Abs( spin.y ) <= Mathf.Abs( vy ) ) { spin.y = 0; }
		else { spin.y -= vy; }
	    
		if( Mathf.Abs( spin.z ) <= Mathf.Abs( vz ) ) { spin.z = 0; }
		else { spin.z -= vz; }
		if(spin.magnitude < 1000000){
        	this.rigidbody.angularVelocity = spin;
		}
	}
}
