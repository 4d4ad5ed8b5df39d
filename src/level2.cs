/*
 * Runs one round of a timed picture-pairs memory game on a grid of flip panels. Start reads the
 * saved difficulty and sound setting, may reorder the textures and may open a tip overlay. Update
 * then plays an intro once, builds the level's grid once, and on each later frame runs the timer
 * and handles clicks on panels, HUD buttons and the menu. Two picked panels are copied into
 * panelsactive and compared by pictname: a match adds 2 s and counts down lefttowin, a mismatch
 * costs 2 s and flips both back after a delay. Level, difficulty, time and bonus live in working,
 * which Update reads back after reloading scene "2". Most animation runs in coroutines whose waits
 * are scaled by Time.deltaTime, delayt or both.
 */
using UnityEngine;
using System.Collections;
/// <summary>
/// Start uses the public references assigned in the Inspector (overlay roots, materials, text
/// meshes, prefabs) directly, so each must be set.
/// </summary>
public class level2 : MonoBehaviour {
    /// <summary>
    /// Starts true and is cleared by eshe after the post-round wait; while it is true, Update keeps
    /// showing the cleared board instead of moving to the next level.
    /// </summary>
    private bool esherano = true;
 
    public AudioSource musik;
    public AudioClip click;
    public AudioClip good;
    public AudioClip negat;
    public AudioClip tikm;

    private bool startcount;
    /// <summary>
    /// True while a mismatched pair is face up and waiting for fromnulltotime to pass
    /// timefortwopanel, after which both panels flip back.
    /// </summary>
    private bool neoni;
    /// <summary>
    /// Blocks panel picks. It is set when the second panel of a pair is chosen or the game is
    /// paused, and cleared after a match, after a mismatch flips back, or on resume if no mismatch
    /// is pending.
    /// </summary>
    private bool stopclick;
    /// <summary>
    /// Keeps eshe from being started again on every frame after the board is cleared.
    /// </summary>
    private bool nachal;
    /// <summary>
    /// Set by bonusnadpis, so the bonus text is spawned only once even though the round-clear
    /// branch runs every frame.
    /// </summary>
    private bool bonusshow;
    /// <summary>
    /// Set at the end of tickk; until then Update only starts the intro.
    /// </summary>
    private bool istick;
    /// <summary>
    /// Makes sure tickk is started once, because istick stays false for the whole intro.
    /// </summary>
    private bool startintro;
    /// <summary>
    /// Makes sure the grid is built, and the banked bonus added, only once per scene.
    /// </summary>
    private bool islvlloaded;
    private bool menuiscalled;
    /// <summary>
    /// Set while paused through the play button, so the menu button is ignored until play resumes.
    /// </summary>
    private bool dontcallmenu;
    /// <summary>
    /// True means running. The play button toggles between pausing and resuming based on this
    /// value.
    /// </summary>
    private bool playison = true;
    /// <summary>
    /// Multiplies the per-step wait of turnon and turnoff together with Time.deltaTime and delayt.
    /// </summary>
    private float panelturnspeed = 0.011f;
    private float timefortwopanel;
    /// <summary>
    /// Accumulates game time only while neoni is true and is reset to 0 when the pair flips back.
    /// </summary>
    private float fromnulltotime;
    /// <summary>
    /// Used in eshe as a count of frames' worth of deltaTime, not as plain seconds.
    /// </summary>
    private float timefornextround;
    /// <summary>
    /// Per-level factor, 0.7 on the first levels down to 0.3 on level 7, that shortens most
    /// animation waits.
    /// </summary>
    private float delayt;

    /// <summary>
    /// Step count and per-step offset for the floating texts of nadpis and bonusnadpis; Update sets
    /// them from the level.
    /// </summary>
    public int tointn;
    public float deltatoint;
    /// <summary>
    /// Number of panels still unmatched. It starts at skokoicheek, drops by 2 per match, and at
    /// zero the round is cleared.
    /// </summary>
    private int lefttowin;
    /// <summary>
    /// Number of panels on the board. It is also the highest index used in dopanel and the highest
    /// panel name.
    /// </summary>
    public int skokoicheek;

    /// <summary>
    /// Ray and hit for board and HUD clicks, cast up to 20 units.
    /// </summary>
    private RaycastHit hit1;
    private Ray ray1;
    public Material panelwithpictmat, playbutmat, soundbutmat, greenokmat, pauseandplaymat;
    public Texture soundonn, soundoff, playonn, playoff, greenoktex, playforscr, pauseforscr;
    public GameObject panel, panelwithpicture, camerav, texts, menubut, cyl;
    public GameObject playbut, soundbut, pauseandplayscreen, here, allmenus, menu_prodoljit, menu_vmenu, menu_exit;
    public TextMesh textss, timefortimer, minutefortimer, textfordiffi;
    /// <summary>
    /// Ray and hit for the overlay buttons, cast up to 10 units while an overlay is up.
    /// </summary>
    private RaycastHit hit10;
    private Ray ray10;
    public TextMesh textdlyapodskazki;
    public GameObject allpodskazka, allulose, alluouwin, najatpodzkaska, najatuwin, najatulose;
    public bool ispodskazka, isulose, isuwin;
    /// <summary>
    /// Textures indexed by pictname. givemenumber draws ids from 1 upward, so slot 0 is shown only
    /// when it falls back to 0.
    /// </summary>
    public Texture[] picture = new Texture[26];
    /// <summary>
    /// Source pool that recomp copies from; every slot is null after Start on any difficulty.
    /// </summary>
    public Texture[] temppicture = new Texture[62];
    public int[] pictname = new int[26];
    /// <summary>
    /// Value type: storing an entry in panelsactive copies its fields, while mainpanel and offpanel
    /// still refer to the same scene objects.
    /// </summary>
    public struct panelclass
    {
	    public string nameforpanel;
	    public float xposition;
	    public float yposition;
	    /// <summary>
	    /// Picture id. Two panels with equal ids form a pair.
	    /// </summary>
	    public int pictname;
	    /// <summary>
	    /// Counts picks of this panel within the current pair so one panel can't fill both slots.
	    /// It is reset for every panel once the second slot is filled.
	    /// </summary>
	    public int clicks;
	    public GameObject mainpanel;
	    public GameObject offpanel;
	    public bool isopened;
	    public bool isfinished;
    };
    /// <summary>
    /// Slot 0 holds the first pick and slot 1 the second. A slot counts as empty while its
    /// mainpanel is null.
    /// </summary>
    public panelclass[] panelsactive = new panelclass[2];
    /// <summary>
    /// Indexed from 1 to skokoicheek. Its 50 entries cover the largest grid, 7 by 6 = 42.
    /// </summary>
    private panelclass[] dopanel = new panelclass[50];


    void Start()
    {
        allmenus.SetActive(false);
        allpodskazka.SetActive(false);
        allulose.SetActive(false);
        alluouwin.SetActive(false);
        // Difficulty is saved under "diffilvl2" (1 easy to 3 hard, default 1) and raised in Update
        // after level 7 on easy or medium.
        working.diffi = PlayerPrefs.GetInt("diffilvl2",1);
        Screen.SetResolution(800, 480, true);
        switch (working.diffi)
        {
            case 1:textfordiffi.text = "difficulty: easy";break;
            case 2:textfordiffi.text = "difficulty: medium"; break;
            case 3:textfordiffi.text = "difficulty: hard"; break;
        }
        // The sound preference defaults to on. It sets both the shared source volume and the
        // button texture.
        if (PlayerPrefs.GetInt("soundison", 1) == 1)
        {
            musik.volume = 1;
            soundbutmat.mainTexture = soundonn;
        }
        else
        {
            musik.volume = 0;
            soundbutmat.mainTexture = soundoff;
        }
        // Easy keeps picture as set in the Inspector. Medium and hard swap in one of recomp's ten
        // orderings.
        if (working.diffi > 1) { recomp(); }
        else { for (int x = 0; x < temppicture.Length; x++) { temppicture[x] = null; } }
        pauseandplayscreen.gameObject.SetActive(false);
        // timefortwopanel is in seconds of game time. timefornextround is multiplied by deltaTime
        // in eshe.
        timefortwopanel = 0.8f;
        timefornextround = 90f;
        // The tip overlay is opened only on level 0. On later levels its root stays inactive, and
        // the roll below only sets its text.
        if (working.level == 0)
        {
            allpodskazka.SetActive(true);
            ispodskazka = true;
        }
        // Cases 0 to 4 keep the overlay with one of five tips and cases 5 to 9 close it, so on
        // level 0 a tip shows half the time.
        switch (Random.Range(0, 10))
        {
            case 0: textdlyapodskazki.text = "Try to open panels in a row,\none by one. It will help your\nbrain to structure the data\n effectively."; break;
            case 1: textdlyapodskazki.text = "Learning numbers is easy, as your\nbrain can name it easily. Pictures\nare harder - you will have to name \nit individually"; break;
            case 2: textdlyapodskazki.text = "Make a break between big rounds:\nyour brain can't be easily rebooted,\nand learned images from the previous\nround can harm in the next one."; break;
            case 3: textdlyapodskazki.text = "If there are to many panels, you\ncan't learn it all at once. Try to \nremember the first row and find\na pair to it."; break;
            case 4: textdlyapodskazki.text = "Try to pass the easy round as fast\nas possible. It will help you to \nuse spare seconds in difficult \nrounds."; break;
            case 5: allpodskazka.SetActive(false); ispodskazka = false; break;
            case 6: allpodskazka.SetActive(false); ispodskazka = false; break;
            case 7: allpodskazka.SetActive(false); ispodskazka = false; break;
            case 8: allpodskazka.SetActive(false); ispodskazka = false; break;
            case 9:allpodskazka.SetActive(false); ispodskazka = false; break;
        }
    }
    void Update()
    {
        // While any overlay is up, only its buttons react. The intro, board, timer and HUD below
        // don't run.
        if (ispodskazka || isulose || isuwin)
        {
            ray10 = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray10, out hit10, 10))
            {
                if (Input.GetMouseButtonDown(0) == true)
                {
                    if (hit10.collider.gameObject == najatulose)
                    {
                        StartCoroutine(musicplay(click,0));
                        // Resets level, timer and bonus in working so a new game starts from level
                        // 0 on easy's time table for the saved difficulty.
                        working.timefortimerr = 0; working.level = 0; working.bonustime = 0;
                        Application.LoadLevel("menu");
                    }
                    if (hit10.collider.gameObject == najatuwin)
                    {
                        StartCoroutine(musicplay(click, 0));
                        working.timefortimerr = 0; working.level = 0; working.bonustime = 0;
                        Application.LoadLevel("menu");
                    }
                    // Dismissing the tip clears ispodskazka, so the next frame falls through to
                    // the intro.
                    if (hit10.collider.gameObject == najatpodzkaska)
                    {
                        StartCoroutine(musicplay(click, 0));
                        allpodskazka.SetActive(false);
                        ispodskazka = false;
                    }

                    if (ispodskazka == true)
                    {
                    }
                    if (isulose == true)
                    {
                        allulose.SetActive(true);
                    }
                    if (isuwin == true)
                    {
                        alluouwin.SetActive(true);
                    }
                }
            }
        }
        else
        {
            // Before play starts, tickk runs once and sets istick when its animation ends.
            if (!istick){
                if (!startintro)
                {
                startintro = true;
                StartCoroutine(tickk());
                }
            }
            else
            {
                if (!islvlloaded)
                {
                    // Floating-text travel per axis. Levels 0 to 3 use 50 steps of 0.022 (1.1
                    // units), levels 4 and 5 use 50 steps of 0.038 (1.9), and levels 6 and 7 use
                    // 45 steps of 0.05 (2.25).
                    tointn = 50; deltatoint = 0.022f;
                    if (working.level > 3) {tointn = 50; deltatoint = 0.038f;}
                    if (working.level >= 6) { tointn = 45; deltatoint = 0.05f; }
                    // Each level has a fixed grid (columns, rows) from 3×2 up to 7×6, each with an
                    // even panel count so pairs fill it exactly, and a smaller delayt as levels
                    // rise.
                    switch (working.level)
                    {
                        case 0:
                            makepanel(3, 2); conditions(working.diffi, working.level); delayt = 0.7f; break;
                        case 1:
                            makepanel(4, 3); conditions(working.diffi, working.level); delayt = 0.7f; break;
                        case 2:
                            makepanel(4, 4); conditions(working.diffi, working.level); delayt = 0.6f; break;
                        case 3:
                            makepanel(5, 4); conditions(working.diffi, working.level); delayt = 0.5f; break;
                        case 4:
                            makepanel(6, 4); conditions(working.diffi, working.level); delayt = 0.5f; break;
                        case 5:
                            makepanel(6, 5); conditions(working.diffi, working.level); delayt = 0.4f; break;
                        case 6:
                            makepanel(6, 6); conditions(working.diffi, working.level); delayt = 0.4f; break;
                        case 7:
                            makepanel(7, 6); conditions(working.diffi, working.level); delayt = 0.3f; break;
                    }
                    // conditions has just set the starting time, so the bonus banked on the
                    // previous level is added on top. For example, 12.7 s left on level 1 means
                    // level 2 on easy starts at 80 + 12.7 = 92.7 s. Level 0 discards any bonus.
                    if (working.level == 0) { working.bonustime = 0; } else { working.timefortimerr = working.timefortimerr + working.bonustime; working.bonustime = 0; }

                    islvlloaded = true;
                }
                // Only a negative time loses, so the zero that the round-clear branch leaves is
                // not a loss. Panels are found by their index names 1 to 50, and "here" holds the
                // matched faces.
                if (working.timefortimerr < 0)//все
                {
                    for (int x = 1; x < 51; x++)
                    {
                        Object.Destroy(GameObject.Find(x.ToString()));
                    }
                    Object.Destroy(GameObject.Find("here"));
                    isulose = true;
                    allulose.SetActive(true);
                }
                else
                {
                    if (lefttowin == 0)
                    {
                        // Only level 7 on hard ends the game with the win overlay. From the next
                        // frame Update takes the overlay branch, so the reload below is not
                        // reached.
                        if (working.level == 7 && working.diffi == 3) { isuwin = true;
                            for (int x = 1; x < 51; x++)
                            {
                                Object.Destroy(GameObject.Find(x.ToString()));
                            }
                            Object.Destroy(GameObject.Find("here"));
                            alluouwin.SetActive(true);
                        }
                            // Moves the remaining time into bonustime. Because the timer is zeroed
                            // right after, later frames of this branch add nothing. The text
                            // truncates, so 12.7 s shows "+ 12 sec".
                            working.bonustime = working.bonustime + working.timefortimerr;
                            working.timefortimerr = 0;
                            string strforbonus = "+ " + (int)working.bonustime + " sec";
                        if (!bonusshow)
                        {
                            StartCoroutine(bonusnadpis(strforbonus, Color.green));
                        }
                        // eshe clears esherano after a short wait; until then this branch repeats
                        // each frame with the cleared board shown.
                        if (!nachal) { StartCoroutine(eshe()); }
                        if (!esherano)
                        {
                            // Past level 7 on easy or medium, the difficulty is raised and saved
                            // and play restarts at level 0. Otherwise scene "2" reloads at the
                            // next level, and Start and Update read level and diffi back from
                            // working.
                            working.level++;
                            if (working.level > 7 && working.diffi < 3) { working.diffi++; PlayerPrefs.SetInt("diffilvl2",working.diffi);working.level = 0;  Application.LoadLevel("2"); }
                            else
                            {
                                Application.LoadLevel("2");
                            }
                        }
                    }
                    else//продолжение
                    {
                        // Counts down only while pairs remain. A Time.timeScale of 0 during pause
                        // or menu makes deltaTime 0, which freezes the timer.
                        working.timefortimerr = working.timefortimerr - Time.deltaTime;
                        // Range(0, 70) yields 0 to 69, so about one frame in 70 starts a shimmer
                        // on a random panel named 1 to skokoicheek.
                        int blinkchance = Random.Range(0, 70);
                        if (blinkchance == 50)
                        {
                            StartCoroutine(bli(Random.Range(1, skokoicheek + 1).ToString()));
                        }
                        // Below 10 s the seconds turn red and large; nothing here sets them back,
                        // which the scene reload handles.
                        if (working.timefortimerr < 10)
                        {
                            timefortimer.color = Color.red;
                            timefortimer.fontSize = 100;
                        }
                        // Under a minute the minutes field is blank. Otherwise it shows whole
                        // minutes, zero-padded below 600 s, so 125.4 s gives "02:".
                        if (working.timefortimerr < 60)
                        {
                            minutefortimer.text = " ";
                        }
                        else
                        {
                            if ((int)working.timefortimerr < 600)
                            {
                                minutefortimer.text = "0" + ((int)working.timefortimerr / 60).ToString() + ":";
                            }
                            else { minutefortimer.text = ((int)working.timefortimerr / 60).ToString() + ":"; }
                        }

                        // The seconds part is whole seconds minus whole minutes times 60. The
                        // division is on ints, so Mathf.Round leaves it as is: 125.4 s gives 125 -
                        // 2×60 = 5, shown as "05".
                        if (working.timefortimerr < 60)
                        {
                            timefortimer.text = ((int)working.timefortimerr).ToString();
                        }
                        else
                        {
                            if ((int)working.timefortimerr - Mathf.Round((int)working.timefortimerr / 60) * 60 < 10)
                            {
                                timefortimer.text = "0" + ((int)working.timefortimerr - Mathf.Round((int)working.timefortimerr / 60) * 60).ToString();
                            }
                            else { timefortimer.text = ((int)working.timefortimerr - Mathf.Round((int)working.timefortimerr / 60) * 60).ToString(); }
                        }
                        // After timefortwopanel (0.8 s) of game time, both panels turn back, their
                        // slots are emptied and picks are allowed again.
                        if (neoni == true)
                        {
                            fromnulltotime = fromnulltotime + Time.deltaTime;
                            if (fromnulltotime > timefortwopanel)
                            {
                                fromnulltotime = 0;
                                neoni = false;
                                StartCoroutine(turnoff(panelsactive[0].mainpanel)); StartCoroutine(turnoff(panelsactive[1].mainpanel));
                                panelsactive[0].isopened = false; panelsactive[1].isopened = false;
                                panelsactive[0].mainpanel = null; panelsactive[1].mainpanel = null;
                                stopclick = false;
                            }
                        }
                        // The board and HUD buttons are tested against the same hit on each click,
                        // in the order below.
                        ray1 = Camera.main.ScreenPointToRay(Input.mousePosition);
                        if (Physics.Raycast(ray1, out hit1, 20))
                        {
                            if (Input.GetMouseButtonDown(0))
                            {
                                if (hit1.collider.gameObject == menubut)
                                {
                                    // Opening the menu sets timeScale to 0, which stops the timer
                                    // and every WaitForSeconds in the coroutines.
                                    if (dontcallmenu == false)
                                    {
                                        StartCoroutine(musicplay(click,0));
                                        menuiscalled = true;
                                        allmenus.SetActive(true);
                                        Time.timeScale = 0;
                                    }
                                }
                                // Toggles based on the saved preference rather than the current
                                // volume, and saves the new value.
                                if (hit1.collider.gameObject == soundbut)
                                {
                                    if (PlayerPrefs.GetInt("soundison",1) == 1)
                                    {
                                        musik.volume = 0;
                                        PlayerPrefs.SetInt("soundison",0);
                                        soundbutmat.mainTexture = soundoff;
                                    }
                                    else
                                    {
                                        musik.volume = 1;
                                        PlayerPrefs.SetInt("soundison", 1);
                                        soundbutmat.mainTexture = soundonn;
                                    }
                                }
                                if (hit1.collider.gameObject == menu_exit)
                                {
                                    Application.Quit();
                                }
                                // Resuming from the menu restores timeScale, so the timer and
                                // coroutines continue.
                                if (hit1.collider.gameObject == menu_prodoljit)
                                {
                                    StartCoroutine(musicplay(click,0));
                                    menuiscalled = false;
                                    allmenus.SetActive(false);
                                    Time.timeScale = 1;
                                }
                                // timeScale is global and outlives a scene load, so it is restored
                                // to 1 before leaving for the menu.
                                if (hit1.collider.gameObject == menu_vmenu)
                                {
                                    StartCoroutine(musicplay(click,0));
                                    Time.timeScale = 1;
                                    working.timefortimerr = 0; working.level = 0; working.bonustime = 0;
                                    Application.LoadLevel("menu");
                                }
                                if (hit1.collider.gameObject == playbut)
                                {
                                    // Pausing freezes time, blocks picks and disables the menu
                                    // button. setpause shows the pause image.
                                    if (playison == true)
                                    {
                                        StartCoroutine(musicplay(click,0));
                                        stopclick = true;
                                        Time.timeScale = 0;
                                        playbutmat.mainTexture = playoff; 
                                        playison = false;
                                        dontcallmenu = true;
                                        StartCoroutine(setpause());
                                    }
                                    else
                                    {
                                        StartCoroutine(musicplay(click,0));
                                        Time.timeScale = 1;
                                        StartCoroutine(setplay());
                                        // On resume, picks stay blocked if a mismatched pair is
                                        // still waiting to flip back.
                                        stopclick = neoni;
                                        playbutmat.mainTexture = playonn; 
                                        playison = true;
                                        dontcallmenu = false;
                                    }
                                }
                                // Matches the hit object to a panel by name; matched panels are
                                // renamed "off" and skipped.
                                if (hit1.collider.gameObject.name != null && hit1.collider.gameObject.name != "off" && stopclick == false)
                                {
                                    // Linear search by name over 1 to skokoicheek. The break stops
                                    // at the first name match whether or not the pick is accepted.
                                    for (int g = 1; g <= skokoicheek; g++)
                                    {
                                        if (dopanel[g].mainpanel.name == hit1.collider.gameObject.name)
                                        {
                                            // The clicks check stops a second click on the first
                                            // panel from being taken as the second half of the
                                            // pair.
                                            if (dopanel[g].isopened == false && dopanel[g].clicks == 0)
                                            {
                                                StartCoroutine(turnon(dopanel[g].mainpanel));
                                                StartCoroutine(musicplay(click,0));
                                                dopanel[g].clicks++;
                                                // The first empty slot takes a copy of this panel's
                                                // entry. Filling the second slot resolves the pair
                                                // at once.
                                                if (panelsactive[0].mainpanel == null)
                                                { panelsactive[0] = dopanel[g]; }
                                                else
                                                {
                                                    if (panelsactive[1].mainpanel == null)
                                                    { panelsactive[1] = dopanel[g]; stopclick = true;
                                                        // Resetting clicks lets any hidden panel, including
                                                        // these two after a mismatch, be picked again later.
                                                        for (int gg = 1; gg <= skokoicheek; gg++) { dopanel[gg].clicks = 0; }
                                                        // On a mismatch, negat plays after about ten frames'
                                                        // worth of delay, the timer loses 2 s, and neoni
                                                        // starts the flip-back countdown while picks stay
                                                        // blocked.
                                                        if (panelsactive[0].pictname != panelsactive[1].pictname)
                                                        { StartCoroutine(musicplay(negat,10));
                                                            neoni = true; stopclick = true; StartCoroutine(nadpis("-2 sec", Color.red)); working.timefortimerr = working.timefortimerr - 2;
                                                        }
                                                        else
                                                        {
                                                            // On a match, the backs turn green and the fronts
                                                            // are hidden right away. The slots are emptied at
                                                            // once, so play goes on without waiting for change.
                                                            StartCoroutine(musicplay(good,7));
                                                            StartCoroutine(greenOK(panelsactive[0].offpanel));
                                                            StartCoroutine(greenOK(panelsactive[1].offpanel));
                                                            StartCoroutine(change(panelsactive[0].offpanel,panelsactive[1].offpanel,panelsactive[0].mainpanel,panelsactive[1].mainpanel));
                                                            panelsactive[0].mainpanel.gameObject.GetComponent<MeshRenderer>().enabled = false;
                                                            panelsactive[1].mainpanel.gameObject.GetComponent<MeshRenderer>().enabled = false;
                                                            // Renaming to "off" stops further name matches here
                                                            // and makes lookups by index name (bli, lose
                                                            // clean-up) miss these panels.
                                                            panelsactive[0].mainpanel.name = "off"; panelsactive[1].mainpanel.name = "off";
                                                            panelsactive[0].isfinished = true; panelsactive[1].isfinished = true;
                                                            panelsactive[0].mainpanel = null; panelsactive[1].mainpanel = null;
                                                            stopclick = false;
                                                            // Each match removes two panels from lefttowin and
                                                            // adds 2 s, so a 12-panel board needs 6 matches.
                                                            lefttowin = lefttowin - 2; StartCoroutine(nadpis("+2 sec", Color.green)); working.timefortimerr = working.timefortimerr + 2;
                                                        }
                                                    }
                                                }
                                            }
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
    }
    /// <summary>
    /// Builds an xx by yy grid centred on the origin, sets skokoicheek and lefttowin to xx×yy, and
    /// moves the camera along its z axis for small row counts.
    /// </summary>
    void makepanel(float xx, float yy)
    {
        skokoicheek = (int)(xx * yy);
        lefttowin = skokoicheek;
        int panelindex = 1;
        float xxx, yyy;
        xxx = 0; yyy = 0;
        // The offsets equal -(xx+1)/2 and +(yy+1)/2, so columns and rows sit symmetrically: for
        // 4×3, x runs -1.5 to 1.5 and y is 1, 0, -1. The camera moves 2 units for 2 or 3 rows, 1.5
        // for 4, 0.8 for 5 and not at all for 6 or 7.
        if (xx == 2) { xxx = xxx - 1.5f; }
        if (yy == 2) { yyy = yyy + 1.5f; camerav.transform.Translate(0, 0, 2); }
        if (xx == 3) { xxx = xxx - 2; }
        if (yy == 3) { yyy = yyy + 2; camerav.transform.Translate(0, 0, 2); }
        if (xx == 4) { xxx = xxx - 2.5f; }
        if (yy == 4) { yyy = yyy + 2.5f; camerav.transform.Translate(0, 0, 1.5f); }
        if (xx == 5) { xxx = xxx - 3; }
        if (yy == 5) { yyy = yyy + 3; camerav.transform.Translate(0, 0, 0.8f); }
        if (xx == 6) { xxx = xxx - 3.5f; }
        if (yy == 6) { yyy = yyy + 3.5f; }
        if (xx == 7) { xxx = xxx - 4; }
        if (yy == 7) { yyy = yyy + 4; }
        // Fills column by column, so panels 1, 2, 3 run down the first column.
        for (float i = 1; i <= xx; i++)
        {
            for (float k = 1; k <= yy; k++)
            {
                dopanel[panelindex].mainpanel = Instantiate(panel, new Vector3(xxx + i, yyy + -k, 0), Quaternion.identity) as GameObject;
                dopanel[panelindex].xposition = dopanel[panelindex].mainpanel.transform.position.x;
                dopanel[panelindex].yposition = dopanel[panelindex].mainpanel.transform.position.y;
                // The picture face sits 0.056 behind, turned 180° so it faces away until the panel
                // flips, and is parented to the front so it turns with it.
                dopanel[panelindex].offpanel = Instantiate(panelwithpicture, new Vector3(xxx + i, yyy + -k, 0.056f), Quaternion.identity) as GameObject;
                dopanel[panelindex].offpanel.transform.Rotate(new Vector3(0, 1, 0), 180);
                dopanel[panelindex].offpanel.transform.parent = dopanel[panelindex].mainpanel.transform;
                // The index name is how Update and bli find this panel again.
                dopanel[panelindex].mainpanel.name = panelindex.ToString();
                // givemenumber reads the pictname of earlier slots, so slots must be filled in
                // index order.
                dopanel[panelindex].pictname = givemenumber();
                // Setting the texture through .material gives each face its own material instance,
                // so faces show different pictures.
                dopanel[panelindex].offpanel.gameObject.GetComponent<MeshRenderer>().material.SetTexture("_MainTex", picture[dopanel[panelindex].pictname]);
                panelindex++;
            }
        }
    }

    //CO-ROUTINES = CO-RUTINKI
    IEnumerator turnon(GameObject panel)
    {
        // 30 steps of 6° make a half turn that brings the back face forward. Each wait is far
        // under a frame (at 60 fps, 0.0167 × 0.011 × 0.7 ≈ 0.00013 s), so the turn takes about 30
        // frames.
        for (int i = 0; i < 30; i++)
        {
            panel.transform.Rotate(new Vector3(0, 1f, 0), 6);
            yield return new WaitForSeconds(Time.deltaTime * panelturnspeed*delayt);
        }

    }
    IEnumerator change(GameObject panel1,GameObject panel2,GameObject pan1,GameObject pan2)
    {
        // Lets the green tint show for 2 s before the pair's backs are disabled; the faces are
        // reparented first so disabling the backs doesn't hide them (unless "here" is gone).
        yield return new WaitForSeconds(2);
        if (here != null)
        {
            panel1.gameObject.transform.parent = here.gameObject.transform;
            panel2.gameObject.transform.parent = here.gameObject.transform;
        }
        // pan1 and pan2 are the fronts, already renamed "off" by the caller; panel1 and panel2 are
        // the backs moved under "here".
        pan1.gameObject.SetActive(false);
        pan2.gameObject.SetActive(false);
    }
    IEnumerator turnoff(GameObject panel)
    {
        // Same half turn as turnon, so after turnon the panel completes a full turn and shows its
        // front again.
        for (int i = 0; i < 30; i++)
        {
            panel.transform.Rotate(new Vector3(0, 1f, 0), 6);
            yield return new WaitForSeconds(Time.deltaTime * panelturnspeed*delayt);
        }
    }
    IEnumerator nadpis(string napisayt, Color colorr)
    {
        textss.text = napisayt;
        textss.color = colorr;
        // Spawns at (1.5, 0.5) and drifts up and right by deltatoint per step. Each wait grows
        // with i, so the text slows as it rises, and it is destroyed after tointn steps.
        GameObject texxt = Instantiate(texts, new Vector3(1.5f, 0.5f, -0.1f), Quaternion.identity) as GameObject; ;

        for (int i = 0; i < tointn; i++)
        {
            texxt.transform.Translate(new Vector3(deltatoint, deltatoint, 0));
            yield return new WaitForSeconds(Time.deltaTime * i * 0.05f * delayt);
        }
        Object.Destroy(texxt);
    }
    IEnumerator bonusnadpis(string napisayt, Color colorr)
    {
        // bonusshow is never cleared in this scene, so the bonus text appears once per round. The
        // larger font is set on textss before the copy is made.
        bonusshow = true;
        textss.text = "bonus " + napisayt; textss.fontSize = 76;
        textss.color = colorr;
        GameObject texxt = Instantiate(texts, new Vector3(-0.5f, 0.5f, -0.1f), Quaternion.identity) as GameObject;

        for (int i = 0; i < tointn; i++)
        {
            // Mirrors nadpis but starts at (-0.5, 0.5) and drifts up and to the left.
            texxt.transform.Translate(new Vector3(-deltatoint, deltatoint, 0));
            yield return new WaitForSeconds(Time.deltaTime * i * 0.05f * delayt);
        }
        Object.Destroy(texxt);
    }

    IEnumerator bli(string strii)
    {
        // Looks the panel up by its index name. Matched or destroyed panels no longer carry that
        // name, so the lookup fails and the coroutine ends.
        GameObject fif = GameObject.Find(strii);
        if (fif == null) { yield break; }
        // Scrolls the second material's texture sideways by 2×deltaTime per step for 30 steps,
        // then resets the offset to 0.
        Material blikk = fif.GetComponent<MeshRenderer>().materials[1];
        float x = 0;
        for (int i = 0; i < 30; i++)
        {
            x = x + 2 * Time.deltaTime;
            blikk.SetTextureOffset("_MainTex", new Vector2(x, 0));            
            yield return new WaitForSeconds(Time.deltaTime * 0.5f);    
        }
        blikk.SetTextureOffset("_MainTex", new Vector2(0, 0));
        
    }
    IEnumerator greenOK(GameObject objforgreen)
    {
        
        // Waits 12×delayt frames' worth of deltaTime before giving the back's second material the
        // green texture.
        yield return new WaitForSeconds(Time.deltaTime * 12 * delayt);
        objforgreen.GetComponent<MeshRenderer>().materials[1].mainTexture = greenoktex; 
    }

    IEnumerator setpause()
    {
        pauseandplayscreen.gameObject.SetActive(true);
        pauseandplaymat.mainTexture = pauseforscr;
        // The wait is zero, so this only yields once after showing the pause image.
        yield return new WaitForSeconds(Time.deltaTime * 0 * delayt);
    }
    IEnumerator setplay()
    {
        pauseandplaymat.mainTexture = playforscr;
        // Shrinks the overlay from scale 1 by 0.025 per step while it is above 0.1, about 36
        // steps, then hides it. It starts after timeScale is back to 1, so its waits advance.
        for (float i = 1;i > 0.1f; i = i - 0.025f)
        {
            pauseandplayscreen.gameObject.transform.localScale = new Vector3(i,i,0);
            yield return new WaitForSeconds(Time.deltaTime * 0.5f * delayt);
        }
        pauseandplayscreen.gameObject.SetActive(false);
    }
    IEnumerator eshe()
    {
        nachal = true;
        // Waits timefornextround frames' worth of deltaTime, about 1.5 s at 60 fps.
        yield return new WaitForSeconds(Time.deltaTime * timefornextround);
        esherano = false;
    }
    IEnumerator tickk()
    {
        // The HUD buttons are hidden so nothing can be clicked during the intro.
        playbut.gameObject.SetActive(false); soundbut.gameObject.SetActive(false); menubut.gameObject.SetActive(false);
        float delta = 0.5f;
        StartCoroutine(musicplay(tikm,0));
        GameObject cyl1 = Instantiate(cyl, new Vector3(-2.2f,0f,-2f),Quaternion.identity) as GameObject; cyl1.transform.Rotate(new Vector3(1, 0, 0), 90);
        GameObject cyl2 = Instantiate(cyl, new Vector3(0f,0f,-2f),Quaternion.identity) as GameObject; cyl2.transform.Rotate(new Vector3(1, 0, 0), 90);
        GameObject cyl3 = Instantiate(cyl, new Vector3(2.2f,0f,-2f),Quaternion.identity) as GameObject; cyl3.transform.Rotate(new Vector3(1, 0, 0), 90);
        // The cylinders run right, middle, then left. x/2 is integer division, so each moves 1
        // unit every second step, from z -2 to 17 over 40 steps, while spinning 30° per step.
        for (int x = 0;x < 40;x++)
        {
            cyl3.transform.Rotate(new Vector3(0, 0, 1), 30);
            cyl3.transform.position = new Vector3(2.2f,0f,-2f+(x/2));
            yield return new WaitForSeconds(Time.deltaTime * delta);
        }
        Destroy(cyl3);
        for (int x = 0; x < 40; x++)
        {
            cyl2.transform.Rotate(new Vector3(0, 0, 1), 30);
            cyl2.transform.position = new Vector3(0f, 0f, -2f + (x / 2));
            yield return new WaitForSeconds(Time.deltaTime * delta);
        }
        Destroy(cyl2);
        for (int x = 0; x < 40; x++)
        {
            cyl1.transform.Rotate(new Vector3(0, 0, 1), 30);
            cyl1.transform.position = new Vector3(-2.2f, 0f, -2f + (x / 2));
            yield return new WaitForSeconds(Time.deltaTime * delta);
        }
        Destroy(cyl1);
        // After a short pause, play is enabled and the HUD buttons return.
        yield return new WaitForSeconds(Time.deltaTime * 10);
        istick = true;
        playbut.gameObject.SetActive(true); soundbut.gameObject.SetActive(true); menubut.gameObject.SetActive(true);
    }
    IEnumerator musicplay(AudioClip clipp,float howlongwait)
    {
        // Every sound shares musik, so a new clip cuts off the one playing. howlongwait counts
        // frames' worth of deltaTime, for example 10 before negat.
        yield return new WaitForSeconds(Time.deltaTime * howlongwait);
        musik.clip = clipp;
        musik.Play();
    }
    void conditions(int condi,int levell)
    {
        // Sets the starting time in seconds by level (0 to 7) and difficulty (1 to 3), with less
        // time on harder settings: level 3 gives 100, 61 or 48 s. Any other pair leaves the timer
        // unchanged.
        switch (levell)
        {
            case 0:
                switch (condi) { case 1: working.timefortimerr = 35; break; case 2: working.timefortimerr = 23; break; case 3: working.timefortimerr = 19; break; } break;
            case 1:
                switch (condi) { case 1: working.timefortimerr = 45; break; case 2: working.timefortimerr = 28; break; case 3: working.timefortimerr = 22; break; } break;
            case 2:
                switch (condi) { case 1: working.timefortimerr = 80; break; case 2: working.timefortimerr = 55; break; case 3: working.timefortimerr = 45; break; } break;
            case 3:
                switch (condi) { case 1: working.timefortimerr = 100; break; case 2: working.timefortimerr = 61; break; case 3: working.timefortimerr = 48; break; } break;
            case 4:
                switch (condi) { case 1: working.timefortimerr = 130; break; case 2: working.timefortimerr = 90; break; case 3: working.timefortimerr = 75; break; } break;
            case 5:
                switch (condi) { case 1: working.timefortimerr = 190; break; case 2: working.timefortimerr = 140; break; case 3: working.timefortimerr = 110; break; } break;
            case 6:
                switch (condi) { case 1: working.timefortimerr = 255; break; case 2: working.timefortimerr = 185; break; case 3: working.timefortimerr = 145; break; } break;
            case 7:
                switch (condi) { case 1: working.timefortimerr = 335; break; case 2: working.timefortimerr = 235; break; case 3: working.timefortimerr = 205; break; } break;
        }
    }
    void recomp()
    {
        // Picks one of ten fixed orderings to fill picture[0..25] from temppicture, then nulls
        // every temppicture slot. Every ordering keeps slot 0. Cases 1 to 5 draw only from slots 0
        // to 25; cases 6 to 10 also reach higher slots, up to 61.
        switch (Random.Range(1,11))
        {
            case 1:
                picture[0] = temppicture[0]; picture[1] = temppicture[11]; picture[2] = temppicture[20]; picture[3] = temppicture[7]; picture[4] = temppicture[5];
                picture[5] = temppicture[1]; picture[6] = temppicture[15]; picture[7] = temppicture[2]; picture[8] = temppicture[3]; picture[9] = temppicture[6];
                picture[10] = temppicture[25]; picture[11] = temppicture[4]; picture[12] = temppicture[8]; picture[13] = temppicture[22]; picture[14] = temppicture[9];
                picture[15] = temppicture[10]; picture[16] = temppicture[24]; picture[17] = temppicture[12]; picture[18] = temppicture[16]; picture[19] = temppicture[23];
                picture[20] = temppicture[13]; picture[21] = temppicture[19]; picture[22] = temppicture[17]; picture[23] = temppicture[14]; picture[24] = temppicture[18];
                picture[25] = temppicture[21];
                for (int x = 0; x < temppicture.Length; x++) { temppicture[x] = null; }
                break;
            case 2:
                picture[0] = temppicture[0]; picture[1] = temppicture[18]; picture[2] = temppicture[5]; picture[3] = temppicture[2]; picture[4] = temppicture[22];
                picture[5] = temppicture[7]; picture[6] = temppicture[9]; picture[7] = temppicture[10]; picture[8] = temppicture[12]; picture[9] = temppicture[8];
                picture[10] = temppicture[16]; picture[11] = temppicture[20]; picture[12] = temppicture[3]; picture[13] = temppicture[4]; picture[14] = temppicture[1];
                picture[15] = temppicture[6]; picture[16] = temppicture[11]; picture[17] = temppicture[25]; picture[18] = temppicture[13]; picture[19] = temppicture[14];
                picture[20] = temppicture[21]; picture[21] = temppicture[15]; picture[22] = temppicture[24]; picture[23] = temppicture[23]; picture[24] = temppicture[19];
                picture[25] = temppicture[17];
                for (int x = 0; x < temppicture.Length; x++) { temppicture[x] = null; }
                break;
            case 3:
                picture[0] = temppicture[0]; picture[1] = temppicture[23]; picture[2] = temppicture[12]; picture[3] = temppicture[18]; picture[4] = temppicture[9];
                picture[5] = temppicture[6]; picture[6] = temppicture[17]; picture[7] = temppicture[15]; picture[8] = temppicture[2]; picture[9] = temppicture[22];
                picture[10] = temppicture[5]; picture[11] = temppicture[1]; picture[12] = temppicture[20]; picture[13] = temppicture[11]; picture[14] = temppicture[14];
                picture[15] = temppicture[10]; picture[16] = temppicture[19]; picture[17] = temppicture[21]; picture[18] = temppicture[7]; picture[19] = temppicture[4];
                picture[20] = temppicture[24]; picture[21] = temppicture[3]; picture[22] = temppicture[8]; picture[23] = temppicture[16]; picture[24] = temppicture[13];
                picture[25] = temppicture[25];
                for (int x = 0; x < temppicture.Length; x++) { temppicture[x] = null; }
                break;
            case 4:
                picture[0] = temppicture[0]; picture[1] = temppicture[7]; picture[2] = temppicture[11]; picture[3] = temppicture[21]; picture[4] = temppicture[2];
                picture[5] = temppicture[16]; picture[6] = temppicture[18]; picture[7] = temppicture[23]; picture[8] = temppicture[3]; picture[9] = temppicture[25];
                picture[10] = temppicture[24]; picture[11] = temppicture[14]; picture[12] = temppicture[4]; picture[13] = temppicture[10]; picture[14] = temppicture[20];
                picture[15] = temppicture[1]; picture[16] = temppicture[22]; picture[17] = temppicture[19]; picture[18] = temppicture[6]; picture[19] = temppicture[15];
                picture[20] = temppicture[8]; picture[21] = temppicture[17]; picture[22] = temppicture[5]; picture[23] = temppicture[13]; picture[24] = temppicture[12];
                picture[25] = temppicture[9];
                for (int x = 0; x < temppicture.Length; x++) { temppicture[x] = null; }
                break;
            case 5:
                picture[0] = temppicture[0]; picture[1] = temppicture[18]; picture[2] = temppicture[17]; picture[3] = temppicture[23]; picture[4] = temppicture[15];
                picture[5] = temppicture[10]; picture[6] = temppicture[20]; picture[7] = temppicture[6]; picture[8] = temppicture[2]; picture[9] = temppicture[16];
                picture[10] = temppicture[12]; picture[11] = temppicture[3]; picture[12] = temppicture[9]; picture[13] = temppicture[22]; picture[14] = temppicture[25];
                picture[15] = temppicture[4]; picture[16] = temppicture[13]; picture[17] = temppicture[5]; picture[18] = temppicture[8]; picture[19] = temppicture[21];
                picture[20] = temppicture[1]; picture[21] = temppicture[14]; picture[22] = temppicture[7]; picture[23] = temppicture[24]; picture[24] = temppicture[11];
                picture[25] = temppicture[19];
                for (int x = 0; x < temppicture.Length; x++) { temppicture[x] = null; }
                break;
            case 6:
                picture[0] = temppicture[0]; picture[1] = temppicture[27]; picture[2] = temppicture[3]; picture[3] = temppicture[5]; picture[4] = temppicture[40];
                picture[5] = temppicture[11]; picture[6] = temppicture[14]; picture[7] = temppicture[20]; picture[8] = temppicture[25]; picture[9] = temppicture[37];
                picture[10] = temppicture[42]; picture[11] = temppicture[15]; picture[12] = temppicture[8]; picture[13] = temppicture[44]; picture[14] = temppicture[22];
                picture[15] = temppicture[60]; picture[16] = temppicture[32]; picture[17] = temppicture[19]; picture[18] = temppicture[29]; picture[19] = temppicture[1];
                picture[20] = temppicture[41]; picture[21] = temppicture[45]; picture[22] = temppicture[7]; picture[23] = temppicture[48]; picture[24] = temppicture[31];
                picture[25] = temppicture[18];
                for (int x = 0; x < temppicture.Length; x++) { temppicture[x] = null; }
                break;
            case 7:
                picture[0] = temppicture[0]; picture[1] = temppicture[30]; picture[2] = temppicture[48]; picture[3] = temppicture[17]; picture[4] = temppicture[25];
                picture[5] = temppicture[11]; picture[6] = temppicture[5]; picture[7] = temppicture[16]; picture[8] = temppicture[2]; picture[9] = temppicture[50];
                picture[10] = temppicture[24]; picture[11] = temppicture[44]; picture[12] = temppicture[1]; picture[13] = temppicture[3]; picture[14] = temppicture[7];
                picture[15] = temppicture[40]; picture[16] = temppicture[14]; picture[17] = temppicture[53]; picture[18] = temppicture[21]; picture[19] = temppicture[8];
                picture[20] = temppicture[38]; picture[21] = temppicture[37]; picture[22] = temppicture[13]; picture[23] = temppicture[19]; picture[24] = temppicture[59];
                picture[25] = temppicture[32];
                for (int x = 0; x < temppicture.Length; x++) { temppicture[x] = null; }
                break;
            case 8:
                picture[0] = temppicture[0]; picture[1] = temppicture[52]; picture[2] = temppicture[44]; picture[3] = temppicture[27]; picture[4] = temppicture[39];
                picture[5] = temppicture[18]; picture[6] = temppicture[51]; picture[7] = temppicture[40]; picture[8] = temppicture[14]; picture[9] = temppicture[24];
                picture[10] = temppicture[53]; picture[11] = temppicture[21]; picture[12] = temppicture[34]; picture[13] = temppicture[47]; picture[14] = temppicture[9];
                picture[15] = temppicture[1]; picture[16] = temppicture[33]; picture[17] = temppicture[17]; picture[18] = temppicture[4]; picture[19] = temppicture[8];
                picture[20] = temppicture[22]; picture[21] = temppicture[32]; picture[22] = temppicture[42]; picture[23] = temppicture[56]; picture[24] = temppicture[25];
                picture[25] = temppicture[30];
                for (int x = 0; x < temppicture.Length; x++) { temppicture[x] = null; }
                break;
            case 9:
                picture[0] = temppicture[0]; picture[1] = temppicture[40]; picture[2] = temppicture[1]; picture[3] = temppicture[25]; picture[4] = temppicture[42];
                picture[5] = temppicture[3]; picture[6] = temppicture[18]; picture[7] = temppicture[27]; picture[8] = temppicture[7]; picture[9] = temppicture[16];
                picture[10] = temppicture[47]; picture[11] = temppicture[50]; picture[12] = temppicture[4]; picture[13] = temppicture[45]; picture[14] = temppicture[37];
                picture[15] = temppicture[52]; picture[16] = temppicture[9]; picture[17] = temppicture[23]; picture[18] = temppicture[35]; picture[19] = temppicture[5];
                picture[20] = temppicture[53]; picture[21] = temppicture[29]; picture[22] = temppicture[8]; picture[23] = temppicture[34]; picture[24] = temppicture[55];
                picture[25] = temppicture[30];
                for (int x = 0; x < temppicture.Length; x++) { temppicture[x] = null; }
                break;
            case 10:
                picture[0] = temppicture[0]; picture[1] = temppicture[17]; picture[2] = temppicture[42]; picture[3] = temppicture[56]; picture[4] = temppicture[14];
                picture[5] = temppicture[18]; picture[6] = temppicture[45]; picture[7] = temppicture[12]; picture[8] = temppicture[26]; picture[9] = temppicture[22];
                picture[10] = temppicture[59]; picture[11] = temppicture[2]; picture[12] = temppicture[9]; picture[13] = temppicture[47]; picture[14] = temppicture[61];
                picture[15] = temppicture[27]; picture[16] = temppicture[50]; picture[17] = temppicture[7]; picture[18] = temppicture[31]; picture[19] = temppicture[51];
                picture[20] = temppicture[11]; picture[21] = temppicture[5]; picture[22] = temppicture[34]; picture[23] = temppicture[54]; picture[24] = temppicture[1];
                picture[25] = temppicture[39];
                for (int x = 0; x < temppicture.Length; x++) { temppicture[x] = null; }
                break;
        }
    }
    int givemenumber()
    {
        int x = 0;
        // Draws an id from 1 to skokoicheek/2 and accepts it if fewer than two earlier slots hold
        // it, so with enough draws each id lands on exactly two panels. With 6 panels and slots 1
        // to 5 holding 2, 1, 2, 3, 1, only 3 is accepted for slot 6. If 2000 draws fail, it
        // returns 0.
        for (int i = 0; i < 2000; i++)
        {
            int n = Random.Range(1, skokoicheek/2 + 1);
            // Scans slots 1 to skokoicheek-1. The slot being filled and later ones still hold the
            // default 0, which never equals a drawn id.
            for (int k = 1; k < skokoicheek; k++)
            {
                if (n == dopanel[k].pictname) { x++; }
            }
            if (x < 2)
            {
                return n;
            }
            else { x = 0; }
        }
        return 0;
    }




}
