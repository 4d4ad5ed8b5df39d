/*
 * Runs a menu scene by casting a ray from the mouse each frame and reacting to a left click on
 * known objects. The two level objects reset working.bonustime, store a target in
 * working.kudaposle, then load "training" or the level scene depending on the PlayerPrefs key
 * "ujeobuchen". The other objects swap panels, reload "menu" or quit.
 */
using UnityEngine;

public class mainmenu : MonoBehaviour {
	private RaycastHit hit11;
	private Ray ray11;
	public GameObject numberss;
	public GameObject picturess;
	
	
	public GameObject cameram;
public GameObject text1;
public GameObject allmenus;
public GameObject novayabut;
public GameObject avtoribut;
public GameObject vihodbut;
public GameObject objects;
public GameObject avtors;
public GameObject nazadavtors;
	public GameObject obuchbut;
	
	
	// Use this for initialization
	void Start () {
		
		Screen.SetResolution(800,480,true);
		
		avtors.SetActive(false);
		allmenus.SetActive(true);
Time.timeScale=1;
	}
	
	void Update () {
		ray11 = Camera.main.ScreenPointToRay(Input.mousePosition);
		// Clicks on anything farther than 20 units from the camera are ignored.
		if(Physics.Raycast(ray11,out hit11, 20.0f))
		{
			if(Input.GetMouseButtonDown(0))
			{
				
				if(hit11.collider.gameObject==numberss)
				{
					working.bonustime=0;
					working.kudaposle="1";
					// training.Start sets this key to 1, so "training" opens here only until that
					// scene has been loaded once.
					if(PlayerPrefs.GetInt("ujeobuchen", 0)==0){
						Application.LoadLevel("training");
					}else{
						Application.LoadLevel("1");
					}
				}
				
				if(hit11.collider.gameObject==picturess)
				{
					working.bonustime=0;
					working.kudaposle="2";
					if(PlayerPrefs.GetInt("ujeobuchen", 0)==0){
						Application.LoadLevel("training");
					}else{
						Application.LoadLevel("2");
					}
				}
				
			
				
				// The training button is shown only when the key is already 1.
				if(hit11.collider.gameObject==novayabut){allmenus.SetActive(false);objects.SetActive(true);if(PlayerPrefs.GetInt("ujeobuchen", 0)==1){
					
				obuchbut.SetActive(true);
					}}
				if(hit11.collider.gameObject==avtoribut){allmenus.SetActive(false);avtors.SetActive(true);}
				
				// Setting "menu" makes training's continue button send the player back to this
				// scene.
				if(hit11.collider.gameObject==obuchbut){working.kudaposle="menu";
						Application.LoadLevel("training");}
				
				if(hit11.collider.gameObject==nazadavtors){Application.LoadLevel("menu");}
				
				if(hit11.collider.gameObject==vihodbut){Application.Quit();}
			}
		}
	}
}
