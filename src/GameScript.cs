/*
 * Runs one basketball game scene. Start resets the shared static counters, reads settings from
 * PlayerPrefs and applies the stored mode through setGameMode, then schedules the once-a-second
 * clock and the ball drop. Each FixedUpdate first reads touches: a tap raycasts for a ball to
 * hold, moving the finger drags it sideways with the on-screen hands, and lifting it throws the
 * ball with a velocity change derived from the swipe. FixedUpdate then handles the static score
 * and miss flags, draws the practice scoreboard, and steps the start, countdown and end states,
 * which fade the music, save the score through insertScore and load the next scene. Many flags and
 * counters are static, so they keep their values across scene loads until Start resets them.
 */
using System;
using UnityEngine;

[Serializable]
public class GameScript : MonoBehaviour
{
    /// <summary>
    /// Bounds of the launch elevation in degrees; genShootAngle maps shootAngle from 0 to 1
    /// linearly between them.
    /// </summary>
    public static float minAngle = 40f;
    public static float maxAngle = 50f;
    /// <summary>
    /// Screen point around which initControls places the movement and rotation button rectangles.
    /// </summary>
    public static Vector2 centerControl = new Vector2(240.0f, 240.0f);
    /// <summary>
    /// Mode ids compared against gameMode. A gameMode of 0, the PlayerPrefs default when no mode is
    /// stored, matches none of them, so setGameMode sends it to its final branch.
    /// </summary>
    public static int threePointMode = 1;
    public static int horseMode = 2;
    public static int practiceMode = 3;
    public static int freeStyleMode = 4;
    public static int debugMode = 5;
    public static Vector2 batteryPowerButtonSize = new Vector2(24.0f, 12.0f);
    public static Vector2 powerButtonSize = new Vector2(46.0f, 36.0f);
    public GameObject ball;
    public GameObject playerCube;
    public GameObject target;
    public bool insertedScore;
    public Texture forwardButtonTexture;
    public Texture backButtonTexture;
    public Texture moveLeftButtonTexture;
    public Texture moveRightButtonTexture;
    public Texture rotateLeftButtonTexture;
    public Texture rotateRightButtonTexture;
    public Texture leftRightTexture;
    public Texture forwardBackTexture;
    public Texture cameraImageTexture;
    public Texture basketballButtonTexture;
    public Camera sideCamera;
    public Texture powerMagUpButtonTexture;
    public Texture powerMagDownButtonTexture;
    public Texture powerButtonTexture;
    public Texture exitButtonTexture;
    public float targetHeight;
    public float playerHeight;
    public float xdistanceHeight;
    public bool movedForward;
    public bool movedBack;
    public bool movedLeft;
    public bool movedRight;
    public bool rotatedLeft;
    public bool rotatedRight;
    public GameObject good1Sound;
    public GameObject good2Sound;
    public GameObject good3Sound;
    public GameObject good4Sound;
    public GameObject threePointerSound;
    public GameObject downtownSound;
    public Rect forwardButtonRect;
    public Rect backButtonRect;
    public Rect moveLeftButtonRect;
    public Rect moveRightButtonRect;
    public Rect rotateLeftButtonRect;
    public Rect rotateRightButtonRect;
    public Rect moveLeftButtonTouchRect;
    public Rect moveRightButtonTouchRect;
    public Rect rotateLeftButtonTouchRect;
    public Rect rotateRightButtonTouchRect;
    public float forwardVelocity;
    public float backVelocity;
    public float rightVelocity;
    public float leftVelocity;
    public bool powerMagUp;
    public bool powerMagDown;
    public Rect powerMagUpButtonRect;
    public Rect powerMagDownButtonRect;
    /// <summary>
    /// Static one-shot flags raised outside FixedUpdate; FixedUpdate clears each one after it acts
    /// on it.
    /// </summary>
    public static bool toProcessScore;
    public static bool toProcessMiss;
    public static bool toProcessAirBall;
    public static bool toProcessBrick;
    public static bool toProcessDowntown;
    public static bool toPlayMissSound;
    public static bool toPlayGoodSound;
    public static bool toPlayBadSound;
    /// <summary>
    /// Power range for the current mode, written by setGameMode and read by genShootPower.
    /// </summary>
    public static float maxPower;
    public static float minPower;
    public int angleControl;
    public Light light1;
    public Light light2;
    public int quitDelay;
    public float delayNewBall;
    public bool gameEnding;
    public static bool timeToMove;
    public static int sound_setting;
    public int music_setting;
    public GameObject successSound;
    public GameObject whistleSound;
    public GameObject timeOutSound;
    public GameObject missSound;
    public GameObject warningSound;
    public GUIText FPSText;
    public GUIText ScoreBoardText;
    public GUIText TimeLeftText;
    public GUIText debugText;
    public bool quitGame;
    public bool nowQuit;
    public GameObject soundTrack1;
    public GameObject soundTrack2;
    public GameObject soundTrack;
    public static bool shotBall;
    public static int gameMode;
    public static int gameScore;
    public bool canMoveVert;
    public bool canMoveHorz;
    public bool canRotate;
    public float moveStep;
    public float powerStep;
    public static int consecutiveMisses;
    public static int consecutiveHits;
    public static int totalMissCounter;
    public static int totalHitsCounter;
    public bool timeOut;
    /// <summary>
    /// Float countdown in seconds, set by setGameMode and reduced in FixedUpdate in every mode
    /// except practice. It is separate from the integer timeleft that OnSecondTick counts down for
    /// the practice clock.
    /// </summary>
    public float timeLeft;
    public bool gameOver;
    public bool gameOn;
    public bool makeWhistle;
    /// <summary>
    /// Accumulates time before the game switches on; once it passes 1 second, FixedUpdate sets
    /// gameOn.
    /// </summary>
    public float delayGameStart;
    public float delayGameEnd;
    public float fpsTimer;
    public Vector2 centerScreen;
    public Vector2 buttonSize;
    public int playerShootAttempts;
    public static float shootAngle;
    public static float shootPower;
    public float xLowerBound;
    public float xUpperBound;
    public float zLowerBound;
    public float zUpperBound;
    public int numFrames;
    public Vector3 playerup;
    public Transform balldrop;
    public Transform balls;
    public GUITexture hands;
    public MeshRenderer ScoreOnesRenderer;
    public MeshRenderer ScoreTensRenderer;
    public MeshRenderer ClockOnesRenderer;
    public MeshRenderer ClockTensRenderer;
    public MeshRenderer ClockMinutesRenderer;
    public bool isClockRunning;
    public bool timeUp;
    /// <summary>
    /// Whole seconds left on the practice clock: 90 from Start, minus 1 each tick once
    /// isClockRunning is set.
    /// </summary>
    public int timeleft;
    /// <summary>
    /// Indexed by single digits 0 to 9 when the practice scoreboard is drawn, so each array needs
    /// at least ten textures.
    /// </summary>
    public Texture[] ClockDigitTextures;
    public Texture[] ScoreDigitTextures;
    public bool blewlastwhistle;
    public hoopmover thehoopmover;
    public bool calledhoopmover;
    public int ClockDigitOne;
    public int ClockMinutes;
    public int ClockTensDigit;
    public int ClockDigitFour;
    public string inputURL;
    private iPhoneKeyboard keyboard;
    public bool horizontalOrientation;
    public float fingerspeed1;
    public float fingerspeed2;
    public float fingerspeed3;
    public Vector2 fingerloc1;
    public Vector2 fingerloc2;
    public Vector2 fingerloc3;
    public float time1;
    public float time2;
    public float time3;
    /// <summary>
    /// Rigidbody of the ball most recently grabbed; it stays set after a throw, so later touch
    /// phases can still change its gravity.
    /// </summary>
    public Rigidbody theball;
    /// <summary>
    /// Swipe vector from touch-down to lift-off, scaled to about 0 to 1 before it becomes a
    /// velocity change.
    /// </summary>
    public Vector3 throwforce;
    public Vector3 speedtoapply;
    public Vector2 pixeldiff;
    public bool hitsomething;
    public bool first;
    /// <summary>
    /// Filled by the raycast when a touch begins; it is read only when hitsomething is true.
    /// </summary>
    public RaycastHit hit;
    /// <summary>
    /// True while a ball is held kinematically under the finger. The throw, a long stationary hold,
    /// or a failed grab clears it.
    /// </summary>
    public bool hasaball;
    /// <summary>
    /// Counts stationary touch readings in a row. Any touch in another phase resets it, and values
    /// over 100 drop the held ball.
    /// </summary>
    public int stacount;

    public GameScript()
    {
        // The constructor sets only these defaults. Start sets the per-game state later.
        this.canMoveHorz = true;
        this.centerScreen = new Vector2(240.0f, 160.0f);
        this.buttonSize = new Vector2(8.0f, 8.0f);
        this.inputURL = "http://www.unity3d.com";
        this.horizontalOrientation = true;
    }

    public virtual void gotohighscores()
    {
        // Loads the scene at build index 2. OnSecondTick schedules this call 3 seconds after
        // practice time runs out.
        Application.LoadLevel(2);
    }

    /// <summary>
    /// Called once a second by InvokeRepeating from Start. The whole-second clock only counts down
    /// after the first ball grab sets isClockRunning, and it is held at a floor of 0. Its end-of-time
    /// work is practice's end, so it runs in practice mode only; the other modes end in FixedUpdate.
    /// </summary>
    public virtual void OnSecondTick()
    {
        if (this.isClockRunning)
            this.timeleft--;
        if (this.timeleft < 0)
            this.timeleft = 0;
        // blewlastwhistle makes this end-of-practice block run once. The tick keeps running
        // afterward, with timeleft held at 0.
        if (this.timeleft == 0 && !this.blewlastwhistle && GameScript.gameMode == GameScript.practiceMode)
        {
            if (GameScript.sound_setting != 0)
            {
                Destroy(Instantiate(this.whistleSound, this.transform.position, Quaternion.identity), 3f);
            }
            this.blewlastwhistle = true;
            // In practice the saved result is consecutiveHits, not gameScore.
            this.insertScore(GameScript.consecutiveHits);
            PlayerPrefs.SetInt("currentscore", GameScript.consecutiveHits);
            this.Invoke("gotohighscores", 3f);
        }
        if (this.timeleft >= 0)
            return;
        this.timeUp = true;
    }

    public virtual void insertScore(int score)
    {
        // Five high-score slots per key prefix, stored as the prefix plus "score" plus the slot
        // index.
        int count = 5;
        // The key prefix is the current mode's title, as HiScoreGUI shows it, followed by the slot
        // index 0 to 4. Changing it orphans scores already saved on the device.
        string key = (GameScript.gameMode == GameScript.threePointMode ? "THREE POINT CHALLENGE " : GameScript.gameMode == GameScript.horseMode ? "HORSE CHALLENGE " : " Your Best Scores ") + "score";
        int index;
        // The array holds the new score plus the five stored ones. Sorting and reversing puts them
        // in descending order, and the loop below writes back the top five, dropping the lowest of
        // the six. For example, stored 50, 40, 30, 20, 10 and a new 35 become 50, 40, 35, 30, 20.
        UnityScript.Lang.Array array = new UnityScript.Lang.Array();
        array.Clear();
        array.push(score);
        print("I pushed a " + score);
        for (index = 0; index < count; ++index)
        {
            // A missing slot is created as 0, so the first saved score always lands in the list.
            if (!PlayerPrefs.HasKey(key + index))
                PlayerPrefs.SetInt(key + index, 0);
            array.push(PlayerPrefs.GetInt(key + index));
        }
        array.Sort();
        array.Reverse();
        print(array);
        for (index = 0; index < count; ++index)
            PlayerPrefs.SetInt(key + index, (int) array[index]);
    }

    public virtual float genShootPower()
    {
        // Uses a fixed fraction of 0.015 of the mode's range instead of shootPower. For
        // three-point mode that is 27 + 11 × 0.015 = 27.165.
        return (GameScript.maxPower - GameScript.minPower) * 0.015f + GameScript.minPower;
    }

    public virtual float genShootAngle()
    {
        // shootAngle is 0.5 after Start, which gives 40 + 10 × 0.5 = 45 degrees. Values outside 0
        // to 1 give angles outside the range.
        return (GameScript.maxAngle - GameScript.minAngle) * GameScript.shootAngle + GameScript.minAngle;
    }

    /// <summary>
    /// The cast to int drops the fraction, then the seconds are split into minutes and seconds. For
    /// example, 125.7 gives "02:05". Minutes are not capped, so 6000 seconds gives "100:00".
    /// </summary>
    public virtual string secondsToTimeString(float seconds)
    {
        int wholeSeconds = (int) seconds;
        int minutes = wholeSeconds / 60;
        int secondsOfMinute = wholeSeconds - minutes * 60;
        return GameScript.padNumber(minutes) + ":" + GameScript.padNumber(secondsOfMinute);
    }

    /// <summary>
    /// Pads to at least two digits, for example 7 gives "07". Numbers from 10 up are returned
    /// unchanged, so 123 gives "123".
    /// </summary>
    public static string padNumber(int n)
    {
        if (n >= 10)
            return "" + n;
        return "0" + n;
    }

    /// <summary>
    /// Left-pads with zeros to six digits, for example 42 gives "000042". Numbers of six or more
    /// digits are returned as they are.
    /// </summary>
    public static string padLargeNumber(int n)
    {
        if (n >= 10)
        {
            if (n >= 100)
            {
                if (n >= 1000)
                {
                    if (n >= 10000)
                    {
                        if (n >= 100000)
                            return "" + n;
                        return "0" + n;
                    }
                    return "00" + n;
                }
                return "000" + n;
            }
            return "0000" + n;
        }
        return "00000" + n;
    }

    /// <summary>
    /// All four edges count as inside, so a point exactly on the border is a hit.
    /// </summary>
    public virtual bool insideRect(Vector2 p, Rect r)
    {
        float x1 = r.x;
        float y1 = r.y;
        float x2 = r.x + r.width;
        float y2 = r.y + r.height;
        bool inside = p.x >= x1;
        if (inside)
            inside = p.y >= y1;
        if (inside)
            inside = p.x <= x2;
        if (inside)
            inside = p.y <= y2;
        return inside;
    }

    public virtual Rect RectAtCenter(int x1, int y1, int x2, int y2)
    {
        // The x and y passed in are the center. Integer division floors the half-size, so a width
        // of 25 starts 12 pixels left of the center.
        return new Rect(x1 - x2 / 2, y1 - y2 / 2, x2, y2);
    }

    public virtual Vector2 touchToScreen(Vector2 t)
    {
        // Flips y against a fixed 320-pixel height, for example touch y 20 becomes 300. Screens of
        // other heights are not scaled.
        return new Vector2(t.x, 320.0f - t.y);
    }

    /// <summary>
    /// The math is the same as in genShootingVelocity. sA is the elevation and pA the heading about
    /// the y axis, both in degrees. F times the cosine of sA is the horizontal part, which pA then
    /// splits into x (sine) and z (cosine). For example, F = 10, pA = 0 and sA = 45 give (0, 7.07,
    /// 7.07).
    /// </summary>
    public virtual Vector3 genShootingForce(float F, float pA, float sA)
    {
        Vector2 horizontalAndVertical = new Vector2(Mathf.Cos(sA * Mathf.Deg2Rad) * F, Mathf.Sin(sA * Mathf.Deg2Rad) * F);
        return new Vector3(Mathf.Sin(pA * Mathf.Deg2Rad) * horizontalAndVertical.x, horizontalAndVertical.y, Mathf.Cos(pA * Mathf.Deg2Rad) * horizontalAndVertical.x);
    }

    public virtual Vector3 genShootingVelocity(float V, float pA, float sA)
    {
        Vector2 horizontalAndVertical = new Vector2(Mathf.Cos(sA * Mathf.Deg2Rad) * V, Mathf.Sin(sA * Mathf.Deg2Rad) * V);
        return new Vector3(Mathf.Sin(pA * Mathf.Deg2Rad) * horizontalAndVertical.x, horizontalAndVertical.y, Mathf.Cos(pA * Mathf.Deg2Rad) * horizontalAndVertical.x);
    }

    public virtual void genRandomPlayerPosition()
    {
        this.clearAllMovements();
        // Picks a point uniformly in a random direction from the center of the bounds, within half
        // the span on each axis. For three-point mode, x falls in −20 to 20 and z in −27 to −18.
        // Abs keeps the span positive even if the bounds are given reversed. The height is left
        // unchanged.
        float xMiddle = (this.xUpperBound + this.xLowerBound) / 2f;
        float zMiddle = (this.zUpperBound + this.zLowerBound) / 2f;
        float xHalfRange = Mathf.Abs((this.xUpperBound - this.xLowerBound) / 2f);
        float zHalfRange = Mathf.Abs((this.zUpperBound - this.zLowerBound) / 2f);
        if (UnityEngine.Random.value < 0.5f)
            xHalfRange = -xHalfRange;
        if (UnityEngine.Random.value < 0.5f)
            zHalfRange = -zHalfRange;
        float xOffset = xHalfRange * UnityEngine.Random.value;
        float zOffset = zHalfRange * UnityEngine.Random.value;
        this.playerCube.transform.position = new Vector3(xMiddle + xOffset, this.playerCube.transform.position.y, zMiddle + zOffset);
    }

    public virtual void initDisplay()
    {
    }

    public virtual void initControls()
    {
        // With buttonSize 8×8 and center (240, 240), the forward button is 16×10 centered at (240,
        // 228), which is Rect(232, 223, 16, 10). The back button mirrors it below the center.
        this.forwardButtonRect = this.RectAtCenter((int) GameScript.centerControl.x, (int) (GameScript.centerControl.y - this.buttonSize.y * 1.5), (int) (this.buttonSize.x * 2.0), (int) (this.buttonSize.y * 1.25));
        this.backButtonRect = this.RectAtCenter((int) GameScript.centerControl.x, (int) (GameScript.centerControl.y + this.buttonSize.y * 1.5), (int) (this.buttonSize.x * 2.0), (int) (this.buttonSize.y * 1.25));
        // Side buttons are 24×8, centered 32 pixels left or right of the center: Rect(196, 236,
        // 24, 8) on the left. The touch rectangles below double the height to 16, making them
        // easier to hit. The rotate rectangles are placed on the same spots as the move ones.
        this.moveLeftButtonRect = this.RectAtCenter((int) (GameScript.centerControl.x - this.buttonSize.x * 4.0), (int) GameScript.centerControl.y, (int) (this.buttonSize.x * 3.0), (int) this.buttonSize.y);
        this.moveRightButtonRect = this.RectAtCenter((int) (GameScript.centerControl.x + this.buttonSize.x * 4.0), (int) GameScript.centerControl.y, (int) (this.buttonSize.x * 3.0), (int) this.buttonSize.y);
        this.moveLeftButtonTouchRect = this.RectAtCenter((int) (GameScript.centerControl.x - this.buttonSize.x * 4.0), (int) GameScript.centerControl.y, (int) (this.buttonSize.x * 3.0), (int) (this.buttonSize.y * 2.0));
        this.moveRightButtonTouchRect = this.RectAtCenter((int) (GameScript.centerControl.x + this.buttonSize.x * 4.0), (int) GameScript.centerControl.y, (int) (this.buttonSize.x * 3.0), (int) (this.buttonSize.y * 2.0));
        this.rotateLeftButtonRect = this.RectAtCenter((int) (GameScript.centerControl.x - this.buttonSize.x * 4.0), (int) GameScript.centerControl.y, (int) (this.buttonSize.x * 3.0), (int) this.buttonSize.y);
        this.rotateRightButtonRect = this.RectAtCenter((int) (GameScript.centerControl.x + this.buttonSize.x * 4.0), (int) GameScript.centerControl.y, (int) (this.buttonSize.x * 3.0), (int) this.buttonSize.y);
        this.rotateLeftButtonTouchRect = this.RectAtCenter((int) (GameScript.centerControl.x - this.buttonSize.x * 4.0), (int) GameScript.centerControl.y, (int) (this.buttonSize.x * 3.0), (int) (this.buttonSize.y * 2.0));
        this.rotateRightButtonTouchRect = this.RectAtCenter((int) (GameScript.centerControl.x + this.buttonSize.x * 4.0), (int) GameScript.centerControl.y, (int) (this.buttonSize.x * 3.0), (int) (this.buttonSize.y * 2.0));
    }

    public virtual void setGameMode(int m)
    {
        GameScript.gameMode = m;
        // 91 rather than 90, possibly so the display begins at a full 1:30. The last branch raises
        // it to 1000.
        this.timeLeft = 91f;
        if (GameScript.gameMode == GameScript.freeStyleMode)
        {
            this.xUpperBound = 20f;
            this.xLowerBound = -20f;
            this.zLowerBound = -35f;
            this.zUpperBound = 4f;
            this.canMoveVert = false;
            this.canMoveHorz = true;
            GameScript.minPower = 10f;
            GameScript.maxPower = 40f;
        }
        else if (GameScript.gameMode == GameScript.threePointMode)
        {
            GameScript.minPower = 27f;
            GameScript.maxPower = 38f;
            this.xLowerBound = -20f;
            this.xUpperBound = 20f;
            this.zLowerBound = -27f;
            this.zUpperBound = -18f;
            this.canMoveHorz = true;
            this.canMoveVert = false;
        }
        else
        {
            this.timeLeft = 1000f;
            this.xUpperBound = 20f;
            this.xLowerBound = -20f;
            this.zUpperBound = 10f;
            this.zLowerBound = -21f;
            this.canMoveVert = false;
            this.canMoveHorz = true;
            GameScript.minPower = 16f;
            GameScript.maxPower = 38f;
        }
    }

    public virtual void makeballs()
    {
        Instantiate(this.balls, this.balldrop.position, this.balldrop.rotation);
    }

    public virtual void Start()
    {
        this.calledhoopmover = false;
        this.blewlastwhistle = false;
        this.timeleft = 90;
        // The first tick comes 1 second after Start and then one every second. The clock does not
        // move until a ball is grabbed.
        this.InvokeRepeating("OnSecondTick", 1f, 1f);
        this.hasaball = false;
        // The ball drop is delayed 6 seconds after the scene starts.
        this.Invoke("makeballs", 6f);
        this.playerShootAttempts = 0;
        this.insertedScore = false;
        this.sideCamera.enabled = true;
        GameScript.sound_setting = PlayerPrefs.GetInt("sound_setting");
        this.music_setting = PlayerPrefs.GetInt("music_setting");
        this.angleControl = PlayerPrefs.GetInt("angle_control");
        // This second read, with default 1, overwrites the first one, so music is on when no
        // setting is stored.
        this.music_setting = PlayerPrefs.GetInt("music_setting", 1);
        this.canRotate = false;
        this.canMoveVert = false;
        this.canMoveHorz = true;
        this.initDisplay();
        this.initControls();
        this.delayNewBall = 60f;
        Vector3 position = this.playerCube.transform.position;
        position.y = 7f;
        this.playerCube.transform.position = position;
        GameScript.toProcessScore = false;
        GameScript.toProcessMiss = false;
        GameScript.timeToMove = false;
        GameScript.consecutiveHits = 0;
        GameScript.totalHitsCounter = 0;
        GameScript.totalMissCounter = 0;
        GameScript.consecutiveMisses = 0;
        this.moveStep = 0.5f;
        this.powerStep = 0.0025f;
        this.quitDelay = 0;
        this.delayGameEnd = 0f;
        this.gameOver = false;
        this.gameOn = false;
        GameScript.gameScore = 0;
        GameScript.shootAngle = 0.5f;
        GameScript.shootPower = 0.5f;
        this.numFrames = 0;
        this.movedForward = false;
        this.movedBack = false;
        this.movedLeft = false;
        this.movedRight = false;
        GameScript.gameScore = 0;
        this.quitGame = false;

        // Runs last, so its bounds, power range and timeLeft are what the game uses. Nothing else
        // in Start depends on them.
        this.setGameMode(PlayerPrefs.GetInt("gameMode"));
    }

    public virtual void @params()
    {
    }

    public virtual void updatePlayer()
    {
        print("inside update player");
    }

    public virtual void Awake()
    {
    }

    public virtual void clearAllMovements()
    {
        this.movedForward = false;
        this.movedBack = false;
        this.movedRight = false;
        this.movedLeft = false;
        this.rotatedLeft = false;
        this.rotatedRight = false;
        this.rotatedLeft = false;
        this.rotatedRight = false;
    }

    public virtual void processGameTouches()
    {
        for (int i = 0; i < Input.touchCount; ++i)
        {
            Touch touch = Input.GetTouch(i);
            // Each touch in each FixedUpdate counts, so two stationary fingers advance the counter
            // twice per step.
            if (touch.phase == TouchPhase.Stationary)
                this.stacount++;
            else
                this.stacount = 0;
            // After more than 100 stationary readings in a row, the held ball is released to fall
            // under gravity.
            if (this.stacount > 100)
            {
                this.hasaball = false;
                if (this.theball && this.theball.rigidbody)
                {
                    this.theball.rigidbody.isKinematic = false;
                    this.theball.rigidbody.useGravity = true;
                }
            }
            if (touch.phase == TouchPhase.Began)
            {
                if (!this.hasaball)
                {
                    // The ray is built from Input.mousePosition and reaches at most 100 units.
                    // Only a non-kinematic rigidbody tagged "ball" can be grabbed.
                    this.hitsomething = Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out this.hit, 100f);
                    if (this.hitsomething)
                    {
                        if (this.hit.rigidbody == null || this.hit.rigidbody.isKinematic)
                            this.hasaball = false;
                        else if (this.hit.transform.tag == "ball")
                        {
                            this.hasaball = true;
                            // The first grab starts the practice clock and triggers the hoop mover
                            // once.
                            this.isClockRunning = true;
                            if (!this.calledhoopmover)
                            {
                                this.thehoopmover.playerisactive();
                                this.calledhoopmover = true;
                            }
                            this.theball = this.hit.rigidbody;
                            if (this.theball.rigidbody != null)
                            {
                                this.theball.rigidbody.isKinematic = false;
                                this.theball.rigidbody.useGravity = true;
                            }
                            // Whatever the state before, the held ball ends kinematic with gravity
                            // off, so it follows the hands instead of falling.
                            this.theball.rigidbody.isKinematic = true;
                            this.theball.rigidbody.useGravity = false;
                            Vector3 ballPosition = this.theball.transform.position;
                            ballPosition.y = 7.6f;
                            this.theball.transform.position = ballPosition;
                            Vector3 grabHandsPosition = this.hands.transform.position;
                            // Hands x is the touch x as a fraction of the screen resolution width,
                            // times 0.9, minus 0.15. Ball x is that value × 2.4 − 0.75. A touch at
                            // mid-width gives hands 0.3 and ball −0.03. A touch at the left edge
                            // gives −0.15 and −1.11.
                            grabHandsPosition.x = touch.position.x / Screen.currentResolution.width * 0.9f - 0.15f;
                            this.hands.transform.position = grabHandsPosition;
                            ballPosition = this.theball.transform.position;
                            ballPosition.x = this.hands.transform.position.x * 2.4f - 0.75f;
                            this.theball.transform.position = ballPosition;
                            ballPosition = this.theball.transform.position;
                            ballPosition.z = 15.2f;
                            this.theball.transform.position = ballPosition;
                        }
                        else
                            this.hasaball = false;
                    }
                }
                // A new press always resets the swipe start point and time, whether or not a ball
                // was grabbed.
                this.fingerspeed1 = 0.0f;
                this.fingerloc1 = touch.position;
                this.time1 = Time.time;
                Vector3 handsPosition = this.hands.transform.position;
                handsPosition.x = touch.position.x / Screen.currentResolution.width * 0.9f - 0.15f;
                this.hands.transform.position = handsPosition;
            }
            else if (touch.phase == TouchPhase.Moved)
            {
                Vector3 handsPosition = this.hands.transform.position;
                handsPosition.x = touch.position.x / Screen.currentResolution.width * 0.9f - 0.15f;
                this.hands.transform.position = handsPosition;
                if (this.hasaball)
                {
                    Vector3 ballPosition = this.theball.transform.position;
                    ballPosition.x = this.hands.transform.position.x * 2.4f - 0.75f;
                    this.theball.transform.position = ballPosition;
                    ballPosition = this.theball.transform.position;
                    ballPosition.z = 15.2f;
                    this.theball.transform.position = ballPosition;
                }
                else if (this.theball != null && this.theball.rigidbody != null)
                    this.theball.rigidbody.useGravity = true;
            }
            else if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
            {
                // Lifting a finger always hands the ball back to physics, even if no throw
                // follows.
                if (this.theball != null && this.theball.rigidbody != null)
                {
                    this.theball.rigidbody.useGravity = true;
                    this.theball.rigidbody.isKinematic = false;
                }
                this.fingerloc2 = touch.position;
                this.time2 = Time.time;
                this.throwforce = this.fingerloc2 - this.fingerloc1;
                // Abs makes a downward swipe count as upward too. After clamping, y is divided by
                // 400 and x by 300. A swipe of 200 up and 150 right gives 0.5 and 0.5, so the
                // upward speed is 7.5.
                this.throwforce.y = Mathf.Abs(this.throwforce.y);
                if (this.throwforce.y > 400f)
                    this.throwforce.y = 400f;
                if (this.throwforce.x > 300f)
                    this.throwforce.x = 300f;
                this.throwforce.y = this.throwforce.y / 400f;
                this.throwforce.x = this.throwforce.x / 300f;
                this.speedtoapply.y = this.throwforce.y * 15f;
                if (this.theball != null && this.hasaball)
                {
                    // VelocityChange ignores mass. The scaled vertical swipe sets both the upward
                    // and the forward change, and the horizontal swipe fraction sets the sideways
                    // change. The example above gives (0.5, 7.5, 7.5).
                    this.theball.AddForce(this.throwforce.x, this.speedtoapply.y, this.speedtoapply.y, ForceMode.VelocityChange);
                    this.hasaball = false;
                }
            }
        }
    }

    public virtual float shootDistance()
    {
        // Distance is measured on the horizontal plane at the player's height, so the hoop's
        // height does not count.
        Vector3 targetAtPlayerHeight = new Vector3(this.target.transform.position.x, this.playerCube.transform.position.y, this.target.transform.position.z);
        return Mathf.Abs(Vector3.Distance(targetAtPlayerHeight, this.playerCube.transform.position));
    }

    public virtual void FixedUpdate()
    {
        // Touches are handled before the score flags, so a throw in this step affects the ball
        // before scoring is handled.
        this.processGameTouches();
        if (GameScript.toProcessMiss)
        {
            GameScript.toProcessMiss = false;
            GameScript.shotBall = false;
            if (GameScript.toProcessBrick)
                GameScript.toProcessBrick = false;
        }
        if (GameScript.toProcessScore)
        {
            GameScript.shotBall = false;
            GameScript.toProcessScore = false;
            if (GameScript.sound_setting != 0)
                Destroy(Instantiate(this.successSound, this.transform.position, Quaternion.identity), 3f);
            if (GameScript.gameMode == GameScript.freeStyleMode)
                GameScript.gameScore += (int) this.shootDistance() * 20 + (GameScript.consecutiveHits - 1) * 100;
            if (GameScript.gameMode == GameScript.threePointMode)
                GameScript.gameScore += 300 + (GameScript.consecutiveHits - 1) * 50;
        }
        if (GameScript.gameMode == GameScript.practiceMode)
        {
            // The cap at 99 keeps the tens digit within 0 to 9 as an index into the digit
            // textures.
            if (GameScript.consecutiveHits > 99)
                GameScript.consecutiveHits = 99;
            if (!this.timeUp)
            {
                this.ScoreOnesRenderer.materials[0].mainTexture = this.ScoreDigitTextures[GameScript.consecutiveHits % 10];
                this.ScoreTensRenderer.materials[0].mainTexture = this.ScoreDigitTextures[Mathf.FloorToInt(GameScript.consecutiveHits / 10)];
                // With timeleft 75: minutes 1, tens (75 − 60) / 10 = 1, ones 5, which shows 1:15.
                // 42 hits show tens 4 and ones 2.
                this.ClockMinutes = Mathf.FloorToInt(this.timeleft / 60);
                this.ClockTensDigit = Mathf.FloorToInt((this.timeleft - this.ClockMinutes * 60) / 10);
                this.ClockMinutesRenderer.materials[0].mainTexture = this.ClockDigitTextures[this.ClockMinutes];
                this.ClockTensRenderer.materials[0].mainTexture = this.ClockDigitTextures[this.ClockTensDigit];
                this.ClockOnesRenderer.materials[0].mainTexture = this.ClockDigitTextures[this.timeleft % 10];
                if (this.timeleft == 0)
                    this.timeUp = true;
            }
        }
        if (GameScript.timeToMove)
        {
            this.genRandomPlayerPosition();
            GameScript.timeToMove = false;
        }
        this.delayNewBall += Time.deltaTime;
        if (this.makeWhistle && GameScript.sound_setting != 0 && GameScript.gameMode == GameScript.practiceMode)
        {
            Destroy(Instantiate(this.whistleSound, this.transform.position, Quaternion.identity), 3f);
            this.makeWhistle = false;
        }
        if (!this.gameOn && !this.gameOver)
            this.delayGameStart += Time.deltaTime;
        // Practice forces the start delay past the threshold, so it switches on in its first step
        // with no wait.
        if (GameScript.gameMode == GameScript.practiceMode)
            this.delayGameStart = 2f;
        if (this.delayGameStart > 1f && !this.gameOn)
        {
            this.gameOn = true;
            this.delayGameStart = 0.0f;
            this.makeWhistle = true;
            // The track chosen here is the one faded and destroyed at game end. With music off,
            // soundTrack stays null and the end wait starts at once.
            if (this.music_setting != 0 && GameScript.gameMode != 0)
            {
                if (UnityEngine.Random.value > 0.5f)
                    this.soundTrack = (GameObject) Instantiate(this.soundTrack1, this.transform.position, Quaternion.identity);
                else
                    this.soundTrack = (GameObject) Instantiate(this.soundTrack2, this.transform.position, Quaternion.identity);
            }
        }
        if (this.timeLeft > 0f && this.gameOn)
        {
            if (GameScript.gameMode != GameScript.practiceMode)
                this.timeLeft -= Time.deltaTime;
            // Played once when under 10 seconds remain, and destroyed after the remaining time.
            if (this.timeLeft < 10f && !this.timeOut && GameScript.sound_setting != 0 && GameScript.gameMode != GameScript.practiceMode)
            {
                this.timeOut = true;
                this.warningSound = (GameObject) Instantiate(this.timeOutSound, this.transform.position, Quaternion.identity);
                Destroy(this.warningSound, this.timeLeft);
            }
        }
        else if (!this.gameOver && this.gameOn || this.quitGame)
        {
            if (GameScript.gameMode != GameScript.practiceMode)
            {
                this.gameOver = true;
                this.gameOn = false;
                this.makeWhistle = true;
            }
        }
        if (this.gameOver && !this.gameOn || this.quitGame)
        {
            if (this.warningSound != null)
                Destroy(this.warningSound);
            if (this.soundTrack != null && this.music_setting != 0)
            {
                // The volume drops 0.0075 per fixed step, so a full-volume track takes about 134
                // steps to fade before it is destroyed.
                if (this.soundTrack.audio.volume > 0f)
                    this.soundTrack.audio.volume -= 0.0075f;
                if (this.soundTrack.audio.volume <= 0f)
                    Destroy(this.soundTrack);
            }
            // A destroyed soundTrack reads as null only after Unity finishes destroying it, so the
            // 2-second wait starts after the fade completes.
            if (this.soundTrack == null)
            {
                this.delayGameEnd += Time.deltaTime;
                if (this.delayGameEnd >= 2f)
                {
                    // Practice, quitting, or a score of 0 go to the main menu without saving. Any
                    // other score is saved once and the high-score scene is loaded.
                    if (GameScript.gameMode == GameScript.practiceMode || this.quitGame || GameScript.gameScore == 0)
                    {
                        Application.LoadLevel("MainMenu_Scene");
                        return;
                    }
                }
                if (this.delayGameEnd >= 2f)
                {
                    if (!this.insertedScore)
                    {
                        this.insertScore(GameScript.gameScore);
                        PlayerPrefs.SetInt("currentscore", GameScript.gameScore);
                        this.insertedScore = true;
                    }
                    Application.LoadLevel("HiScore_Scene");
                }
            }
        }
    }

    public virtual void calculateFPS()
    {
        // numFrames counts frames, and both it and fpsTimer reset once a second has gone by.
        this.fpsTimer += Time.deltaTime;
        if (this.fpsTimer >= 1f)
        {
            this.numFrames = 0;
            this.fpsTimer = 0.0f;
        }
        else
            this.numFrames++;
    }

    public virtual void OnGUI()
    {
        // Screen.height minus Screen.height is 0, so the 50×32 button is centered 32 pixels from
        // the top, at one tenth of the width.
        if (GUI.Button(this.RectAtCenter(Screen.width / 10, Screen.height - Screen.height + 32, 50, 32), "BACK"))
        {
            // quitGame is set before the scene at build index 0 loads.
            this.quitGame = true;
            Application.LoadLevel(0);
        }
    }

    public virtual void shootBall()
    {
        this.playerShootAttempts++;
        this.forwardVelocity = 0.0f;
        this.backVelocity = 0.0f;
        this.leftVelocity = 0.0f;
        this.rightVelocity = 0.0f;
        // The ball spawns 1 unit above the player cube. Its launch heading is the cube's yaw, and
        // its power and angle come from genShootPower and genShootAngle.
        this.playerup = this.playerCube.transform.position;
        this.playerup.y = this.playerCube.transform.position.y + 1f;
        GameObject newBall = (GameObject) Instantiate(this.ball, this.playerup, Quaternion.identity);
        Vector3 velocity = this.genShootingVelocity(this.genShootPower(), this.playerCube.transform.eulerAngles.y, this.genShootAngle());
        // Each velocity axis gets a random offset in −0.1 to 0.1, so identical shots still vary
        // slightly.
        newBall.rigidbody.velocity = velocity + new Vector3(-0.1f + 0.2f * UnityEngine.Random.value, -0.1f + 0.2f * UnityEngine.Random.value, -0.1f + 0.2f * UnityEngine.Random.value);
        // Backspin about the x axis is the shot power times 3.
        newBall.rigidbody.angularVelocity = new Vector3(this.genShootPower() * 3f, 0.0f, 0.0f);
        GameScript.shotBall = true;
    }
}
