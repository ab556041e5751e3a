/*
 * Runs the level-complete screen. Awake requests a popup ad. Start sizes each named GUITexture
 * against a 1280x480 reference, places the buttons at off-screen start positions, and tweens the
 * buttons, title, star frame and earned stars into place over about 2.5 seconds. showRating turns
 * the finish time kept in camer into a level score of 200, 500 or 1000, reveals one star for each
 * threshold reached, and adds the score to the saved running total. Start then advances
 * Motorcycle_Controller.CurrentLevel, so the rating uses the finished level and Play uses the next
 * one. OnGUI draws both scores after about three seconds, and Update sends each left click to
 * loadonclick, which loads a scene or calls the ads manager.
 */
using UnityEngine;
using System.Collections;
using System;

public class textureAllign1 : MonoBehaviour {

    GUITexture Lcombg;
    GUITexture Lcombg1;
    GUITexture lBoard;
    GUITexture google;
    GUITexture achivements;
    GUITexture playBtn;
    GUITexture mGamesBtn;
    GUITexture ShareonFB;
    GUITexture LCscore;
    GUITexture LCtotalscore;
    GUITexture replaybtn;
    GUITexture Homebtn;
    GUITexture Stars;
    GUITexture sqbox;
    GUITexture starbox;
    GUITexture title;
    GUITexture starbox1, starbox2, starbox3;
    GUITexture lcstar1, lcstar2, lcstar3;
    GUITexture scoretext, Totaltext;
    /// <summary>
    /// Start positions in viewport units. Every _in vector lies outside the 0 to 1 range (x 1.37 or
    /// -0.39, or y -0.2), so these buttons begin off-screen. Clicks cannot land on them until their
    /// MoveTo tweens finish, at 1.9 s or 2.3 s after Start.
    /// </summary>
    Vector3 _inhomePos = new Vector3(0.23f, -0.2f, 1f);
    Vector3 _inplayBtnPos = new Vector3(1.37f, 0.4f, 1f);
    Vector3 _inreplaybtnPos = new Vector3(-0.39f, 0.4f, 1f);
    Vector3 _inmGamesBtnPos = new Vector3(0.40f, -0.2f, 1f);
    Vector3 _inShareonFBPos = new Vector3(0.57f, -0.2f, 1f);
    Vector3 _inlBoardpos = new Vector3(1.91f, 0.07f, 1f);
    Vector3 _inachivementspos = new Vector3(1.83f, 0.07f, 1f);
    Vector3 _ingooglepos = new Vector3(1.825f, 0.175f, 1f);
    /// <summary>
    /// Target positions for the tweens in Start. titlePos and starboxPos are also assigned directly
    /// before their tweens run, so the title and star frame start in place and only pop and fade in
    /// rather than slide.
    /// </summary>
    Vector3 titlePos = new Vector3(0.3f, 0.75f, 0f);
    Vector3 homePos = new Vector3(0.23f, 0.09f, 1f);
    Vector3 playBtnPos = new Vector3(0.61f, 0.4f, 1f);
    Vector3 replaybtnPos = new Vector3(0.15f, 0.4f, 1f);
    Vector3 mGamesBtnPos = new Vector3(0.40f, 0.09f, 1f);
    Vector3 _lBoardpos = new Vector3(0.91f, 0.07f, 1f);
    Vector3 _achivementspos = new Vector3(0.83f, 0.07f, 1f);
    Vector3 _googlepos = new Vector3(0.825f, 0.17f, 1f);
    Vector3 ScoretextPos = new Vector3(0.42f, 0.6f, 1f);
    Vector3 ShareonFBPos = new Vector3(0.57f, 0.09f, 1f);
    Vector3 sqboxPos = new Vector3(0.51f, 0.18f, 1f);
    Vector3 starboxPos = new Vector3(0.30f, 0.26f, 1f);
    Vector3 totalscorepos = new Vector3(0.65f, 0.40f, 2f);
    Vector3 scorepos = new Vector3(0.65f, 0.55f, 2f);

    private int increment = 0;
    public static string nextLevel;
    public static float score;
    private int _totalSecs;
    /// <summary>
    /// Set in showRating to 200, 500 or 1000 and drawn by OnGUI. It is static, so the last value
    /// stays readable through the class name after this screen is gone.
    /// </summary>
    public static int levelscore;
    public static bool levelcomplete;
    private int totalscore;
    public GUIStyle guiStyle;
    bool showscores = false;
    public static bool fromLevelComplete = false;
    /// <summary>
    /// Tint applied to the replay button in the same click that loads the replayed scene.
    /// </summary>
    public Color selectedOverColor;
    public static int nextlevel = 0;
    public int unlocklevel;

    void Awake()
    {
        // The ads calls in this class are skipped when no manager instance exists, so the screen
        // also works without ads.
        if (OBMENOAdsManager.Instance)
        {
            OBMENOAdsManager.Instance.ShowPopupAd(GameState.LEVEL_COMPLETE);
        }
    }

    void Start()
    {
        // GameObject.Find returns null for a missing name, and the next member access then throws,
        // ending Start early. Every name looked up in Start must exist in the scene.
        Lcombg = GameObject.Find("lcombg").gameObject.GetComponent<GUITexture>();
        // The background's inset is stretched to the full screen, whatever size the texture was
        // authored at.
        guiControl.buttoncalculations(Lcombg.gameObject.guiTexture.pixelInset.width, Lcombg.gameObject.guiTexture.pixelInset.height, 1280, 480);
        Lcombg.pixelInset = new Rect(0, 0, Screen.width, Screen.height);

        /******************************************Scrore text*****************/

        scoretext = GameObject.Find("ScoreText").gameObject.GetComponent<GUITexture>();
        guiControl.buttoncalculations(scoretext.gameObject.guiTexture.pixelInset.width, scoretext.gameObject.guiTexture.pixelInset.height, 1280, 480);  //setting the buttons to the new calculated values                  
        // buttoncalculations leaves its results in the shared statics ydashval and zval. It must
        // run for each element just before that element's inset is set, or the element takes the
        // previous element's sizes. Both width and height divide Screen.width, so with a zval of
        // 10 on a 1280-wide screen the height is 128 px at any screen height.
        scoretext.pixelInset = new Rect(0, 0, Screen.width / guiControl.ydashval, Screen.width / guiControl.zval);

        /******************************************Total text******************/

        Totaltext = GameObject.Find("TotalText").gameObject.GetComponent<GUITexture>();
        guiControl.buttoncalculations(Totaltext.gameObject.guiTexture.pixelInset.width, Totaltext.gameObject.guiTexture.pixelInset.height, 1280, 480);  //setting the buttons to the new calculated values                  
        Totaltext.pixelInset = new Rect(0, 0, Screen.width / guiControl.ydashval, Screen.width / guiControl.zval);

        /******************************************************************/

        title = GameObject.Find("LCTitle").gameObject.GetComponent<GUITexture>();
        // Placed at its target at once; the ScaleTo, MoveTo and FadeTo calls further down animate
        // it from there.
        title.transform.position = titlePos;
        guiControl.buttoncalculations(title.gameObject.guiTexture.pixelInset.width, title.gameObject.guiTexture.pixelInset.height, 1280, 480);  //setting the buttons to the new calculated values                  
        title.pixelInset = new Rect(0, 0, Screen.width / guiControl.ydashval, Screen.width / guiControl.zval);

        /*******************************************************************/

        Homebtn = GameObject.Find("Homebtn").gameObject.GetComponent<GUITexture>();
        Homebtn.transform.position = _inhomePos;
        guiControl.buttoncalculations(Homebtn.gameObject.guiTexture.pixelInset.width, Homebtn.gameObject.guiTexture.pixelInset.height, 1280, 480);  //setting the buttons to the new calculated values                  
        Homebtn.pixelInset = new Rect(0, 0, Screen.width / guiControl.ydashval, Screen.width / guiControl.zval);

        replaybtn = GameObject.Find("replay_btn").gameObject.GetComponent<GUITexture>();
        replaybtn.transform.position = _inreplaybtnPos;
        guiControl.buttoncalculations(replaybtn.gameObject.guiTexture.pixelInset.width, replaybtn.gameObject.guiTexture.pixelInset.height, 1280, 480);  //setting the buttons to the new calculated values                  
        replaybtn.pixelInset = new Rect(0, 0, Screen.width / guiControl.ydashval, Screen.width / guiControl.zval);

        playBtn = GameObject.Find("playbutton").gameObject.GetComponent<GUITexture>();
        playBtn.transform.position = _inplayBtnPos;
        guiControl.buttoncalculations(playBtn.gameObject.guiTexture.pixelInset.width, playBtn.gameObject.guiTexture.pixelInset.height, 1280, 480);  //setting the buttons to the new calculated values                  
        playBtn.pixelInset = new Rect(0, 0, Screen.width / guiControl.ydashval, Screen.width / guiControl.zval);

        mGamesBtn = GameObject.Find("Moregames").gameObject.GetComponent<GUITexture>();
        mGamesBtn.transform.position = _inmGamesBtnPos;
        guiControl.buttoncalculations(mGamesBtn.gameObject.guiTexture.pixelInset.width, mGamesBtn.gameObject.guiTexture.pixelInset.height, 1280, 480);  //setting the buttons to the new calculated values                  
        mGamesBtn.pixelInset = new Rect(0, 0, Screen.width / guiControl.ydashval, Screen.width / guiControl.zval);

        ShareonFB = GameObject.Find("ShareonFB").gameObject.GetComponent<GUITexture>();
        ShareonFB.transform.position = _inShareonFBPos;
        guiControl.buttoncalculations(ShareonFB.gameObject.guiTexture.pixelInset.width, ShareonFB.gameObject.guiTexture.pixelInset.height, 1280, 480);  //setting the buttons to the new calculated values                  
        ShareonFB.pixelInset = new Rect(0, 0, Screen.width / guiControl.ydashval, Screen.width / guiControl.zval);

        LCtotalscore = GameObject.Find("Totalscore").gameObject.GetComponent<GUITexture>();
        LCtotalscore.transform.position = totalscorepos;
        guiControl.buttoncalculations(LCtotalscore.gameObject.guiTexture.pixelInset.width, LCtotalscore.gameObject.guiTexture.pixelInset.height, 1280, 480);  //setting the buttons to the new calculated values                  
        LCtotalscore.pixelInset = new Rect(0, 0, Screen.width / guiControl.ydashval, Screen.width / guiControl.zval);

        starbox = GameObject.Find("starbox").gameObject.GetComponent<GUITexture>();
        starbox.transform.position = starboxPos;
        guiControl.buttoncalculations(starbox.gameObject.guiTexture.pixelInset.width, starbox.gameObject.guiTexture.pixelInset.height, 1280, 480);  //setting the buttons to the new calculated values                  
        starbox.pixelInset = new Rect(0, 0, Screen.width / guiControl.ydashval, Screen.width / guiControl.zval);

        // Preset star
        starbox1 = GameObject.Find("Lcstarbox1").gameObject.GetComponent<GUITexture>();
        guiControl.buttoncalculations(starbox1.gameObject.guiTexture.pixelInset.width, starbox1.gameObject.guiTexture.pixelInset.height, 1280, 480);  //setting the buttons to the new calculated values                  
        starbox1.pixelInset = new Rect(0, 0, Screen.width / guiControl.ydashval, Screen.width / guiControl.zval);


        starbox2 = GameObject.Find("Lcstarbox2").gameObject.GetComponent<GUITexture>();
        guiControl.buttoncalculations(starbox2.gameObject.guiTexture.pixelInset.width, starbox2.gameObject.guiTexture.pixelInset.height, 1280, 480);  //setting the buttons to the new calculated values                  
        starbox2.pixelInset = new Rect(0, 0, Screen.width / guiControl.ydashval, Screen.width / guiControl.zval);


        starbox3 = GameObject.Find("Lcstarbox3").gameObject.GetComponent<GUITexture>();
        guiControl.buttoncalculations(starbox3.gameObject.guiTexture.pixelInset.width, starbox3.gameObject.guiTexture.pixelInset.height, 1280, 480);  //setting the buttons to the new calculated values                  
        starbox3.pixelInset = new Rect(0, 0, Screen.width / guiControl.ydashval, Screen.width / guiControl.zval);

        lcstar1 = GameObject.Find("LCstar1").gameObject.GetComponent<GUITexture>();
        guiControl.buttoncalculations(lcstar1.gameObject.guiTexture.pixelInset.width, lcstar1.gameObject.guiTexture.pixelInset.height, 1280, 480);  //setting the buttons to the new calculated values                  
        lcstar1.pixelInset = new Rect(0, 0, Screen.width / guiControl.ydashval, Screen.width / guiControl.zval);

        lcstar2 = GameObject.Find("LCstar2").gameObject.GetComponent<GUITexture>();
        guiControl.buttoncalculations(lcstar2.gameObject.guiTexture.pixelInset.width, lcstar2.gameObject.guiTexture.pixelInset.height, 1280, 480);  //setting the buttons to the new calculated values                  
        lcstar2.pixelInset = new Rect(0, 0, Screen.width / guiControl.ydashval, Screen.width / guiControl.zval);

        lcstar3 = GameObject.Find("LCstar3").gameObject.GetComponent<GUITexture>();
        guiControl.buttoncalculations(lcstar3.gameObject.guiTexture.pixelInset.width, lcstar3.gameObject.guiTexture.pixelInset.height, 1280, 480);  //setting the buttons to the new calculated values                  
        lcstar3.pixelInset = new Rect(0, 0, Screen.width / guiControl.ydashval, Screen.width / guiControl.zval);


        // Share, More Games and Home slide in first, starting at 1.4 s. Replay and Play follow at
        // 1.8 s. Each move takes 0.5 s.
        iTween.MoveTo(ShareonFB.gameObject, iTween.Hash("x", ShareonFBPos.x, "y", ShareonFBPos.y, "z", ShareonFBPos.z, "time", 0.5, "delay", 1.4));
        iTween.MoveTo(mGamesBtn.gameObject, iTween.Hash("x", mGamesBtnPos.x, "y", mGamesBtnPos.y, "z", mGamesBtnPos.z, "time", 0.5, "delay", 1.4));
        iTween.MoveTo(replaybtn.gameObject, iTween.Hash("x", replaybtnPos.x, "y", replaybtnPos.y, "z", replaybtnPos.z, "time", 0.5, "delay", 1.8));
        iTween.MoveTo(playBtn.gameObject, iTween.Hash("x", playBtnPos.x, "y", playBtnPos.y, "z", playBtnPos.z, "time", 0.5, "delay", 1.8));
        iTween.MoveTo(Homebtn.gameObject, iTween.Hash("x", homePos.x, "y", homePos.y, "z", homePos.z, "time", 0.5, "delay", 1.4));

        // For a GUITexture the transform scale adds to the pixelInset size. Tweening the scale to
        // zero with an elastic ease makes the frame bounce down to the inset size set above.
        iTween.ScaleTo(starbox.gameObject, iTween.Hash("x", 0, "y", 0, "z", 0, "time", 0.5, "delay",
                0, "easetype", "EaseInOutElastic"));
        iTween.MoveTo(starbox.gameObject, iTween.Hash("x", starboxPos.x, "y", starboxPos.y, "z", starboxPos.z, "time", 0.2, "delay",
                0.5));
        // The star frame fades only to half alpha, while the title and score texts fade to full.
        iTween.FadeTo(starbox.gameObject, iTween.Hash("alpha", 0.5f, "time", 0.3, "delay", 0.1));

        // The title's pop begins at 2 s, after the buttons have started moving.
        iTween.ScaleTo(title.gameObject, iTween.Hash("x", 0, "y", 0, "z", 0, "time", 0.5, "delay",
                2, "easetype", "EaseInOutElastic"));
        iTween.MoveTo(title.gameObject, iTween.Hash("x", titlePos.x, "y", titlePos.y, "z", titlePos.z, "time", 0.2, "delay",
                2.5));
        iTween.FadeTo(title.gameObject, iTween.Hash("alpha", 1, "time", 0.3, "delay", 2.1));

        iTween.FadeTo(scoretext.gameObject, iTween.Hash("alpha", 1, "time", 0.3, "delay", 0.1));

        iTween.FadeTo(Totaltext.gameObject, iTween.Hash("alpha", 1, "time", 0.3, "delay", 0.1));

        // Runs before CurrentLevel is incremented below, so the time thresholds in showRating see
        // the level just finished.
        showRating();

        // Invoke finds ShowAdd by its name string, so renaming the method silently stops the ad.
        // The 2.3 s delay follows the button and title tweens.
        Invoke("ShowAdd", 2.3f);

        Motorcycle_Controller.CurrentLevel = Motorcycle_Controller.CurrentLevel + 1;


        // PlayerPrefs.GetInt returns 0 for a missing key, so the first completion always saves.
        // Example: finishing level 3 with 3 stored makes CurrentLevel 4, which is greater than 3,
        // so 4 is saved. The stored value never goes down.
        if (Motorcycle_Controller.CurrentLevel > PlayerPrefs.GetInt(gameEnum.LevelsUnlocked))
        {

            PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, Motorcycle_Controller.CurrentLevel);
        }

        // Clears this static flag on camer so that the next reader sees false.
        camer.savePoint1 = false;
    }

    /// <summary>
    /// Called only through the Invoke in Start. It shows the level-complete ad if a manager
    /// instance exists.
    /// </summary>
    void ShowAdd()
    {
        Debug.Log("show ad");
        if (OBMENOAdsManager.Instance)
        {

            OBMENOAdsManager.Instance.ShowAd(GameState.LEVEL_COMPLETE);
        }
    }

    void callingadd()
    {
    }

    void showRating()
    {
        // Makes the elapsed car time non-negative before storing it.
        _totalSecs = Math.Abs(JControlledCar.totalSeconds);
        MonoBehaviour.print("_totalSecs++++++" + camer.displayMinutes + "Sec" + camer.displaySeconds);

        // Levels 8 and up allow one full minute before the lowest score. Example, level 9 at 1 min
        // 40 s: displayMinutes 1 is not above 1 and displaySeconds 40 is not above 50, so the
        // score is 1000. Lower levels drop to 200 as soon as a minute is reached.
        if (Motorcycle_Controller.CurrentLevel >= 8)
        {
            if (camer.displayMinutes > 1)
            {
                levelscore = 200;
            }
            else if (camer.displayMinutes <= 1)
            {
                if (camer.displaySeconds > 50)
                {
                    levelscore = 500;
                }
                else
                {
                    levelscore = 1000;
                }
            }
        }
        else
        {
            // Below level 8, any time of a minute or more scores 200. Under a minute, more than 50
            // seconds scores 500 and 50 or fewer scores 1000. Example: level 3 at 0 min 55 s
            // scores 500.
            if (camer.displayMinutes >= 1)
            {
                levelscore = 200;
            }
            else
            {
                if (camer.displaySeconds > 50)
                {
                    levelscore = 500;
                }
                else
                {
                    levelscore = 1000;
                }
            }
        }





        // The checks are cumulative, not exclusive. A score of 500 passes the first two checks and
        // reveals stars one and two; 1000 reveals all three. The stars' fade delays step from 2.1
        // to 2.3 s so they appear in order.
        if (levelscore >= 200)
        {
            iTween.ScaleTo(lcstar1.gameObject, iTween.Hash("x", 0, "y", 0, "z", 0, "time", 0.5, "delay",
                    2, "easetype", "EaseInOutElastic"));
            iTween.FadeTo(lcstar1.gameObject, iTween.Hash("alpha", 1, "time", 0.3, "delay", 2.1));
            iTween.ScaleTo(starbox1.gameObject, iTween.Hash("x", 0, "y", 0, "z", 0, "time", 0.5, "delay",
                    2, "easetype", "EaseInOutElastic"));
            iTween.FadeTo(starbox1.gameObject, iTween.Hash("alpha", 1, "time", 0.3, "delay", 2.1));
        }
        if (levelscore >= 500)
        {
            iTween.ScaleTo(lcstar2.gameObject, iTween.Hash("x", 0, "y", 0, "z", 0, "time", 0.5, "delay",
                    2, "easetype", "EaseInOutElastic"));
            iTween.FadeTo(lcstar2.gameObject, iTween.Hash("alpha", 1, "time", 0.3, "delay", 2.2));

            iTween.ScaleTo(starbox2.gameObject, iTween.Hash("x", 0, "y", 0, "z", 0, "time", 0.5, "delay",
                   2, "easetype", "EaseInOutElastic"));
            iTween.FadeTo(starbox2.gameObject, iTween.Hash("alpha", 1, "time", 0.3, "delay", 2.1));
        }
        if (levelscore >= 1000)
        {
            iTween.ScaleTo(lcstar3.gameObject, iTween.Hash("x", 0, "y", 0, "z", 0, "time", 0.5, "delay",
                    2, "easetype", "EaseInOutElastic"));
            iTween.FadeTo(lcstar3.gameObject, iTween.Hash("alpha", 1, "time", 0.3, "delay", 2.3));

            iTween.ScaleTo(starbox3.gameObject, iTween.Hash("x", 0, "y", 0, "z", 0, "time", 0.5, "delay",
                    2, "easetype", "EaseInOutElastic"));
            iTween.FadeTo(starbox3.gameObject, iTween.Hash("alpha", 1, "time", 0.3, "delay", 2.1));
        }



        // Adds to the saved total each time Start runs, so replaying a level adds its score again.
        // Example: stored 1500 plus a level score of 500 saves 2000. totalscore is read back from
        // PlayerPrefs for OnGUI.
        PlayerPrefs.SetInt(gameEnum.Score, PlayerPrefs.GetInt(gameEnum.Score) + levelscore);
        totalscore = PlayerPrefs.GetInt(gameEnum.Score);
    }

    /// <summary>
    /// Polls the left mouse button each frame; a touch counts as a click through Unity's mouse
    /// emulation. The press position is passed on for the hit tests.
    /// </summary>
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            loadonclick(Input.mousePosition);
        }
    }

    void OnGUI()
    {
        // A new waitsc starts on every OnGUI call. showscores becomes true once the first one
        // finishes, about 3 s after the screen appears, and from then on both score labels are
        // drawn.
        StartCoroutine(waitsc(3f));
        if (showscores)
        {
            // The font size follows screen height. Example: a 480-px-high screen gives size 24.
            guiStyle.fontSize = Screen.height / 20;
            // GUI rects have their origin at the top left. On a 1280x480 screen the level score is
            // drawn near x 552, y 200, and the total below it near y 267. The 1000x1000 size only
            // keeps the label from clipping.
            GUI.Label(new Rect(Screen.width / 2.32f, Screen.height / 2.4f, 1000, 1000), levelscore.ToString(), guiStyle);
            GUI.Label(new Rect(Screen.width / 2.35f, Screen.height / 1.8f, 1000, 1000), totalscore.ToString(), guiStyle);
        }
    }

    IEnumerator waitsc(float seconds)
    {
        // Sets the content colour for the labels before waiting, so white is already set when
        // showscores turns on.
        GUI.contentColor = Color.white;
        yield return new WaitForSeconds(seconds);
        showscores = true;
    }

    void loadonclick(Vector2 position)
    {
        // Each button is tested on its own with no else, so a click inside overlapping rects would
        // run every matching action.
        if (playBtn.GetScreenRect().Contains(position))
        {
            if (OBMENOAdsManager.Instance)
            {
                OBMENOAdsManager.Instance.ShowAd(GameState.GAME_PLAY);

            }
            // CurrentLevel was already incremented in Start, so finishing Level3 sets Level4. The
            // name is built before loading vehicleselection.
            Levels.levelname = "Level" + Motorcycle_Controller.CurrentLevel;
            Application.LoadLevel("vehicleselection");
        }

        if (replaybtn.GetScreenRect().Contains(position))
        {
            replaybtn.guiTexture.color = selectedOverColor;
            // Loads whatever scene name Levels.levelname holds when the click happens.
            Application.LoadLevel(Levels.levelname);
        }

        if (Homebtn.GetScreenRect().Contains(position))
        {
            Application.LoadLevel("Menu");
        }

        // Both the hit and a live manager instance are required, so with no manager the click does
        // nothing.
        if (mGamesBtn.GetScreenRect().Contains(position) && OBMENOAdsManager.Instance)
        {
            OBMENOAdsManager.Instance.ShowMoreGames();
        }

        if (ShareonFB.GetScreenRect().Contains(position) && OBMENOAdsManager.Instance)
        {
            OBMENOAdsManager.Instance.Share();
        }
    }
}
