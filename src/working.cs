/*
 * Static values shared across scenes; mainmenu and training use kudaposle and bonustime.
 */
using UnityEngine;

public class working : MonoBehaviour {
	public static int level=0;
	public static float timefortimerr=180;
	public static float bonustime=0;
	public static int diffi=0;
	public static string kudaposle="0";
	
	void Start () {
	}
	

}
