/*
 * Runs one round of a timed picture-pair memory game and moves the player between rounds,
 * difficulty tiers and the menu scene. Start reads the saved difficulty and sound settings, may
 * reorder the picture set and picks a tip. Update then handles the tip or result overlays, plays a
 * countdown intro via tickk, and builds the grid once with makepanel and conditions. After that it
 * handles clicks, the countdown timer and the win or lose checks every frame. Round, difficulty,
 * remaining time and carried-over bonus live in static fields of working, so they survive each
 * reload of scene "1". Panel flips, floating labels, blinks and delays run as coroutines.
 */
using UnityEngine;
using System.Collections;
using System;

public class level1 : MonoBehaviour {
	
	
	public AudioSource musik;
	public AudioClip click;
	public AudioClip good;
	public AudioClip negat;
	public AudioClip tikm;
	
	
	
	public Material 		panelwithpictmat;
	public Material 		playbutmat;
	public Material 		soundbutmat;
	public Material 		greenokmat;
	public Material 		pauseandplaymat;
	
	public Texture 		soundonn, soundoff;
	public Texture 		playonn, playoff;
	public Texture 		greenoktex;
	public Texture 		playforscr;
	public Texture 		pauseforscr;
	
	
	/// <summary>
	/// Starts true and is cleared by eshe once the post-win wait has passed; Update advances the
	/// round only after that.
	/// </summary>
	bool esherano=true;
	bool playison=true;
	bool startcount;
	
	/// <summary>
	/// Multiplies the wait between flip steps in turnon and turnoff; combined with delayt the wait
	/// is far below a frame, so in practice each 6-degree step lands on the next frame.
	/// </summary>
	float panelturnspeed=0.011f;
	/// <summary>
	/// True while a mismatched pair is face up, waiting for timefortwopanel to run out before it
	/// flips back.
	/// </summary>
	bool neoni;
	/// <summary>
	/// Blocks cell clicks while two cells are open, while paused, and until a mismatch has flipped
	/// back.
	/// </summary>
	bool stopclick;	

	
	public GameObject panel;
	public GameObject panelwithpicture;
	public GameObject camerav;
	public GameObject texts;
	public GameObject menubut;
	public GameObject cyl;
	public GameObject playbut;
	public GameObject soundbut;
	public GameObject pauseandplayscreen;
	
	
	public GameObject 		here;
	
	public GameObject		allmenus;
	public GameObject		menu_prodoljit;
	public GameObject		menu_vmenu;
	
	public GameObject		menu_exit;
	
	
	
	
	/// <summary>
	/// Guards eshe so the post-win wait starts once per round.
	/// </summary>
	bool			nachal;
	
	public 		TextMesh		textss;
	public 		TextMesh 		timefortimer;
	public 		TextMesh		minutefortimer;
	public 		TextMesh 		textfordiffi;
	/// <summary>
	/// fromnulltotime counts scaled seconds since a mismatch; once it passes timefortwopanel the
	/// pair flips back.
	/// </summary>
	float	timefortwopanel;
	float	fromnulltotime;

	/// <summary>
	/// Multiplied by Time.deltaTime in eshe, so the post-win wait is about this many frames rather
	/// than seconds.
	/// </summary>
	float 	timefornextround;
	
	
	public 		TextMesh		textdlyapodskazki;
	
	public 		GameObject		allpodskazka;
	public		GameObject		allulose;
	public 		GameObject		alluouwin;
	public		GameObject		najatpodzkaska;
	public		GameObject		najatuwin;
	public		GameObject		najatulose;
	
	
	public		bool		ispodskazka;
	public		bool		isulose;
	public		bool		isuwin;
	
	

	/// <summary>
	/// Per-round speed factor set in Update; it is smaller on later rounds and shortens the waits
	/// in the flip, label, green-tick and play-screen coroutines.
	/// </summary>
	float		delayt;
	bool		istick;
	
	
	/// <summary>
	/// Ensures tickk starts once; istick becomes true when the intro ends and lets the round load.
	/// </summary>
	bool 		startintro;
	
	/// <summary>
	/// Ensures the grid and time limit are set up once per scene load.
	/// </summary>
	bool		islvlloaded;
	
	bool		bonusshow;
	
	
	bool		menuiscalled;
	/// <summary>
	/// Set while playbut has paused the game, so the menu can't open over the pause screen.
	/// </summary>
	bool 		dontcallmenu;
	
	
	/// <summary>
	/// Step count and per-step offset of the floating score labels, chosen per round in Update.
	/// </summary>
	public int tointn;
	public float deltatoint;
	/// <summary>
	/// Cells not yet matched; it starts at the cell count, drops by 2 per match, and reaching 0
	/// ends the round.
	/// </summary>
	int lefttowin;
	
	
	/// <summary>
	/// One grid cell. mainpanel is the clickable front and offpanel its picture child facing the
	/// other way. pictname is the pair id shared by two cells, and clicks guards against picking
	/// the same cell twice in one attempt. As a struct it is copied on assignment, so changes made
	/// through panelsactive don't reach dopanel; only the GameObject references are shared.
	/// </summary>
	public struct panelclass{
		

		public string nameforpanel;
		public float xposition;
		public float yposition;
		
		public int pictname;
		public int clicks;
		
		public 		GameObject 		mainpanel;
		public 		GameObject 		offpanel;
		
		public		bool				isopened;
		public		bool				isfinished;
		
	};
	/// <summary>
	/// First and second pick of the current attempt; a null mainpanel marks an empty slot.
	/// </summary>
	public panelclass[] panelsactive= new panelclass[2];
	/// <summary>
	/// Cells are indexed from 1 to skokoicheek, matching the numeric names given in makepanel;
	/// index 0 stays unused.
	/// </summary>
	panelclass[] dopanel= new panelclass[50];
	/// <summary>
	/// Textures indexed by pair id; ids start at 1, and the largest grid (7 by 6) needs ids 1 to
	/// 21.
	/// </summary>
	public Texture[]		picture= new Texture[26];
	/// <summary>
	/// Source for recomp's reordering; Start clears it on every path.
	/// </summary>
	public Texture[]		temppicture= new Texture[26];
	

	public int[]			pictname= new int[26];
	
	public int 	skokoicheek;
	
	RaycastHit hit1;
	Ray ray1;
	
	
	RaycastHit hit10;
	Ray ray10;
	
	
	// Use this for initialization
	void Start () {
	
		// Overlays start hidden; Update enters overlay mode only when ispodskazka, isulose or
		// isuwin is true.
		allmenus.SetActive(false);
		
		
		allpodskazka.SetActive(false);
		allulose.SetActive(false);
		alluouwin.SetActive(false);
	
		// Difficulty 1 to 3, kept in PlayerPrefs with a default of 1; it selects the label text,
		// the picture reordering and the time limits in conditions.
		working.diffi=PlayerPrefs.GetInt("diffilvl1", 1);	
		Screen.SetResolution(800,480,true);
		
		
		switch(working.diffi){
			case 1: textfordiffi.text="difficulty: easy";
			break;
			case 2: textfordiffi.text="difficulty: medium";
			break;
			case 3: textfordiffi.text="difficulty: hard";
			break;
		}
		
		// Sound state is stored as 1 or 0 and mapped to full or zero volume; the soundbut handler
		// in Update flips the same key.
		if(PlayerPrefs.GetInt("soundison", 1) == 1){
			musik.volume=1;
			soundbutmat.mainTexture = soundonn;
		}else{
			musik.volume=0;
			soundbutmat.mainTexture = soundoff;
		}
		
		
		// Medium and hard reorder the pictures, so smaller grids, which only use the low pair ids,
		// draw a different subset; easy keeps the inspector order.
		if(working.diffi>=2){
			recomp();
		
		}else{
			
			for(int i=0; i<temppicture.Length; i++){
				
				temppicture[i]=null;
				
			}
			
			
		}
		
		pauseandplayscreen.gameObject.SetActive(false);

		
		timefortwopanel=0.8f;
		timefornextround=90;
		
		
		// The tip overlay is switched on only in round 0; on later rounds the switch below merely
		// changes hidden text.
		if(working.level==0){
			allpodskazka.SetActive(true);
			ispodskazka=true;
		}
		
		
		// The int form of Random.Range returns 0 to 9. Cases 0 to 4 each set a tip text and cases
		// 5 to 9 hide the tip, so the round-0 tip appears half the time.
		switch(UnityEngine.Random.Range(0, 10)){
			
		case 0:
			textdlyapodskazki.text="Try to open panels in a row,\none by one. It will help your\nbrain to structure the data\n effectively.";
			
			break;
		
		case 1:
			textdlyapodskazki.text="Learning numbers is easy, as your\nbrain can name it easily. Pictures\nare harder - you will have to name \nit individually";
			
			break;
		
		case 2:
			textdlyapodskazki.text="Make a break between big rounds:\nyour brain can't be easily rebooted,\nand learned images from the previous\nround can harm in the next one.";
			
			break;
		
		case 3:
			textdlyapodskazki.text="If there are to many panels, you\ncan't learn it all at once. Try to \nremember the first row and find\na pair to it.";
			
			break;
		
		case 4:
			textdlyapodskazki.text="Try to pass the easy round as fast\nas possible. It will help you to \nuse spare seconds in difficult \nrounds.";
			
			break;
		
		case 5:
			
			allpodskazka.SetActive(false);
			ispodskazka=false;
			
			break;
		
		case 6:
			
			allpodskazka.SetActive(false);
			ispodskazka=false;
			
			break;
		
		case 7:
			
			allpodskazka.SetActive(false);
			ispodskazka=false;
			
			break;
		
		case 8:
			
			allpodskazka.SetActive(false);
			ispodskazka=false;
			
			break;
		
		case 9:
			
			allpodskazka.SetActive(false);
			ispodskazka=false;
			
			break;
		
		}
		
		
		
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
		
		
		// Overlay mode: while a tip, loss or win panel is up, only overlay clicks are handled and
		// the timer doesn't run.
		if(ispodskazka || isulose || isuwin){
			
			ray10 = Camera.main.ScreenPointToRay(Input.mousePosition);  
	        if(Physics.Raycast(ray10,  out hit10, 10.0f)){
				
				if(Input.GetMouseButtonDown(0)){
				
					// Leaving after a loss or win resets the shared state, so the next game starts
					// at round 0 with no bonus.
					if(hit10.collider.gameObject==najatulose){
						
						StartCoroutine(musicplay( click, 0));
						working.timefortimerr=0;
						working.level=0;
						working.bonustime=0;
						Application.LoadLevel("menu");
						
					}
					
					if(hit10.collider.gameObject==najatuwin){
						
						StartCoroutine(musicplay(click, 0));
						working.timefortimerr=0;
						working.level=0;
						working.bonustime=0;
						Application.LoadLevel("menu");
						
					}
					
					
					if(hit10.collider.gameObject==najatpodzkaska){
						StartCoroutine(musicplay(click, 0));
						
						allpodskazka.SetActive(false);
						ispodskazka=false;
						
						
					}
					
					
					
					
					// Keeps the result panel shown after any click that didn't leave the scene.
					if(isulose){
						
						allulose.SetActive(true);
						
					}
					
					if(isuwin){
						
						alluouwin.SetActive(true);
						
					}
					
					
					
				
				}
			
			
			}
			
			
			
			
		}else{
		
			
			// Until tickk finishes, the frame does nothing else, so the grid isn't built during
			// the intro.
			if(!istick){
			
			
				if(!startintro){
					startintro=true;
					StartCoroutine(tickk());
				}
				
				
			}else{
				
				
				if(!islvlloaded){
				
				
					
					// Rounds 0–3, 4–5 and 6–7 get faster labels. A label travels tointn ×
					// deltatoint on each axis, e.g. 50 × 0.022 = 1.1 units.
					if(working.level<4){
						tointn=50;
						deltatoint=0.022f;
					}else
					if(working.level<6){
						tointn=50;
						deltatoint=0.038f;
					}else
					if(working.level>=6){
						tointn=45;
						deltatoint=0.050f;
					}
					
					
					// Grid sizes grow from 3 by 2 (6 cells) to 7 by 6 (42 cells). Each product is
					// even, so every cell can get a partner. Rounds outside 0 to 7 build nothing.
					switch(working.level){
					
						case 0:
							makepanel(3, 2);
							conditions(working.diffi,working.level);
							
							delayt=0.7f;
							
							break;
							
						case 1:
							makepanel(4, 3);
							conditions(working.diffi,working.level);
							delayt=0.7f;
							
							
							
							break;
						
						case 2:
							makepanel(4, 4);
							conditions(working.diffi,working.level);
						
						
							delayt=0.6f;
							break;
						
						case 3:
							makepanel(5, 4);
							conditions(working.diffi,working.level);
							delayt=0.5f;
							
							break;
						
						case 4:
							makepanel(6, 4);
							conditions(working.diffi,working.level);
							delayt=0.5f;
							
							break;
						
						case 5:
							makepanel(6, 5);
							conditions(working.diffi,working.level);
							delayt=0.4f;
							
							break;
						
						case 6:
							makepanel(6, 6);
							conditions(working.diffi,working.level);
							delayt=0.4f;
							
							break;
						
						case 7:
							makepanel(7, 6);
							conditions(working.diffi,working.level);
							delayt=0.3f;
							
							break;
						
					}
					
					
					// Time left over from the previous round is kept in bonustime and added to the
					// new limit, except in round 0, where it is dropped.
					if(working.level==0){
						working.bonustime=0;
					}else{
						working.timefortimerr+=working.bonustime;
						working.bonustime=0;
					}
					
					islvlloaded=true;
				}
				
				
				
				
				
				
				
				// Loss once the timer drops below zero. Cells are named by number, so finding "1"
				// to "50" removes every cell of the largest grid (42), along with the "here"
				// holder of matched pictures.
				if(working.timefortimerr<0){
					for(int p=1; p<51; p++){
						
						Destroy( GameObject.Find(p+"") );
					}
					
					Destroy( GameObject.Find("here") );
					isulose=true;
					allulose.SetActive(true);
					
				}else
				if(lefttowin==0){
					
					
					// Round won. On the last round at hard, the win overlay appears and Update
					// stays in overlay mode from the next frame, so the round advance below never
					// runs.
					if(working.level==7 && working.diffi==3){
						
						isuwin=true;
						for(int p=1; p<51; p++){
							
							Destroy( GameObject.Find(p+"") );
						}
					
						Destroy( GameObject.Find("here") );
						alluouwin.SetActive(true);
						
					}
					
					
					
					
					
					
					// Remaining time moves into bonustime and the timer is zeroed. On later frames
					// the timer is 0, not below it, so the loss check doesn't fire and bonustime
					// grows by 0.
					working.bonustime+=working.timefortimerr;
					working.timefortimerr=0;
					
					string strr="+ "+(int)working.bonustime+" sec";
					
					// bonusnadpis sets bonusshow, so the bonus label appears once.
					if(!bonusshow){
						StartCoroutine(bonusnadpis(strr, Color.green));
					}
					
					// eshe waits and then clears esherano; until then this branch repeats every
					// frame without new effect.
					if(!nachal) StartCoroutine(eshe());
					if(!esherano){
						working.level++;
						// After round 7, easy and medium step up a difficulty, save it and restart
						// at round 0; otherwise the same scene reloads with the incremented round.
						if(working.level>7 && working.diffi<3){
							working.diffi++;
							
							
							
							
							PlayerPrefs.SetInt("diffilvl1", working.diffi);
							working.level=0;
							Application.LoadLevel("1");
						}else{
							Application.LoadLevel("1");
						}
					}
				}else{
					
					
					
					// Time.deltaTime is 0 while timeScale is 0, so the timer stops while paused or
					// in the menu.
					working.timefortimerr-=Time.deltaTime;
					
					int blinkchance;
					// About one frame in 70 starts a blink on a random cell. Matched cells were
					// renamed "off", so bli finds nothing for them and ends at once.
					blinkchance=UnityEngine.Random.Range(0, 70);
					if(blinkchance==50){
						StartCoroutine(bli((UnityEngine.Random.Range(1, skokoicheek+1)).ToString()) );
					}
					
					
					
					// Under ten seconds the seconds text turns red and large; each round reloads
					// the scene, which resets it.
					if(working.timefortimerr<10){
						timefortimer.color= Color.red;
						timefortimer.fontSize=100;
					}
					
					
					// Minutes are blank under a minute and zero-padded under ten minutes: 125.7
					// gives (int)125, 125/60 = 2, so "02:".
					if(working.timefortimerr<60){
					minutefortimer.text=" ";
					}else
					if( (int)working.timefortimerr<600 ){
					minutefortimer.text="0"+((int)working.timefortimerr/60).ToString()+":";
					}else{
						minutefortimer.text=((int)working.timefortimerr/60).ToString()+":";
					}
					
					// Seconds within the minute. The integer division leaves Mathf.Round a whole
					// number, so 125 gives 125 − 2×60 = 5, padded to "05". Under a minute, the
					// whole seconds are shown alone.
					if(working.timefortimerr<60){
					timefortimer.text=((int)working.timefortimerr).ToString();
					}else
					if( ((int)working.timefortimerr - 
						Mathf.Round( (int)working.timefortimerr/60 )*60  
						)<10 ){
						timefortimer.text="0"+((int)working.timefortimerr - 
						Mathf.Round( (int)working.timefortimerr/60 )*60 
						) ;
					}else{
						timefortimer.text=((int)working.timefortimerr - 
						Mathf.Round( (int)working.timefortimerr/60 )*60
						).ToString() ;
					}
						
					
					
					
		
					
					
					
						
					
				    // After a mismatch, waits timefortwopanel, then flips both cells back and
				    // frees both slots. turnoff turns another 180 degrees, so each cell completes
				    // a full turn and faces front again.
				    if(neoni){
					
						fromnulltotime+=Time.deltaTime;
					
						if( fromnulltotime>timefortwopanel){
							
							fromnulltotime=0;
						
							neoni=false;
							StartCoroutine(turnoff (panelsactive[0].mainpanel));
							StartCoroutine(turnoff (panelsactive[1].mainpanel));
							
							panelsactive[0].isopened=false;
							panelsactive[1].isopened=false;
							
							panelsactive[0].mainpanel=null;
							panelsactive[1].mainpanel=null;
							
							stopclick=false;
							
						}
				
					}
					
					
					
					
					
					
					// Raycasts reach 10 units, so every clickable object must sit within that
					// distance of the camera.
					ray1 = Camera.main.ScreenPointToRay(Input.mousePosition);  
					
					if(Physics.Raycast(ray1,  out hit1, 10.0f)){
					
					
					   
						if(Input.GetMouseButtonDown(0)){
							
							// Opening the menu freezes scaled time.
							if(hit1.collider.gameObject==menubut && !dontcallmenu){
								StartCoroutine(musicplay(click, 0));
								menuiscalled=true;
								allmenus.SetActive(true);
								Time.timeScale=0;
							}
							
							// Works while paused or in the menu too, since Update still runs at
							// timeScale 0.
							if(hit1.collider.gameObject==soundbut){
								
								
						
							
								
								if(PlayerPrefs.GetInt("soundison", 1) == 1){
									musik.volume=0;
									PlayerPrefs.SetInt("soundison", 0);
									soundbutmat.mainTexture=soundoff;
									
								}else{
									musik.volume=1;
									PlayerPrefs.SetInt("soundison", 1);
									soundbutmat.mainTexture=soundonn;
								}
				
					
								
							}
							
							
							if(hit1.collider.gameObject==menu_exit){
								Application.Quit();
							}
							
							
							
							if(hit1.collider.gameObject==menu_prodoljit){
								StartCoroutine(musicplay(click, 0));
								menuiscalled=false;
								allmenus.SetActive(false);
								Time.timeScale=1;
							}
							
							// timeScale is restored before loading, as it would otherwise stay 0
							// in the menu scene.
							if(hit1.collider.gameObject==menu_vmenu){
								
								StartCoroutine(musicplay(click, 0));
								Time.timeScale=1;
								working.timefortimerr=0;
								working.level=0;
								working.bonustime=0;
								Application.LoadLevel("menu");
							}
							
							
						
							// Toggles pause. On resume stopclick takes the value of neoni, so
							// clicks stay blocked if a mismatched pair is still waiting to flip
							// back.
							if(hit1.collider.gameObject==playbut){
								
								if(playison){
									
									StartCoroutine(musicplay(click, 0));
									
									
								
									stopclick=true;
								
									Time.timeScale=0;
									playbutmat.mainTexture=playoff;
									
									playison=false;
									
									StartCoroutine(setpause());
									
									dontcallmenu=true;
								}else{
									
									StartCoroutine(musicplay(click, 0));
									Time.timeScale=1;
									StartCoroutine(setplay());
									
									
									stopclick=neoni;
									
								    playbutmat.mainTexture=playonn;
									playison=true;
									dontcallmenu=false;
								}
								
					
					
							}
							
							
							
							// Matched cells are renamed "off" and skipped. Other hits, such as
							// buttons, match no cell name and run through the loop without effect.
							if(hit1.collider.gameObject.name!=null && hit1.collider.gameObject.name!="off" && !stopclick){
							
								for(int i=1; i<=skokoicheek; i++){
							
									if(dopanel[i].mainpanel.name==hit1.collider.gameObject.name){
										
										// A cell reacts only when face down and not yet picked in
										// this attempt. clicks becomes 1, so clicking the first
										// pick again is ignored until the pair is resolved.
										if(!dopanel[i].isopened && dopanel[i].clicks==0){
											
											
											
											
											
											StartCoroutine(turnon(dopanel[i].mainpanel));
											StartCoroutine(musicplay(click, 0));
											
											dopanel[i].clicks++;
											
											
											
											
											// The first pick fills slot 0; the second fills slot 1
											// and resolves the attempt immediately.
											if(panelsactive[0].mainpanel==null){
												
												
												panelsactive[0]=dopanel[i];
												
												
												
											}else
											if(panelsactive[1].mainpanel==null){
												panelsactive[1]=dopanel[i];
												
												stopclick=true;
												
												
												// Clears the pick guards so every cell can be chosen
												// in the next attempt.
												for(int u=1; u<=skokoicheek; u++){
													dopanel[u].clicks=0;
													}
												
												
												// A mismatch costs 2 seconds and leaves both faces
												// up; neoni hands the flip-back to the timed block
												// above.
												if(panelsactive[0].pictname!=panelsactive[1].pictname){
													
													
													
													
													
													StartCoroutine(musicplay(negat, 10));
													
													neoni=true;
													
													
													
													
													stopclick=true;
													
													StartCoroutine(nadpis ( ("-2 sec")  , Color.red));
													working.timefortimerr-=2;
													
													
													
													
												}else{
													
													
													
													
													
													StartCoroutine(musicplay(good, 7));
														
														
													// Match: both pictures turn green, and after 2
													// seconds change moves them out and hides the
													// fronts. The fronts lose their renderers and get
													// the name "off" right away, so they can't be
													// clicked or blinked again.
													StartCoroutine( greenOK	(panelsactive[0].offpanel) );
													
													StartCoroutine( greenOK	(panelsactive[1].offpanel) );
													
													
													
													StartCoroutine(change(panelsactive[0].offpanel, panelsactive[1].offpanel, 
													panelsactive[0].mainpanel, panelsactive[1].mainpanel ));
													
													panelsactive[0].mainpanel.gameObject.GetComponent<MeshRenderer>().enabled=false ;
													panelsactive[1].mainpanel.gameObject.GetComponent<MeshRenderer>().enabled=false ;
													
													panelsactive[0].mainpanel.name="off";
													panelsactive[1].mainpanel.name="off";
													
													panelsactive[0].isfinished=true;
													panelsactive[1].isfinished=true;
													
													panelsactive[0].mainpanel=null;
													panelsactive[1].mainpanel=null;
													
													
													
													stopclick=false;
													
													// Each match removes two cells from the count and
													// adds 2 seconds.
													lefttowin-=2;
													
													
													StartCoroutine(nadpis ( ("+2 sec") , Color.green));
													working.timefortimerr+=2;
													
													
												}
												
												
											}
											
											
											
											
											
										}
										
										// Cell names are unique, so the search stops at the first
										// hit.
										break;
										
									}
								
									
								
								
								
								}
								
							}
							
							
							
						
						
					   }
					
					
					
					
					}
				
					
				
					
					
				}
				
				
				
			}
			
			
			
		}
		
		
		
		
		
	}
	
	
	
	
	/// <summary>
	/// Builds an xx by yy grid centred on the origin. The column offset is −(xx+1)/2 and the row
	/// offset (yy+1)/2, so 3 by 2 puts cells at x = −1, 0, 1 and y = 0.5, −0.5. Grids of two to
	/// five rows move the camera along its local z axis to fill the view; six or seven rows leave
	/// it where the scene placed it. Cells are numbered from 1 in creation order, and that number
	/// is the key for clicks, Find and cleanup.
	/// </summary>
	void makepanel(float xx, float yy){
		
		skokoicheek=(int)(xx*yy);
		lefttowin=skokoicheek;
		
		
		
		
		
		
		int w=1;
		
		float xxx=0;
		float xxxx=0;
		
		
		if(xx==2){xxx+=-1.5f;}
		if(yy==2){xxxx+=1.5f;camerav.transform.Translate (0, 0, 2);}
		if(xx==3){xxx+=-2;}
		if(yy==3){xxxx+=2;camerav.transform.Translate (0, 0, 2);}
		if(xx==4){xxx+=-2.5f;}
		if(yy==4){xxxx+=2.5f;camerav.transform.Translate (0, 0, 1.5f);}
		if(xx==5){xxx+=-3;}
		if(yy==5){xxxx+=3;camerav.transform.Translate (0, 0, 0.8f);}
		if(xx==6){xxx+=-3.5f;}
		if(yy==6){xxxx+=3.5f;}
		if(xx==7){xxx+=-4;}
		if(yy==7){xxxx+=4;}
		
		for(float i=1; i<=xx; i++){
			for(float u=1; u<=yy; u++){
				
				
				
				dopanel[w].mainpanel = Instantiate (panel, new Vector3 (xxx+i, xxxx+-u, 0), Quaternion.identity) as GameObject;
				dopanel[w].xposition = dopanel[w].mainpanel.transform.position.x;
				dopanel[w].yposition = dopanel[w].mainpanel.transform.position.y;
				
				
				// The picture sits 0.056 behind the front, turned 180 degrees to face away, and is
				// parented so it turns with the front.
				dopanel[w].offpanel = Instantiate (panelwithpicture, new Vector3 (xxx+i, xxxx+-u, 0.056f), Quaternion.identity) as GameObject;
				dopanel[w].offpanel.transform.Rotate(new Vector3(0, 1, 0), 180);
				
				
				dopanel[w].offpanel.transform.parent=dopanel[w].mainpanel.transform;
				
				
				
				
				dopanel[w].mainpanel.name=w.ToString();
				// The pair id has to be set before the texture lookup; givemenumber counts the ids
				// already given to earlier cells.
				dopanel[w].pictname=givemenumber();
                dopanel[w].offpanel.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", picture[dopanel[w].pictname]);
			
				w++;
			}
		
		
		}
	}
	
	
	/// <summary>
	/// Turns the cell 180 degrees in 30 steps of 6, bringing the picture side to the camera.
	/// </summary>
	IEnumerator turnon(GameObject panel){
		int i=0;
		while(i<30){
			
			
			panel.transform.Rotate(new Vector3(0, 1, 0), 6);
			
			yield return new WaitForSeconds (Time.deltaTime*panelturnspeed*delayt);
	
		
			i+=1;
		
		}
	}
	
	
	
	/// <summary>
	/// Waits 2 seconds of scaled time. The picture is a child of the front, so it is moved under
	/// "here" first; otherwise deactivating the front would hide the picture too.
	/// </summary>
	IEnumerator change(GameObject panel1, GameObject panel2, GameObject pan1, GameObject pan2){
			
			yield return new WaitForSeconds (2);
		
			if(here!=null){
				panel1.gameObject.transform.parent=here.gameObject.transform;
				panel2.gameObject.transform.parent=here.gameObject.transform;
			}
			
			pan1.gameObject.SetActive(false);
			pan2.gameObject.SetActive(false);
			
		}
	
	
	/// <summary>
	/// Same 30 steps of 6 degrees as turnon, finishing the full turn back to the front.
	/// </summary>
	IEnumerator turnoff(GameObject panel){
		int i=0;
		while(i<30){
			panel.transform.Rotate(new Vector3(0, 1, 0), 6);
			yield return new WaitForSeconds (Time.deltaTime*panelturnspeed*delayt);
			i+=1;
		}
	}
	
	
	
	
	/// <summary>
	/// Sets the text and colour on textss, then spawns a copy of texts at a fixed spot. The copy
	/// drifts up and right tointn times by deltatoint and is then destroyed. Each wait grows with
	/// the step index, so the label slows as it goes.
	/// </summary>
	IEnumerator nadpis(string napisayt, Color colorr){
		
		
		
		textss.text=napisayt;
		textss.color= colorr;
		
		
		GameObject textic = Instantiate (texts, new Vector3 (1.5F, 0.5F, -0.1F), Quaternion.identity) as GameObject;
		
		int i=0;
		while(i<tointn){
			
			textic.transform.Translate(new Vector3(deltatoint, deltatoint, 0));
			
			yield return new WaitForSeconds(Time.deltaTime*i*0.05f*delayt);
			i+=1;
		}
		
		Destroy(textic);
		
	}
	
	/// <summary>
	/// Works like nadpis, but drifts up and left from a spot further left, with a larger font and a
	/// "bonus " prefix. Setting bonusshow first keeps Update from starting a second one.
	/// </summary>
	IEnumerator bonusnadpis(string napisayt, Color colorr){
		bonusshow=true;
		
		textss.text="bonus "+napisayt;
		textss.fontSize=76;
		textss.color= colorr;
		
		
		GameObject textic = Instantiate (texts, new Vector3(-0.5f, 0.5F, -0.1F), Quaternion.identity) as GameObject;
		
		int i=0;
		while(i<tointn){
			
			textic.transform.Translate(new Vector3(-deltatoint, deltatoint, 0));
			
			yield return new WaitForSeconds(Time.deltaTime*i*0.05f*delayt);
			i+=1;
		}
		
		Destroy(textic);
		
	}
	
	
	
	/// <summary>
	/// Scrolls the texture of the cell's second material sideways over 30 steps, then resets the
	/// offset to zero. Ends at once if no object carries that name.
	/// </summary>
	IEnumerator bli(string strii){
		
		
		GameObject fif=GameObject.Find(strii);
		if(fif==null) yield break;
		Material blikk= fif.GetComponent<MeshRenderer>().materials[1];
		
		float x=0;
		int g=0;
		
		
		while(g<30){
			
			x+=2*Time.deltaTime;
			blikk.SetTextureOffset("_MainTex", new Vector2(x, 0));
			
			yield return new WaitForSeconds (Time.deltaTime*0.5f);
			
			g++;
		}
		
		blikk.SetTextureOffset("_MainTex", new Vector2(0, 0));
		
		
	}
	
	/// <summary>
	/// After a short delay, puts the green tick texture on the picture's second material.
	/// </summary>
	IEnumerator greenOK(GameObject objforgreen){
		
		yield return new WaitForSeconds(Time.deltaTime*12*delayt);
		objforgreen.GetComponent<MeshRenderer>().materials[1].mainTexture=greenoktex;
		
	}
	
	
	/// <summary>
	/// Shows the pause screen with the pause texture; it stays up until setplay hides it.
	/// </summary>
	IEnumerator setpause(){
		
		pauseandplayscreen.gameObject.SetActive(true);
		pauseandplaymat.mainTexture=pauseforscr;
		
		yield return new WaitForSeconds(Time.deltaTime*0*delayt);
	}
	
	
	/// <summary>
	/// Swaps in the play texture and shrinks the screen from scale 1 in steps of 0.025 until it
	/// reaches 0.1, about 36 steps, then hides it. It starts after timeScale is back to 1, so its
	/// waits progress.
	/// </summary>
	IEnumerator setplay(){
		pauseandplaymat.mainTexture=playforscr;
		
		float ii=1;
		while(ii>0.1f){
			
			pauseandplayscreen.gameObject.transform.localScale=new Vector3(ii,ii,0);
			yield return new WaitForSeconds(Time.deltaTime*0.5f*delayt);
			ii-=0.025f;
			
		}
		
		pauseandplayscreen.gameObject.SetActive(false);
	}
	
	
	/// <summary>
	/// Marks itself started, waits about timefornextround frames, then lets Update advance the
	/// round.
	/// </summary>
	IEnumerator eshe(){
		nachal=true;
		yield return new WaitForSeconds(Time.deltaTime*timefornextround);
		esherano=false;
		
	}
	
	
	
	/// <summary>
	/// Countdown intro: hides the three buttons, plays the tick clip and sends three spinning
	/// cylinders away one at a time (right, centre, then left), 40 steps each. It then sets istick,
	/// which lets Update build the grid, and shows the buttons again.
	/// </summary>
	IEnumerator tickk(){
		
		
		
		playbut.gameObject.SetActive(false);
		soundbut.gameObject.SetActive(false);
		menubut.gameObject.SetActive(false);
		
		
		float delta=0.5f;
		StartCoroutine(musicplay(tikm, 0));
		
		GameObject cyl1 = Instantiate (cyl, 
			new Vector3 (-2.2f, 0, -2), Quaternion.identity) as GameObject;
		cyl1.transform.Rotate(new Vector3(1, 0, 0), 90);
		GameObject cyl2 = Instantiate (cyl, 
			new Vector3 (0, 0, -2), Quaternion.identity) as GameObject;
		cyl2.transform.Rotate(new Vector3(1, 0, 0), 90);
		GameObject cyl3 = Instantiate (cyl, 
			new Vector3 (2.2f, 0, -2), Quaternion.identity) as GameObject;
		cyl3.transform.Rotate(new Vector3(1, 0, 0), 90);
		
		
		for(int i=0; i<40;i++){
			cyl3.transform.Rotate(new Vector3(0, 0, 1), 30);
			// i/2 is integer division, so z moves one unit every two steps, from −2 at i = 0 to 17
			// at i = 39.
			cyl3.transform.position=new Vector3(2.2f, 0, -2+i/2);
			yield return new WaitForSeconds(Time.deltaTime*delta);
			
			
		}
		
		
		Destroy(cyl3);
		
		
		
		for(int i=0; i<40;i++){
			cyl2.transform.Rotate(new Vector3(0, 0, 1), 30);
			cyl2.transform.position=new Vector3(0, 0, -2+i/2);
			yield return new WaitForSeconds(Time.deltaTime*delta);
			
			
		}
		
		
		Destroy(cyl2);
		
		
		
		for(int i=0; i<40;i++){
			cyl1.transform.Rotate(new Vector3(0, 0, 1), 30);
			cyl1.transform.position=new Vector3( -2.2f, 0, -2+i/2);
			yield return new WaitForSeconds(Time.deltaTime*delta);
			
			
		}
		
		
		Destroy(cyl1);
		
		
		
		yield return new WaitForSeconds(Time.deltaTime*10);
		
		istick=true;
		
		playbut.gameObject.SetActive(true);
		soundbut.gameObject.SetActive(true);
		menubut.gameObject.SetActive(true);
		
	}
	
	
	
	
	
	
	/// <summary>
	/// All sounds share one AudioSource, so a new clip replaces whatever is playing. howlongwait is
	/// multiplied by frame time, so it acts roughly as a frame count.
	/// </summary>
	IEnumerator musicplay(AudioClip clipp, float howlongwait){
		yield return new WaitForSeconds(Time.deltaTime*howlongwait);
		
		musik.clip=clipp;
		musik.Play();
	}
	
	
	
	
	
	
	
	
	/// <summary>
	/// Sets the round's time limit from round and difficulty, giving less time on harder settings;
	/// e.g. round 3 on medium gives 61 seconds. Rounds outside 0–7 or difficulties outside 1–3
	/// leave the timer unchanged.
	/// </summary>
	void conditions(int condi, int levell){
		switch(levell){
			case 0: switch(condi){
					case 1: working.timefortimerr=35f;
						break;
					case 2: working.timefortimerr=23f;
						break;
					case 3: working.timefortimerr=19f;
						break;
					}break;
			
			case 1: switch(condi){
					case 1: working.timefortimerr=40f;
						break;
					case 2: working.timefortimerr=28f;
						break;
					case 3: working.timefortimerr=22f;
						break;
					}break;
			
			case 2: switch(condi){
					case 1: working.timefortimerr=70f;
						break;
					case 2: working.timefortimerr=50f;
						break;
					case 3: working.timefortimerr=40f;
						break;
					}break;
					
			case 3: switch(condi){
					case 1: working.timefortimerr=90f;
						break;
					case 2: working.timefortimerr=61f;
						break;
					case 3: working.timefortimerr=48f;
						break;
					}break;
					
			case 4: switch(condi){
					case 1: working.timefortimerr=115f;
						break;
					case 2: working.timefortimerr=80f;
						break;
					case 3: working.timefortimerr=65f;
						break;
					}break;
					
					
			case 5: switch(condi){
					case 1: working.timefortimerr=175f;
						break;
					case 2: working.timefortimerr=125f;
						break;
					case 3: working.timefortimerr=101f;
						break;
					}break;
					
			case 6: switch(condi){
					case 1: working.timefortimerr=245f;
						break;
					case 2: working.timefortimerr=175f;
						break;
					case 3: working.timefortimerr=135f;
						break;
					}break;
					
			case 7: switch(condi){
					case 1: working.timefortimerr=325f;
						break;
					case 2: working.timefortimerr=215f;
						break;
					case 3: working.timefortimerr=170f;
						break;
					}break;
			
			
		}
	}
	
	
	
	
	/// <summary>
	/// Picks one of five fixed orderings with Random.Range(1, 6), which returns 1 to 5. Each
	/// ordering keeps index 0, fills every picture slot from a temppicture entry, then clears
	/// temppicture.
	/// </summary>
	void recomp(){
		switch(UnityEngine.Random.Range(1, 6)){
		case 1:
			picture[0]=temppicture[0];
			picture[1]=temppicture[11];
			picture[2]=temppicture[20];
			picture[3]=temppicture[7];
			picture[4]=temppicture[5];
			picture[5]=temppicture[1];
			picture[6]=temppicture[15];
			picture[7]=temppicture[2];
			picture[8]=temppicture[3];
			picture[9]=temppicture[6];
			picture[10]=temppicture[25];
			picture[11]=temppicture[4];
			picture[12]=temppicture[8];
			picture[13]=temppicture[22];
			picture[14]=temppicture[9];
			picture[15]=temppicture[10];
			picture[16]=temppicture[24];
			picture[17]=temppicture[12];
			picture[18]=temppicture[16];
			picture[19]=temppicture[23];
			picture[20]=temppicture[13];
			picture[21]=temppicture[19];
			picture[22]=temppicture[17];
			picture[23]=temppicture[14];
			picture[24]=temppicture[18];
			picture[25]=temppicture[21];
			
			for(int i=0; i<temppicture.Length; i++){
				
				temppicture[i]=null;
				
			}
			
			break;
		
		case 2:
			picture[0]=temppicture[0];
			picture[1]=temppicture[18];
			picture[2]=temppicture[5];
			picture[3]=temppicture[2];
			picture[4]=temppicture[22];
			picture[5]=temppicture[7];
			picture[6]=temppicture[9];
			picture[7]=temppicture[10];
			picture[8]=temppicture[12];
			picture[9]=temppicture[8];
			picture[10]=temppicture[16];
			picture[11]=temppicture[20];
			picture[12]=temppicture[3];
			picture[13]=temppicture[4];
			picture[14]=temppicture[1];
			picture[15]=temppicture[6];
			picture[16]=temppicture[11];
			picture[17]=temppicture[25];
			picture[18]=temppicture[13];
			picture[19]=temppicture[14];
			picture[20]=temppicture[21];
			picture[21]=temppicture[15];
			picture[22]=temppicture[24];
			picture[23]=temppicture[23];
			picture[24]=temppicture[19];
			picture[25]=temppicture[17];
			
			for(int i=0; i<temppicture.Length; i++){
				
				temppicture[i]=null;
				
			}
			break;
		
		case 3:
			picture[0]=temppicture[0];
			picture[1]=temppicture[23];
			picture[2]=temppicture[12];
			picture[3]=temppicture[18];
			picture[4]=temppicture[9];
			picture[5]=temppicture[6];
			picture[6]=temppicture[17];
			picture[7]=temppicture[15];
			picture[8]=temppicture[2];
			picture[9]=temppicture[22];
			picture[10]=temppicture[5];
			picture[11]=temppicture[1];
			picture[12]=temppicture[20];
			picture[13]=temppicture[11];
			picture[14]=temppicture[14];
			picture[15]=temppicture[10];
			picture[16]=temppicture[19];
			picture[17]=temppicture[21];
			picture[18]=temppicture[7];
			picture[19]=temppicture[4];
			picture[20]=temppicture[24];
			picture[21]=temppicture[3];
			picture[22]=temppicture[8];
			picture[23]=temppicture[16];
			picture[24]=temppicture[13];
			picture[25]=temppicture[25];
			
			
			for(int i=0; i<temppicture.Length; i++){
				
				temppicture[i]=null;
				
			}
			break;
		
		case 4:
			picture[0]=temppicture[0];
			picture[1]=temppicture[7];
			picture[2]=temppicture[11];
			picture[3]=temppicture[21];
			picture[4]=temppicture[2];
			picture[5]=temppicture[16];
			picture[6]=temppicture[18];
			picture[7]=temppicture[23];
			picture[8]=temppicture[3];
			picture[9]=temppicture[25];
			picture[10]=temppicture[24];
			picture[11]=temppicture[14];
			picture[12]=temppicture[4];
			picture[13]=temppicture[10];
			picture[14]=temppicture[20];
			picture[15]=temppicture[1];
			picture[16]=temppicture[22];
			picture[17]=temppicture[19];
			picture[18]=temppicture[6];
			picture[19]=temppicture[15];
			picture[20]=temppicture[8];
			picture[21]=temppicture[17];
			picture[22]=temppicture[5];
			picture[23]=temppicture[13];
			picture[24]=temppicture[12];
			picture[25]=temppicture[9];
			
			
			for(int i=0; i<temppicture.Length; i++){
				
				temppicture[i]=null;
				
			}
			break;
		
		case 5:
			picture[0]=temppicture[0];
			picture[1]=temppicture[18];
			picture[2]=temppicture[17];
			picture[3]=temppicture[23];
			picture[4]=temppicture[15];
			picture[5]=temppicture[10];
			picture[6]=temppicture[20];
			picture[7]=temppicture[6];
			picture[8]=temppicture[2];
			picture[9]=temppicture[16];
			picture[10]=temppicture[12];
			picture[11]=temppicture[3];
			picture[12]=temppicture[9];
			picture[13]=temppicture[22];
			picture[14]=temppicture[25];
			picture[15]=temppicture[4];
			picture[16]=temppicture[13];
			picture[17]=temppicture[5];
			picture[18]=temppicture[8];
			picture[19]=temppicture[21];
			picture[20]=temppicture[1];
			picture[21]=temppicture[14];
			picture[22]=temppicture[7];
			picture[23]=temppicture[24];
			picture[24]=temppicture[11];
			picture[25]=temppicture[19];
			
			for(int i=0; i<temppicture.Length; i++){
				
				temppicture[i]=null;
				
			}
			break;
			}
	}
	
	
	
	/// <summary>
	/// Returns a pair id from 1 to skokoicheek/2 that fewer than two earlier cells already use, so
	/// no id lands on more than two cells. Cells not yet assigned still hold 0 and aren't counted.
	/// Example: with 6 cells the ids are 1 to 3; if cells 1–4 hold 2, 1, 2, 3, id 2 is rejected for
	/// cell 5 and 1 or 3 is accepted. After 2000 rejected tries it returns 0.
	/// </summary>
	int givemenumber(){
	
		
		
		int neww=0;
		for(int t=0;t<2000;t++){
			int newnum=UnityEngine.Random.Range(1, (skokoicheek/2)+1);
			
			neww=0;
			
			
			for(int panelindex=1; panelindex<skokoicheek; panelindex++){
			
				if(newnum==dopanel[panelindex].pictname){
					
					neww++;
					
				}
			}
			
			if(neww<2){
				return newnum;
			}
		}
		
		return 0;
	
	}
	
	
	
}
