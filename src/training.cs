/*
 * Plays a scripted tutorial while Update counts a 60 second timer down and handles the continue
 * click. Start stores "ujeobuchen" as 1, hides nine cubes by zeroing their scale and starts
 * startshow. That coroutine steps through grow-in animations, hints, blinking choices, cube flips
 * and floating score texts. Several shimmer coroutines run alongside it to pulse the hints. At the
 * end it sets hare to stop the timer and shows prodobut. Update then sends the click on prodobut
 * to scene "1", "2" or "menu", according to working.kudaposle as set by the menu.
 */
using UnityEngine;
using System.Collections;

public class training : MonoBehaviour {
	public GameObject cube1;
public GameObject cube2;
public GameObject cube3;
public GameObject cube4;
public GameObject cube5;
public GameObject cube6;
public GameObject cube7;
public GameObject cube8;
public GameObject cube9;
public GameObject texts;
public GameObject prodobut;


	public GameObject podskazka1;
	public GameObject strelka1;
	public GameObject podskazka2;
	public GameObject strelka2;
	public GameObject podskazka3;
	public GameObject choise1;
	public GameObject choise2;
	public GameObject choise3;
	public GameObject choise4;
	public GameObject podskazka4;
	public GameObject strelka3;
	public GameObject podskazka5;
	public GameObject podskazka6;
public AudioSource audios;
public AudioClip click;
public AudioClip positiv;
public AudioClip negativ;
	
	
	public TextMesh textss;
	public TextMesh timer;
	/// <summary>
	/// While false, Update subtracts frame time from timerr; startshow sets it true just before
	/// announcing the bonus, so the shown number freezes.
	/// </summary>
	public bool hare=false;
	/// <summary>
	/// The int cast in Update truncates, so 59.7 seconds displays as "59".
	/// </summary>
	float timerr=60;
	
	
	public MeshRenderer choisem1;
	public MeshRenderer choisem2;
	public MeshRenderer choisem3;
	public MeshRenderer choisem4;
	private RaycastHit hit111;
	private Ray ray111;

	void Start () {
		
		Screen.SetResolution(800,480,true);
		
		PlayerPrefs.SetInt("ujeobuchen", 1);
		
		// Zero x and y hide each cube until startshow grows it in; z stays 0.1.
		cube1.transform.localScale=new Vector3(0,0,0.1f);
		cube2.transform.localScale=new Vector3(0,0,0.1f);
		cube3.transform.localScale=new Vector3(0,0,0.1f);
		cube4.transform.localScale=new Vector3(0,0,0.1f);
		cube5.transform.localScale=new Vector3(0,0,0.1f);
		cube6.transform.localScale=new Vector3(0,0,0.1f);
		cube7.transform.localScale=new Vector3(0,0,0.1f);
		cube8.transform.localScale=new Vector3(0,0,0.1f);
		cube9.transform.localScale=new Vector3(0,0,0.1f);
		StartCoroutine(startshow());
	}
	
	// Update is called once per frame
	void Update () {
		if(hare==false){
			timerr=timerr-Time.deltaTime;
		}
		timer.text=((int)timerr).ToString();
		
		ray111 = Camera.main.ScreenPointToRay(Input.mousePosition);
		if(Physics.Raycast(ray111,out hit111, 20.0f))
		{
			if(Input.GetMouseButtonDown(0))
			{
				
				// If kudaposle matches none of the three strings, for example its default "0", the
				// click does nothing.
				if(hit111.collider.gameObject==prodobut)
				{if(working.kudaposle=="1"){
					Application.LoadLevel("1");
					}
				if(working.kudaposle=="2"){
					Application.LoadLevel("2");
					}
					
					if(working.kudaposle=="menu"){
					Application.LoadLevel("menu");
					}
				}
			}
		}
	}
	
	
	IEnumerator startshow()
	{
		
		// Every wait below is Time.deltaTime times a multiple of this, so delays depend on the
		// last frame's length; at 60 fps, 20000*0.01/60 is about 3.3 seconds.
		float deltapan=0.01f;
		
		
		// ii runs 10, 9.8 and so on while above 1, which is 45 steps ending near 1.2. Float drift
		// keeps it from landing on 1 exactly, so the scale is set to exactly 1 after the loop.
		for(float ii=10; ii>1; ii=ii-0.2f)
		{
			cube1.transform.localScale=new Vector3(ii,ii,0.1f);
		cube2.transform.localScale=new Vector3(ii,ii,0.1f);
		cube3.transform.localScale=new Vector3(ii,ii,0.1f);
			
			// This wait is far shorter than a frame, so the shrink advances about one step per
			// frame.
			yield return new WaitForSeconds(Time.deltaTime*deltapan);
		}
		audios.clip=click;
audios.Play();
		cube1.transform.localScale=new Vector3(1,1,0.1f);
		cube2.transform.localScale=new Vector3(1,1,0.1f);
		cube3.transform.localScale=new Vector3(1,1,0.1f);
		
		
		for(float ii=10; ii>1; ii=ii-0.2f)
		{
			cube4.transform.localScale=new Vector3(ii,ii,0.1f);
		cube5.transform.localScale=new Vector3(ii,ii,0.1f);
		cube6.transform.localScale=new Vector3(ii,ii,0.1f);
			
			yield return new WaitForSeconds(Time.deltaTime*deltapan);
		}
		audios.clip=click;
audios.Play();
		cube4.transform.localScale=new Vector3(1,1,0.1f);
		cube5.transform.localScale=new Vector3(1,1,0.1f);
		cube6.transform.localScale=new Vector3(1,1,0.1f);
		
		
		for(float ii=10; ii>1; ii=ii-0.2f)
		{
			cube7.transform.localScale=new Vector3(ii,ii,0.1f);
		cube8.transform.localScale=new Vector3(ii,ii,0.1f);
		cube9.transform.localScale=new Vector3(ii,ii,0.1f);
			
			yield return new WaitForSeconds(Time.deltaTime*deltapan);
		}
		audios.clip=click;
audios.Play();
		cube7.transform.localScale=new Vector3(1,1,0.1f);
		cube8.transform.localScale=new Vector3(1,1,0.1f);
		cube9.transform.localScale=new Vector3(1,1,0.1f);
		
		
		podskazka1.SetActive(true);
		strelka1.SetActive(true);
		
		// shimmer runs alongside this coroutine, which does not wait for it.
		StartCoroutine(shimmer(podskazka1));
		
		yield return new WaitForSeconds(Time.deltaTime*20000*deltapan);
		
		strelka1.SetActive(false);
		podskazka2.SetActive(true);
		strelka2.SetActive(true);
		
		StartCoroutine(shimmer(podskazka2));
		
		yield return new WaitForSeconds(Time.deltaTime*20000*deltapan);
		strelka2.SetActive(false);
		yield return new WaitForSeconds(Time.deltaTime*12000*deltapan);
		podskazka1.SetActive(false);
		
		choise1.SetActive(true);
		choise2.SetActive(true);
		
		
	
		
			// Six on/off blinks of both choice renderers, each half lasting ten frame durations.
			for(int ii=0;ii<6;ii++){
				choisem1.enabled=true;
				choisem2.enabled=true;
				yield return new WaitForSeconds(Time.deltaTime*1000*deltapan);
				choisem1.enabled=false;
				choisem2.enabled=false;
				yield return new WaitForSeconds(Time.deltaTime*1000*deltapan);}
		
		// 30 turns of 6 degrees make a 180 degree flip about y; the loops after the "negativ"
		// sound add another 180 to turn the cubes back.
		for(int ii=0;ii<6*5;ii++){
			cube1.transform.Rotate(new Vector3(0, 1, 0), 6);
			yield return new WaitForSeconds(Time.deltaTime*deltapan*1);}
		
audios.clip=click;
audios.Play();
		
		for(int ii=0;ii<6*5;ii++){
			cube5.transform.Rotate(new Vector3(0, 1, 0), 6);
			yield return new WaitForSeconds(Time.deltaTime*deltapan*1);}
			
			audios.clip=click;
audios.Play();

		podskazka3.SetActive(true);
		
		StartCoroutine(shimmer(podskazka3));
		
		yield return new WaitForSeconds(Time.deltaTime*20000*deltapan);
		
		audios.clip=negativ;
audios.Play();
		
		for(int ii=0;ii<6*5;ii++){
			cube1.transform.Rotate(new Vector3(0, 1, 0), 6);
			yield return new WaitForSeconds(Time.deltaTime*deltapan*1);}
		
		
		for(int ii=0;ii<6*5;ii++){
			cube5.transform.Rotate(new Vector3(0, 1, 0), 6);
			yield return new WaitForSeconds(Time.deltaTime*deltapan*1);}
		
		
		choise1.SetActive(false);
		choise2.SetActive(false);
		
		textss.text="-2 sec";
		textss.color=Color.red;
		// The spawned copy drifts 50 times by 0.022, about 1.1 units up and right, and is then
		// destroyed.
		GameObject texxt= Instantiate(texts,new Vector3(0,0,-2.1f),Quaternion.identity) as GameObject;
		
		for(int ii=0;ii<50;ii++){
		texxt.transform.Translate(new Vector3(0.022f,0.022f,0));
		// The wait grows with ii and is zero at ii 0, so the drift slows as it goes.
		yield return new WaitForSeconds(Time.deltaTime*ii*0.05f*1);}
		
		Destroy(texxt);
		
podskazka2.SetActive(false);
podskazka3.SetActive(false);

choise3.SetActive(true);
		choise4.SetActive(true);
	
		
			for(int ii=0;ii<6;ii++){
				choisem3.enabled=true;
				choisem4.enabled=true;
				yield return new WaitForSeconds(Time.deltaTime*1000*deltapan);
				choisem3.enabled=false;
				choisem4.enabled=false;
				yield return new WaitForSeconds(Time.deltaTime*1000*deltapan);}
		
		for(int ii=0;ii<6*5;ii++){
			cube1.transform.Rotate(new Vector3(0, 1, 0), 6);
			yield return new WaitForSeconds(Time.deltaTime*deltapan*1);}
		audios.clip=click;
audios.Play();
		
		for(int ii=0;ii<6*5;ii++){
			cube4.transform.Rotate(new Vector3(0, 1, 0), 6);
			yield return new WaitForSeconds(Time.deltaTime*deltapan*1);}
		
		audios.clip=click;
audios.Play();
		
	choise3.SetActive(false);
		choise4.SetActive(false);
		podskazka4.SetActive(true);
		
		StartCoroutine(shimmer(podskazka4));
		
		yield return new WaitForSeconds(Time.deltaTime*20000*deltapan);
		
		audios.clip=positiv;
audios.Play();
	
		textss.text="+2 sec";
		textss.color=Color.green;
		GameObject texxt1= Instantiate(texts,new Vector3(0,0,-2.1f),Quaternion.identity) as GameObject;
		
		for(int ii=0;ii<50;ii++){
		texxt1.transform.Translate(new Vector3(0.022f,0.022f,0));
		yield return new WaitForSeconds(Time.deltaTime*ii*0.05f*1);}
		
		Destroy(texxt1);
		
		podskazka4.SetActive(false);
		
		yield return new WaitForSeconds(Time.deltaTime*12000*deltapan);
		
		podskazka5.SetActive(true);
		
		StartCoroutine(shimmer(podskazka5));
		
		yield return new WaitForSeconds(Time.deltaTime*20000*deltapan);
		
		
		for(int ii=0;ii<6;ii++){
				strelka3.SetActive(true);
				
				yield return new WaitForSeconds(Time.deltaTime*1000*deltapan);
				strelka3.SetActive(false);
				yield return new WaitForSeconds(Time.deltaTime*1000*deltapan);}
				
			strelka3.SetActive(true);
		podskazka5.SetActive(false);
		podskazka6.SetActive(true);
		strelka3.SetActive(false);
		
		yield return new WaitForSeconds(Time.deltaTime*20000*deltapan);
		hare=true;
		
			// Because hare was set just before, this value matches the frozen timer display.
			textss.text="bonus +"+((int)timerr).ToString()+"sec";
		textss.color=Color.green;
		GameObject texxt2= Instantiate(texts,new Vector3(0,0,-2.1f),Quaternion.identity) as GameObject;
		
		for(int ii=0;ii<50;ii++){
		// This copy drifts up and left, and its waits are twice as long as the earlier texts'.
		texxt2.transform.Translate(new Vector3(-0.022f,0.022f,0));
		yield return new WaitForSeconds(Time.deltaTime*ii*0.05f*2);}
		
		Destroy(texxt2);
		
		yield return new WaitForSeconds(Time.deltaTime*12000*deltapan);
		
		// Raycasts do not hit inactive objects, so Update's continue branch can fire only from
		// here on.
		prodobut.SetActive(true);
		
		yield return new WaitForSeconds(Time.deltaTime*1);
	}
	
	
	
	/// <summary>
	/// Pulses an object's scale 14 times between about 0.099 and 0.101 in 0.001 steps, with each
	/// step waiting three frame durations. Float rounding decides whether the loop bounds are
	/// reached exactly.
	/// </summary>
	IEnumerator shimmer(GameObject texte)
	{
		for(int ia=0;ia<14;ia++){
			for(float ii=0.099f; ii<0.101f; ii=ii+0.001f)
		{
		texte.transform.localScale=new Vector3(ii,ii,1);
			yield return new WaitForSeconds(Time.deltaTime*3);
		}
		for(float ii=0.101f; ii>0.099f; ii=ii-0.001f)
		{
		texte.transform.localScale=new Vector3(ii,ii,1);
			yield return new WaitForSeconds(Time.deltaTime*3);
		}}
	// Ends at exactly 0.1 whatever value the rounded loops stopped on.
	texte.transform.localScale=new Vector3(0.1f,0.1f,1);
	}
}
