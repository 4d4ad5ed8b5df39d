/*
 * When working.level is 0, Start puts one of twelve textures, picked at random, on the backfacemat
 * material; at other levels the material is left unchanged.
 */
using UnityEngine;

public class backface : MonoBehaviour {

	public Material backfacemat;
	/// <summary>
	/// The switch below reads slots 0 to 11.
	/// </summary>
	public Texture[] backfacee = new Texture[12];

	// Use this for initialization
	void Start () {

		if (working.level==0) {
			// Integer Random.Range leaves out its upper bound, so this gives 1 to 12, and case n
			// uses index n-1; for example, 5 picks backfacee[4].
			switch (Random.Range (1,13)) {
			case 1:
				backfacemat.mainTexture = backfacee [0];
				break;
			case 2:
				backfacemat.mainTexture = backfacee [1];
				break;
			case 3:
				backfacemat.mainTexture = backfacee [2];
				break;
			case 4:
				backfacemat.mainTexture = backfacee [3];
				break;
			case 5:
				backfacemat.mainTexture = backfacee [4];
				break;
			case 6:
				backfacemat.mainTexture = backfacee [5];
				break;
			case 7:
				backfacemat.mainTexture = backfacee [6];
				break;
			case 8:
				backfacemat.mainTexture = backfacee [7];
				break;
			case 9:
				backfacemat.mainTexture = backfacee [8];
				break;
			case 10:
				backfacemat.mainTexture = backfacee [9];
				break;
			case 11:
				backfacemat.mainTexture = backfacee [10];
				break;
			case 12:
				backfacemat.mainTexture = backfacee [11];
				break;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
