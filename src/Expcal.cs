/*
 * Two lookup tables indexed by rank 1 to 19, both growing with rank: rankcal gives one number per
 * rank, e.g. 55 for rank 3, and moneyallcal another, e.g. 1200 for rank 3.
 */
using UnityEngine;

public class Expcal : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	// Update is called once per frame
	void Update () {
	
	}

	//等级表
	public static int rankcal(int rank){
		if(rank == 1) return 20;
		if(rank == 2) return 35;
		if(rank == 3) return 55;
		if(rank == 4) return 95;
		if(rank == 5) return 150;
		if(rank == 6) return 250;
		if(rank == 7) return 400;
		if(rank == 8) return 780;
		if(rank == 9) return 1400;
		if(rank == 10)return 2800;
		if(rank == 11)return 5200;
		if(rank == 12)return 9800;
		if(rank == 13)return 17000;
		if(rank == 14)return 28000;
		if(rank == 15)return 50000;
		if(rank == 16)return 82000;
		if(rank == 17)return 121000;
		if(rank == 18)return 184000;
		if(rank == 19)return 480000;
		// Any rank outside 1 to 19, including one past the last, returns 0.
		return 0;
	}
	public static int moneyallcal(int rank){
		if(rank == 1) return 500;
		if(rank == 2) return 850;
		if(rank == 3) return 1200;
		if(rank == 4) return 2000;
		if(rank == 5) return 3200;
		if(rank == 6) return 4800;
		if(rank == 7) return 6700;
		if(rank == 8) return 10500;
		if(rank == 9) return 16000;
		if(rank == 10)return 22500;
		if(rank == 11)return 31600;
		if(rank == 12)return 43000;
		if(rank == 13)return 56000;
		if(rank == 14)return 74800;
		if(rank == 15)return 99800;
		if(rank == 16)return 142000;
		if(rank == 17)return 196000;
		if(rank == 18)return 288000;
		if(rank == 19)return 812000;
		// Same range as rankcal: ranks outside 1 to 19 return 0.
		return 0;
	}
}
