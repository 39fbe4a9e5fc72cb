/*
 * Runs an arithmetic puzzle game with Unity's immediate-mode GUI across three pages: a title page,
 * a page for choosing an operation, difficulty and timer, and the play page. Update runs the
 * per-frame logic for the current gameState, and OnGUI draws that same state and handles its
 * button presses, so both read and write the shared fields directly. For each level, setupLevel
 * rolls tile numbers and a target for the chosen operation and places the tiles using one of three
 * layouts. The player then taps tiles to apply them to a running number until it equals the
 * target. When the timer is on, a draining meter ends the run, and the highest level reached is
 * saved in PlayerPrefs per operation and difficulty.
 */
using UnityEngine;

public class logicscript : MonoBehaviour {


    public GUIStyle backIconStyle;
    public GUIStyle exitButtonStyle;
    public GUIStyle removeAdsStyle;
    public GUIStyle highscoresmallStyle;

    public Texture timerOnTex;
    public Texture timerOffTex;

    public GUIStyle helpButtonStyle;

    public AudioSource buttonClickSound;
    public AudioSource numberPressSound;
    public AudioSource currScoreSound;
    public AudioSource goalReachedSound;

    public GUIStyle highScoreStyle;
	public GUIStyle gameTimerBG;
	public GUIStyle gameTimerColor;
	public GUIStyle diffTextStyle;

	public Texture diffButtonSel;
	public Texture diffButton;

	public Texture titleImg;
	public Texture bgPanel;
	public GUIStyle playButtonStyle, homeButtonStyle, titleStyle,subtitleStyle;

	public Texture resetIcon;
	public GUIStyle resetStyle;

	/// <summary>
	/// The number the player must reach. It is built from the first few tile values in
	/// calculateGoalScores, or picked from one tile in division mode.
	/// </summary>
	private long goalScore;
	private Vector3 goalPos;

	/// <summary>
	/// Values of the up to ten number tiles for the current level. Only the first levelNumTiles are
	/// drawn and tappable; the rest are rolled but never shown.
	/// </summary>
	private int[] spotTiles;
	private Vector3[] spotTilesPos;
	/// <summary>
	/// True while a tile is still available to tap. A tap clears it, and resetGame sets all of them
	/// back to true.
	/// </summary>
	private bool[] spotTileStatus;
	/// <summary>
	/// True while a tapped tile is animating toward goalPos. It is cleared once the tile is within
	/// half a tile of that point.
	/// </summary>
	private bool[] moveTileStatus;
	private Vector3[] moveTilePos;
	public GUIStyle numStyle, goalScoreStyle, goalNumStytle;



	public GUIStyle gameOverNumStyle, gameOverTextStyle,helpTextStyle;

	/// <summary>
	/// How many tiles are shown this level, from 3 up to 10. setNumTilesOnScreen sets it from
	/// difficulty, level and operation.
	/// </summary>
	int levelNumTiles = 2;
	/// <summary>
	/// Page selector shared by Update and OnGUI: 0 is the title page, 1 is selection, 2 is play.
	/// </summary>
	int gameState = 0;
	/// <summary>
	/// 1, 2 or 3 for Easy, Medium and Hard. It is read from the "DIFFTYPE" preference, and every
	/// branch treats any other value as Hard.
	/// </summary>
	int difficultyState = 1;
	/// <summary>
	/// How many trailing tiles among the shown ones are left out of the target. Changing this
	/// cutoff changes how many decoys the player sees.
	/// </summary>
	int numErrorTiles = 1;
	/// <summary>
	/// Product of every shown tile in division mode. It becomes the starting number so that
	/// dividing by tiles can walk down to the target.
	/// </summary>
	long _divScore = 1;


	// Pairs data
	// Pair 1.
	float[] xPair1, yPair1;

	// Pair 2.
	float[] xPair2, yPair2;
	// Pair 3.
	float[] xPair3, yPair3;
	/// <summary>
	/// Starting value of the running number for this level, used by resetGame to rewind a level
	/// without rerolling it.
	/// </summary>
	long originalCurrScore = 0;
	/// <summary>
	/// Selects one of three position tables (0, 1, 2). It advances after each level, so the layout
	/// rotates from level to level.
	/// </summary>
	int pairNum;

	/// <summary>
	/// Current level within a run. It is also the score shown and the value saved as a high score.
	/// </summary>
	int gameLevelNum;
	/// <summary>
	/// Set when the running number meets the target. While set, tile taps are ignored and a
	/// 1.5-second delay runs before the next level.
	/// </summary>
	bool levelOverStatus = false;
	float levelOverDelayTimer;

	int lastHighScore;

	bool gameTimerStatus = true;

	bool gameOverStatus = false;
	float gameOverTimer = 0;

	/// <summary>
	/// Start offsets for the title-page slide animations. They begin off screen, at multiples of
	/// the screen size, and are eased toward their resting positions each frame.
	/// </summary>
	float titleimgW = Screen.width * 1.5f, brainbuzzW = -Screen.width * 1.5f, mathW = Screen.width * 1.5f, scoreTextW = Screen.width * 1.5f, scoreBGW = -Screen.width * 2.0f, highscoreTextW = Screen.width * 1.75f;
	float  playH = Screen.height * 1.3f;
	/// <summary>
	/// Seconds spent on the title page. Below 5 the intro plays, from 5 the title text slides in,
	/// and at 6 it is held while the Play button appears.
	/// </summary>
	float titleTimer = 0;

	public GUIStyle blackBGSTyle;
	bool showHelpPopupStatus = false;

	float tileSize;
	float goalTileSize;
	float blackBGW = -Screen.width * 2.0f;

	/// <summary>
	/// 0 until the player dismisses the first in-game help message. While it is 0, play logic is
	/// paused and tiles are not drawn as buttons.
	/// </summary>
	int doonceHelpIngameStatus = 0;

	/// <summary>
	/// Difficulty highlighted on the selection page. Start and the tap handlers keep it equal to
	/// the saved "DIFFTYPE".
	/// </summary>
	int buttonDiffIndex = 0;

	public GUIStyle plusIconStyle, minusIconStyle, multiplyIconStyle, divideIconStyle;

	/// <summary>
	/// Chosen operation: 1 add, 2 subtract, 3 multiply, 4 divide. Level generation, scoring and the
	/// high-score keys all switch on it.
	/// </summary>
	int selectionNum;
	/// <summary>
	/// Fraction of the meter drained per second. processSelectionPage sets it from the difficulty.
	/// </summary>
	float gametimerSpeed;
	int touchTileCount;
	/// <summary>
	/// Remaining time meter from 0 to 1. It drains during play, and resetGame refunds part of it.
	/// </summary>
	float fillMeterVal = 1.0f;

	/// <summary>
	/// Off-screen start heights for the four operation buttons. processTitlePage moves them back
	/// below the screen before each visit to the selection page.
	/// </summary>
	float button1_y = Screen.width * 1.2f, button2_y = Screen.width * 1.15f, button3_y = Screen.width * 1.25f, button4_y = Screen.width * 1.3f;

	/// <summary>
	/// Unity calls this once before the first frame. It loads saved settings and sizes fonts and
	/// tiles from the current screen.
	/// </summary>
	private void Start(){

		// A missing key reads as 0, so on first launch this writes defaults: Easy difficulty and
		// the timer on.
		if (PlayerPrefs.GetInt("FIRSTTIMECHECK") == 0) {
			PlayerPrefs.SetInt ("FIRSTTIMECHECK", 1);
			PlayerPrefs.SetInt ("DIFFTYPE", 1);
			gameTimerStatus = true;
			PlayerPrefs.SetInt ("GAMETIMERMODE", 1);
		}
			

		if (PlayerPrefs.GetInt ("GAMETIMERMODE")==1) {
			gameTimerStatus = true;
		}else{
			gameTimerStatus = false;
		}
		
		// Stays 0 until the in-game help has been dismissed once on this device, after which play
		// starts without it.
		doonceHelpIngameStatus = PlayerPrefs.GetInt("doonceHelpIngameStatus");


		difficultyState = PlayerPrefs.GetInt ("DIFFTYPE");

		buttonDiffIndex = difficultyState;

		// Moving tiles fly to this point, and the running number is drawn there, at 40% of the
		// width and height.
		goalPos.x = Screen.width * 0.4f;
		goalPos.y = Screen.height * 0.4f;
		goalPos.z = 0;

		// Tile size follows the screen height, and most font sizes below derive from it or from
		// the width. For example, a 1920-pixel-tall screen gives 230.4-pixel tiles and 144-pixel
		// tile digits.
		tileSize = Screen.height * 0.12f;
		goalTileSize = tileSize* 1.25f;

		spotTiles = new int[10];
		spotTilesPos = new Vector3[10];
		spotTileStatus = new bool[10];

		moveTileStatus = new bool[10];
		moveTilePos = new Vector3[10];


		titleStyle.fontSize = Mathf.RoundToInt(Screen.width * 0.13f / 0.7f);
		subtitleStyle.fontSize = Mathf.RoundToInt(Screen.width * 0.13f / 1f);
		playButtonStyle.fontSize = Mathf.RoundToInt(Screen.width * 0.13f / 1f);

		goalScoreStyle.fontSize = Mathf.RoundToInt(Screen.width * 0.13f / 0.9f);

		numStyle.fontSize = Mathf.RoundToInt(tileSize / 1.6f);
		goalNumStytle.fontSize = Mathf.RoundToInt(Screen.width * 0.13f / 1.2f);

		gameOverNumStyle.fontSize = Mathf.RoundToInt(tileSize / 1.0f);
		diffTextStyle.fontSize = Mathf.RoundToInt(Screen.width * 0.13f / 1.8f);

		gameOverTextStyle.fontSize = Mathf.RoundToInt(tileSize / 1.0f);
		highScoreStyle.fontSize = Mathf.RoundToInt(tileSize/2.2f);
		helpTextStyle.fontSize = Mathf.RoundToInt(tileSize/3.0f);
		highscoresmallStyle.fontSize = Mathf.RoundToInt(tileSize/4.0f);
		removeAdsStyle.fontSize = Mathf.RoundToInt(Screen.width * 0.13f / 1.6f);

	}

	/// <summary>
	/// Fills three ten-entry tables of tile positions as screen fractions. setupLevel reads the
	/// table chosen by pairNum, indexing x and y with the same tile index.
	/// </summary>
	private void setupPairs(){

		xPair1 = new float[10];
		yPair1 = new float[10];

		xPair2 = new float[10];
		yPair2 = new float[10];
		xPair3 = new float[10];
		yPair3 = new float[10];

		// Each block writes ten entries by stepping i. Entry i gives the top-left corner of tile
		// i's button.
		int i = 0;
		xPair1 [i] = Screen.width * 0.6f;i++;
		xPair1 [i] = Screen.width * 0.15f;i++;
		xPair1 [i] = Screen.width * 0.50f;i++;
		xPair1 [i] = Screen.width * 0.15f;i++;
		xPair1 [i] = Screen.width * 0.25f;i++;
		xPair1 [i] = Screen.width * 0.30f;i++;

		xPair1 [i] = Screen.width * 0.75f;i++;
		xPair1 [i] = Screen.width * 0.60f;i++;
		xPair1 [i] = Screen.width * 0.75f;i++;
		xPair1 [i] = Screen.width * 0.14f;i++;

		i = 0;
		yPair1 [i] = Screen.height * 0.2f;i++;
		yPair1 [i] = Screen.height * 0.3f;i++;
		yPair1 [i] = Screen.height * 0.57f;i++;
		yPair1 [i] = Screen.height * 0.62f;i++;
		yPair1 [i] = Screen.height * 0.75f;i++;

		yPair1 [i] = Screen.height * 0.15f;i++;
		yPair1 [i] = Screen.height * 0.40f;i++;
		yPair1 [i] = Screen.height * 0.75f;i++;
		yPair1 [i] = Screen.height * 0.60f;i++;
		yPair1 [i] = Screen.height * 0.45f;i++;

		i = 0;
		xPair2 [i] = Screen.width * 0.30f;i++;
		xPair2 [i] = Screen.width * 0.70f;i++;
		xPair2 [i] = Screen.width * 0.15f;i++;
		xPair2 [i] = Screen.width * 0.15f;i++;
		xPair2 [i] = Screen.width * 0.70f;i++;

		xPair2 [i] = Screen.width * 0.50f;i++;
		xPair2 [i] = Screen.width * 0.15f;i++;
		xPair2 [i] = Screen.width * 0.35f;i++;
		xPair2 [i] = Screen.width * 0.75f;i++;
		xPair2 [i] = Screen.width * 0.60f;i++;

		i = 0;
		yPair2 [i] = Screen.height * 0.2f;i++;
		yPair2 [i] = Screen.height * 0.45f;i++;
		yPair2 [i] = Screen.height * 0.35f;i++;
		yPair2 [i] = Screen.height * 0.7f;i++;
		yPair2 [i] = Screen.height * 0.3f;i++;

		yPair2 [i] = Screen.height * 0.25f;i++;
		yPair2 [i] = Screen.height * 0.55f;i++;
		yPair2 [i] = Screen.height * 0.65f;i++;
		yPair2 [i] = Screen.height * 0.7f;i++;
		yPair2 [i] = Screen.height * 0.6f;i++;

		i = 0;
		xPair3 [i] = Screen.width * 0.55f;i++;
		xPair3 [i] = Screen.width * 0.1f;i++;
		xPair3 [i] = Screen.width * 0.60f;i++;
		xPair3 [i] = Screen.width * 0.65f;i++;
		xPair3 [i] = Screen.width * 0.4f;i++;

		xPair3 [i] = Screen.width * 0.3f;i++;
		xPair3 [i] = Screen.width * 0.2f;i++;
		xPair3 [i] = Screen.width * 0.10f;i++;
		xPair3 [i] = Screen.width * 0.25f;i++;
		xPair3 [i] = Screen.width * 0.7f;i++;

		i = 0;
		yPair3 [i] = Screen.height * 0.2f;i++;
		yPair3 [i] = Screen.height * 0.5f;i++;
		yPair3 [i] = Screen.height * 0.72f;i++;
		yPair3 [i] = Screen.height * 0.35f;i++;
		yPair3 [i] = Screen.height * 0.70f;i++;

		yPair3 [i] = Screen.height * 0.55f;i++;
		yPair3 [i] = Screen.height * 0.72f;i++;
		yPair3 [i] = Screen.height * 0.35f;i++;
		yPair3 [i] = Screen.height * 0.25f;i++;
		yPair3 [i] = Screen.height * 0.6f;i++;

	}

	long currScore = 0;
	/// <summary>
	/// Sets the starting running number for the operation. It runs in setupLevel before
	/// gameLevelNum is incremented, so the first level uses the level-0 row, which is the ≤5 band.
	/// </summary>
	private void setupGoalScores(){

		// Addition starts from 0. For multiplication this 0 is later replaced by 1 in
		// setNumTilesOnScreen and resetGame.
		if (selectionNum == 1 || selectionNum == 3) {
			currScore = 0;
		}

		// Subtraction starts from a random number and the target is that number minus some tiles.
		// Random.Range with integers excludes the maximum, so (8, 15) yields 8 to 14.
		if (selectionNum == 2) {

			if (difficultyState == 1) {
				if (gameLevelNum <= 5) {
					currScore = Random.Range (8, 15);
				}
				if (gameLevelNum > 5 && gameLevelNum <= 10) {
					currScore = Random.Range (8, 15);
				}
				if (gameLevelNum > 10 && gameLevelNum <= 15) {
					currScore = Random.Range (8, 20);
				}

				if (gameLevelNum > 15 && gameLevelNum <= 25) {
					currScore = Random.Range (8, 20);
				}
				if (gameLevelNum > 25 && gameLevelNum <= 35) {
					currScore = Random.Range (8, 20);
				}
				if (gameLevelNum > 35 && gameLevelNum <= 45) {
					currScore = Random.Range (8, 20);
				}
				if (gameLevelNum > 45) {
					currScore = Random.Range (8, 20);
				}

			} else if (difficultyState == 2) {

				// Medium widens the start range as levels rise, for example 25 to 98 after level
				// 45.
				if (gameLevelNum <= 5) {
					currScore = Random.Range (9, 15);
				}
				if (gameLevelNum > 5 && gameLevelNum <= 10) {
					currScore = Random.Range (9, 20);
				}
				if (gameLevelNum > 10 && gameLevelNum <= 15) {
					currScore = Random.Range (10, 30);
				}

						if (gameLevelNum > 15 && gameLevelNum <= 25) {
							currScore = Random.Range (15, 40);
						}
						if (gameLevelNum > 25 && gameLevelNum <= 35) {
							currScore = Random.Range (20, 45);
						}

						if (gameLevelNum > 35 && gameLevelNum <= 45) {
							currScore = Random.Range (25, 50);
						}

						if (gameLevelNum > 45) {
							currScore = Random.Range (25, 99);
						}
			} else {
				// Hard uses bands that rise by level, so the starting number grows steadily, from
				// 10–14 at first to 80–98 after level 45.
				if (gameLevelNum <= 5) {
					currScore = Random.Range (10, 15);
				}
				if (gameLevelNum > 5 && gameLevelNum <= 10) {
					currScore = Random.Range (16, 25);
				}
				if (gameLevelNum > 10 && gameLevelNum <= 15) {
					currScore = Random.Range (26, 36);
				}

				if (gameLevelNum > 15 && gameLevelNum <= 25) {
					currScore = Random.Range (37, 50);
				}
				if (gameLevelNum > 25 && gameLevelNum <= 35) {
					currScore = Random.Range (51, 65);
				}

				if (gameLevelNum > 35 && gameLevelNum <= 45) {
					currScore = Random.Range (66, 79);
				}
				if (gameLevelNum > 45) {
					currScore = Random.Range (80, 99);
				}
			}


		}

		// Saved so resetGame can restore the same starting number. setupLevel overwrites it in
		// division mode.
		originalCurrScore = currScore;


	}

	/// <summary>
	/// Rolls the value of tile i from operation, difficulty and level, with an exclusive upper
	/// bound. Multiply and divide keep values small so products stay manageable.
	/// </summary>
	private void setBubbleNumRange(int i){

		// Multiply and divide use ranges starting at 2 or more in most bands, since a 1 does not
		// change the number. Medium after level 45 still allows 1.
		if (selectionNum == 3 || selectionNum == 4) {

			// Easy
			if (difficultyState == 1) {

				if (gameLevelNum <= 5) {
					spotTiles [i] = Random.Range (2, 4);

				}
				if (gameLevelNum > 5 && gameLevelNum <= 10) {
					spotTiles [i] = Random.Range (2, 5);

				}
				if (gameLevelNum > 10 && gameLevelNum <= 15) {
					spotTiles [i] = Random.Range (2, 5);
				}

				if (gameLevelNum > 15 && gameLevelNum <= 25) {
					spotTiles [i] = Random.Range (2, 5);
				}
				if (gameLevelNum > 25 && gameLevelNum <= 35) {
					spotTiles [i] = Random.Range (2, 6);

				}


				if (gameLevelNum > 35 && gameLevelNum <= 45) {
					spotTiles [i] = Random.Range (2, 6);

				}
				if (gameLevelNum > 45) {
					spotTiles [i] = Random.Range (2, 6);

				}
			
			// Medium
			}else if (difficultyState == 2) {

				if (gameLevelNum <= 5) {
					spotTiles [i] = Random.Range (2, 4);

				}
				if (gameLevelNum > 5 && gameLevelNum <= 10) {
					spotTiles [i] = Random.Range (2, 5);

				}
				if (gameLevelNum > 10 && gameLevelNum <= 15) {
					spotTiles [i] = Random.Range (2, 7);
				}

				if (gameLevelNum > 15 && gameLevelNum <= 25) {
					spotTiles [i] = Random.Range (2, 10);

				}
				if (gameLevelNum > 25 && gameLevelNum <= 35) {
					spotTiles [i] = Random.Range (3, 10);
				}


				if (gameLevelNum > 35 && gameLevelNum <= 45) {
					spotTiles [i] = Random.Range (4, 10);

				}
				if (gameLevelNum > 45) {
					spotTiles [i] = Random.Range (1, 12);

				}
			} else { // Hard
				
				if (gameLevelNum <= 5) {
					spotTiles [i] = Random.Range (2, 7);

				}
				if (gameLevelNum > 5 && gameLevelNum <= 10) {
					spotTiles [i] = Random.Range (2, 7);

				}
				if (gameLevelNum > 10 && gameLevelNum <= 15) {
					spotTiles [i] = Random.Range (2, 8);

				}

				if (gameLevelNum > 15 && gameLevelNum <= 25) {
					spotTiles [i] = Random.Range (2, 10);

				}
				if (gameLevelNum > 25 && gameLevelNum <= 35) {
					spotTiles [i] = Random.Range (3, 10);

				}


				if (gameLevelNum > 35 && gameLevelNum <= 45) {
					spotTiles [i] = Random.Range (4, 10);

				}
				if (gameLevelNum > 45) {
					spotTiles [i] = Random.Range (5, 12);

				}
			
			}


		} else {

			// Add and subtract ranges also grow with the level and difficulty.
			if (difficultyState == 1) {

				if (gameLevelNum <= 5) {
					spotTiles [i] = Random.Range (1, 6);

				}
				if (gameLevelNum > 5 && gameLevelNum <= 10) {
					spotTiles [i] = Random.Range (1, 6);

				}
				if (gameLevelNum > 10 && gameLevelNum <= 15) {
					spotTiles [i] = Random.Range (1, 7);
				}

				if (gameLevelNum > 15 && gameLevelNum <= 25) {
					spotTiles [i] = Random.Range (1, 7);

				}
				if (gameLevelNum > 25 && gameLevelNum <= 35) {
					spotTiles [i] = Random.Range (1, 9);
				}


				if (gameLevelNum > 35 && gameLevelNum <= 45) {
					spotTiles [i] = Random.Range (1, 9);

				}
				if (gameLevelNum > 45) {
					spotTiles [i] = Random.Range (1, 9);

				}
			
			}else if (difficultyState == 2) {

				if (gameLevelNum <= 5) {
					spotTiles [i] = Random.Range (2, 6);

				}
				if (gameLevelNum > 5 && gameLevelNum <= 10) {
					spotTiles [i] = Random.Range (2, 7);

				}
				if (gameLevelNum > 10 && gameLevelNum <= 15) {
					spotTiles [i] = Random.Range (1, 8);
				}

				if (gameLevelNum > 15 && gameLevelNum <= 25) {
					spotTiles [i] = Random.Range (2, 10);

				}
				if (gameLevelNum > 25 && gameLevelNum <= 35) {
					spotTiles [i] = Random.Range (1, 10);
				}


				if (gameLevelNum > 35 && gameLevelNum <= 45) {
					spotTiles [i] = Random.Range (4, 10);

				}
				if (gameLevelNum > 45) {
					spotTiles [i] = Random.Range (1, 12);

				}
			} else {
				if (gameLevelNum <= 5) {
					spotTiles [i] = Random.Range (3, 6);

				}
				if (gameLevelNum > 5 && gameLevelNum <= 10) {
					spotTiles [i] = Random.Range (4, 7);

				}
				// On Hard, the upper bound is the level itself. For example, level 12 gives 4 to
				// 11, and level 30 gives 1 to 29.
				if (gameLevelNum > 10 && gameLevelNum <= 15) {
					spotTiles [i] = Random.Range (4, gameLevelNum);
				}

				if (gameLevelNum > 15 && gameLevelNum <= 25) {
					spotTiles [i] = Random.Range (1, gameLevelNum);

				}
				if (gameLevelNum > 25 && gameLevelNum <= 35) {
					spotTiles [i] = Random.Range (1, gameLevelNum);
				}


				if (gameLevelNum > 35 && gameLevelNum <= 45) {
					spotTiles [i] = Random.Range (1, gameLevelNum);

				}
				if (gameLevelNum > 45) {
					spotTiles [i] = Random.Range (1, gameLevelNum);

				}
			
			}
			
		}

	}


	/// <summary>
	/// Sets the number of tiles on screen.
	/// </summary>

	private void setNumTilesOnScreen(){

		// Decides how many tiles are shown and seeds the target for the operation. It runs after
		// the level counter has been incremented.
		if (difficultyState == 1) {

			if (gameLevelNum <= 5) {
				levelNumTiles = 3;
			} else if (gameLevelNum > 5 && gameLevelNum <= 15) {
				levelNumTiles = 3;
			} else {
				levelNumTiles = 4;
			}
			
		} else if (difficultyState == 2) {

			if (gameLevelNum <= 5) {
				levelNumTiles = 4;
			}
			if (gameLevelNum > 5 && gameLevelNum <= 10) {
				levelNumTiles = 4;
			}
			if (gameLevelNum > 10 && gameLevelNum <= 15) {
				levelNumTiles = 5;
			}

			if (gameLevelNum > 15 && gameLevelNum <= 25) {
				levelNumTiles = 6;
			}
			if (gameLevelNum > 25 && gameLevelNum <= 35) {
				levelNumTiles = 7;
			}

			if (gameLevelNum > 35 && gameLevelNum <= 45) {
				levelNumTiles = 7;
			}
			if (gameLevelNum > 45) {
				levelNumTiles = 7;
			}

		} else {
			if (gameLevelNum <= 5) {
				levelNumTiles = 6;
			}
			if (gameLevelNum > 5 && gameLevelNum <= 10) {
				levelNumTiles = 7;
			}
			if (gameLevelNum > 10 && gameLevelNum <= 15) {
				levelNumTiles = 8;
			}

			if (gameLevelNum > 15 && gameLevelNum <= 25) {
				levelNumTiles = 9;

			}
			if (gameLevelNum > 25 && gameLevelNum <= 35) {
				levelNumTiles = 10;

			}

			if (gameLevelNum > 35 && gameLevelNum <= 45) {
				levelNumTiles = 10;

			}
			if (gameLevelNum > 45) {
				levelNumTiles = 10;
			}



		}


		// Multiply and divide override the counts above with their own table, then start both
		// numbers at 1 so the products in calculateGoalScores have a neutral base.
		if (selectionNum == 3 || selectionNum == 4) {
			if (difficultyState == 1) {

				if (gameLevelNum <= 5) {
					levelNumTiles = 3;
				}
				if (gameLevelNum > 5 && gameLevelNum <= 10) {
					levelNumTiles = 3;
				}
				if (gameLevelNum > 10 && gameLevelNum <= 15) {
					levelNumTiles = 3;
				}

				if (gameLevelNum > 15 && gameLevelNum <= 25) {
					levelNumTiles = 3;
				}
				if (gameLevelNum > 25 && gameLevelNum <= 35) {
					levelNumTiles = 4;
				}

				if (gameLevelNum > 35 && gameLevelNum <= 45) {
					levelNumTiles = 4;
				}
				if (gameLevelNum > 45) {
					levelNumTiles = 4;
				}

			} else if (difficultyState == 2) {

				if (gameLevelNum <= 5) {
					levelNumTiles = 4;
				}
				if (gameLevelNum > 5 && gameLevelNum <= 10) {
					levelNumTiles = 5;
				}
				if (gameLevelNum > 10 && gameLevelNum <= 15) {
					levelNumTiles = 5;
				}
				if (gameLevelNum > 15 && gameLevelNum <= 25) {
					levelNumTiles = 6;
				}
				if (gameLevelNum > 25 && gameLevelNum <= 35) {
					levelNumTiles = 6;
				}

				if (gameLevelNum > 35 && gameLevelNum <= 45) {
					levelNumTiles = 7;
				}
				if (gameLevelNum > 45) {
					levelNumTiles = 7;
				}

			} else {
				if (gameLevelNum <= 5) {
					levelNumTiles = 5;
				}
				if (gameLevelNum > 5 && gameLevelNum <= 10) {
					levelNumTiles = 6;
				}
				if (gameLevelNum > 10 && gameLevelNum <= 15) {
					levelNumTiles = 7;
				}
				if (gameLevelNum > 15 && gameLevelNum <= 25) {
					levelNumTiles = 8;

				}
				if (gameLevelNum > 25 && gameLevelNum <= 35) {
					levelNumTiles = 9;

				}

				if (gameLevelNum > 35 && gameLevelNum <= 45) {
					levelNumTiles = 10;

				}
				if (gameLevelNum > 45) {
					levelNumTiles = 10;

				}


			}

			// For multiply, the target becomes the product of the first tiles. For divide,
			// setupLevel replaces both values afterward.
			goalScore =1;
			currScore = 1;

		} else {
			// For add this copies 0, and for subtract it copies the rolled starting number. The
			// target then grows or shrinks from that value.
			goalScore = currScore;

		}

	}

	/// <summary>
	/// Folds tile i into the target, or into the division product. setupLevel calls it once per
	/// index from 0 to 9, after that tile's value has been rolled.
	/// </summary>
	void calculateGoalScores(int i){
		
		// numErrorTiles is rerolled on every call, so each index is tested against a fresh cutoff.
		// Easy always gets 1, Medium 1 or 2, and Hard 2 or 3.
		if (difficultyState == 1) {
			numErrorTiles = Random.Range (1, 2);
		} else if (difficultyState == 2) {
			numErrorTiles = Random.Range (1, 3);
		}else {
			numErrorTiles = Random.Range (2, 4);
		}

		// Example for addition with 3 tiles and a cutoff of 1: tiles 4, 2, 5 give a target of 4+2
		// = 6, and the 5 is a decoy.
		if (selectionNum == 1) {
			if (i < levelNumTiles - numErrorTiles) {
				goalScore += spotTiles [i];
			}
		}

		// For subtraction, with start 12 and tiles 3, 4, 6 and cutoff 1, the target is 12−3−4 = 5.
		if (selectionNum == 2) {
			
			if (i < levelNumTiles - numErrorTiles) {
				goalScore -= spotTiles [i];
			}
		}

		// For multiplication, with tiles 2, 3, 4 and cutoff 1, the target is 1×2×3 = 6.
		if (selectionNum == 3) {

			if (i < levelNumTiles - numErrorTiles) {
				goalScore *= spotTiles [i];
			}

		}

		// Division multiplies every shown tile, with no cutoff. With tiles 3, 2, 4 the product is
		// 24.
		if (selectionNum == 4) {

			if (i < levelNumTiles) {
				_divScore *= spotTiles [i];
			}

		}


	}

	/// <summary>
	/// Builds the next level. The order matters: the starting number is rolled, then the level
	/// counter is increased, then the tile count is set, and only then are the tile values and
	/// target rolled.
	/// </summary>
	private void setupLevel(){
		_divScore = 1;
		setupPairs ();

		// Moves the game-over panel text back off screen so it can slide in again.
		highscoreTextW = Screen.width * 1.75f;
		scoreTextW = Screen.width * 1.5f;
		scoreBGW = -Screen.width* 2.0f;

		gameOverStatus = false;
		gameOverTimer = 0;

		levelOverStatus = false;
		levelOverDelayTimer=0;


		gameOverStatus = false;

		goalScore = 0;
		// goalScore is cleared first, because for addition the target is accumulated into it.
		setupGoalScores ();

		touchTileCount = 0;
		// Selection-page buttons set the level to 0 before calling this, so a run starts at level
		// 1.
		gameLevelNum +=1;

		fillMeterVal = 1.0f;

		setNumTilesOnScreen ();

		// All ten slots are filled even when fewer are shown. Every tile is made tappable again
		// and placed at its layout position.
		for (int i = 0; i < 10; i++) {

			setBubbleNumRange (i);
			calculateGoalScores (i);



			spotTileStatus [i] = true;
			moveTileStatus [i] = false;

			if (pairNum == 0) {

				spotTilesPos [i] = new Vector3 (xPair1 [i], yPair1 [i], 0);
			}

			if (pairNum == 1) {

				spotTilesPos [i] = new Vector3 (xPair2 [i], yPair2 [i], 0);
			}
			if (pairNum == 2) {

				spotTilesPos [i] = new Vector3 (xPair3 [i], yPair3 [i], 0);
			}


			// The flying copy starts from the tile's resting spot.
			moveTilePos [i] = spotTilesPos [i];

		}


		// Division: the running number starts at the product, and the target is one of the first
		// shown tiles. With tiles 3, 2, 4 the start is 24 and the target might be 2, reached by
		// tapping 3 and then 4. The index range uses the last rerolled numErrorTiles.
		if (selectionNum == 4) {
			currScore = _divScore;
			originalCurrScore = currScore;

			goalScore = spotTiles[ Random.Range (0, levelNumTiles-numErrorTiles) ];
		}

		// Rotates the layout 0 → 1 → 2 → 0 for the next level.
		if (pairNum >= 2) {
			pairNum = 0;
		} else {
			pairNum += 1;
		}
	}

	/// <summary>
	/// Rewinds the current level without rerolling it. This refunds a quarter of the meter,
	/// restores the starting number and puts every tile back.
	/// </summary>
	void resetGame(){
		// For example, 0.6 becomes 0.85, while 0.9 becomes 1.25 and is capped at 1.
		fillMeterVal += 0.25f;
		if (fillMeterVal >= 1) {
			fillMeterVal = 1;
		}

		currScore = originalCurrScore;
		// Multiplication's saved start is 0 from setupGoalScores, so it is forced back to 1 here.
		if (selectionNum == 3) {
			currScore = 1;
		}
		touchTileCount = 0;
		for (int i = 0; i < 10; i++) {

			spotTileStatus [i] = true;
			moveTileStatus [i] = false;
			moveTilePos [i] = spotTilesPos [i];

		}
			

	}

	/// <summary>
	/// Saves the level reached under a key built from the operation (1–4) and the difficulty (EASY,
	/// MEDIUM, HARD), and loads that best into lastHighScore for display.
	/// </summary>
	void processHighScore(){

		if (selectionNum == 1) {

			if (difficultyState == 1) {

				lastHighScore = PlayerPrefs.GetInt ("HIGHSCORE1EASY");

				// A stored 0 means no record yet, so the current level is written at once.
				if (lastHighScore == 0) {
					lastHighScore = gameLevelNum;
					PlayerPrefs.SetInt ("HIGHSCORE1EASY", gameLevelNum);
				}

				// Only a strictly higher level replaces the record. A run that ends lower leaves
				// lastHighScore showing the old best.
				if (gameLevelNum > lastHighScore) {
					PlayerPrefs.SetInt ("HIGHSCORE1EASY", gameLevelNum);
					lastHighScore = gameLevelNum;
				}
			}
			
			if (difficultyState == 2) {

				lastHighScore = PlayerPrefs.GetInt ("HIGHSCORE1MEDIUM");

				if (lastHighScore == 0) {
					lastHighScore = gameLevelNum;

					PlayerPrefs.SetInt ("HIGHSCORE1MEDIUM", gameLevelNum);

				}

				if (gameLevelNum > lastHighScore) {
					PlayerPrefs.SetInt ("HIGHSCORE1MEDIUM", gameLevelNum);
					lastHighScore = gameLevelNum;
				}
			}

			if (difficultyState == 3) {

				lastHighScore = PlayerPrefs.GetInt ("HIGHSCORE1HARD");

				if (lastHighScore == 0) {
					lastHighScore = gameLevelNum;
					PlayerPrefs.SetInt ("HIGHSCORE1HARD", gameLevelNum);
				}

				if (gameLevelNum > lastHighScore) {
					PlayerPrefs.SetInt ("HIGHSCORE1HARD", gameLevelNum);
					lastHighScore = gameLevelNum;
				}
			}

		}

        if (selectionNum == 2)
        {

            if (difficultyState == 1)
            {

                lastHighScore = PlayerPrefs.GetInt("HIGHSCORE2EASY");

                if (lastHighScore == 0)
                {
                    lastHighScore = gameLevelNum;
                    PlayerPrefs.SetInt("HIGHSCORE2EASY", gameLevelNum);
                }

                if (gameLevelNum > lastHighScore)
                {
                    PlayerPrefs.SetInt("HIGHSCORE2EASY", gameLevelNum);
                    lastHighScore = gameLevelNum;
                }
            }

            if (difficultyState == 2)
            {

                lastHighScore = PlayerPrefs.GetInt("HIGHSCORE2MEDIUM");

                if (lastHighScore == 0)
                {
                    lastHighScore = gameLevelNum;

                    PlayerPrefs.SetInt("HIGHSCORE2MEDIUM", gameLevelNum);

                }

                if (gameLevelNum > lastHighScore)
                {
                    PlayerPrefs.SetInt("HIGHSCORE2MEDIUM", gameLevelNum);
                    lastHighScore = gameLevelNum;
                }
            }

            if (difficultyState == 3)
            {

                lastHighScore = PlayerPrefs.GetInt("HIGHSCORE2HARD");

                if (lastHighScore == 0)
                {
                    lastHighScore = gameLevelNum;
                    PlayerPrefs.SetInt("HIGHSCORE2HARD", gameLevelNum);
                }

                if (gameLevelNum > lastHighScore)
                {
                    PlayerPrefs.SetInt("HIGHSCORE2HARD", gameLevelNum);
                    lastHighScore = gameLevelNum;
                }
            }

        }

        if (selectionNum == 3)
        {

            if (difficultyState == 1)
            {

                lastHighScore = PlayerPrefs.GetInt("HIGHSCORE3EASY");

                if (lastHighScore == 0)
                {
                    lastHighScore = gameLevelNum;
                    PlayerPrefs.SetInt("HIGHSCORE3EASY", gameLevelNum);
                }

                if (gameLevelNum > lastHighScore)
                {
                    PlayerPrefs.SetInt("HIGHSCORE3EASY", gameLevelNum);
                    lastHighScore = gameLevelNum;
                }
            }

            if (difficultyState == 2)
            {

                lastHighScore = PlayerPrefs.GetInt("HIGHSCORE3MEDIUM");

                if (lastHighScore == 0)
                {
                    lastHighScore = gameLevelNum;

                    PlayerPrefs.SetInt("HIGHSCORE3MEDIUM", gameLevelNum);

                }

                if (gameLevelNum > lastHighScore)
                {
                    PlayerPrefs.SetInt("HIGHSCORE3MEDIUM", gameLevelNum);
                    lastHighScore = gameLevelNum;
                }
            }

            if (difficultyState == 3)
            {

                lastHighScore = PlayerPrefs.GetInt("HIGHSCORE3HARD");

                if (lastHighScore == 0)
                {
                    lastHighScore = gameLevelNum;
                    PlayerPrefs.SetInt("HIGHSCORE3HARD", gameLevelNum);
                }

                if (gameLevelNum > lastHighScore)
                {
                    PlayerPrefs.SetInt("HIGHSCORE3HARD", gameLevelNum);
                    lastHighScore = gameLevelNum;
                }
            }

        }


        if (selectionNum == 4)
        {

            if (difficultyState == 1)
            {

                lastHighScore = PlayerPrefs.GetInt("HIGHSCORE4EASY");

                if (lastHighScore == 0)
                {
                    lastHighScore = gameLevelNum;
                    PlayerPrefs.SetInt("HIGHSCORE4EASY", gameLevelNum);
                }

                if (gameLevelNum > lastHighScore)
                {
                    PlayerPrefs.SetInt("HIGHSCORE4EASY", gameLevelNum);
                    lastHighScore = gameLevelNum;
                }
            }

            if (difficultyState == 2)
            {

                lastHighScore = PlayerPrefs.GetInt("HIGHSCORE4MEDIUM");

                if (lastHighScore == 0)
                {
                    lastHighScore = gameLevelNum;

                    PlayerPrefs.SetInt("HIGHSCORE4MEDIUM", gameLevelNum);

                }

                if (gameLevelNum > lastHighScore)
                {
                    PlayerPrefs.SetInt("HIGHSCORE4MEDIUM", gameLevelNum);
                    lastHighScore = gameLevelNum;
                }
            }

            if (difficultyState == 3)
            {

                lastHighScore = PlayerPrefs.GetInt("HIGHSCORE4HARD");

                if (lastHighScore == 0)
                {
                    lastHighScore = gameLevelNum;
                    PlayerPrefs.SetInt("HIGHSCORE4HARD", gameLevelNum);
                }

                if (gameLevelNum > lastHighScore)
                {
                    PlayerPrefs.SetInt("HIGHSCORE4HARD", gameLevelNum);
                    lastHighScore = gameLevelNum;
                }
            }

        }
	}

	/// <summary>
	/// Per-frame play logic: it handles the game-over countdown, drains the meter, detects a solved
	/// level and advances after a delay.
	/// </summary>
	void processInGame(){

		// All play logic waits until the help message has been dismissed, so the meter does not
		// drain while it is shown.
		if(doonceHelpIngameStatus==0){
			return;
		}
		// After the meter empties, the result stays on screen for 3 seconds, then the game returns
		// to the title page, which saves the high score again.
		if (gameOverStatus) {
			if (gameOverTimer >= 3.0f) {
				gameOverTimer = 0;
				processGotoHomeState ();

			} else {
				gameOverTimer += Time.deltaTime;
			}
		}

		if (levelOverStatus == false) {
			if (gameTimerStatus == true) {
				// The sound plays and the record is saved only once, since gameOverStatus blocks
				// repeats.
				if (fillMeterVal <= 0) {
					if (gameOverStatus == false) {
						fillMeterVal = 0;
						gameOverStatus = true;
						goalReachedSound.Play ();
						processHighScore ();
					}

				} else {
					// The rate set on the selection page, scaled by this frame's time. For example,
					// on Easy the full meter lasts 20 seconds at any frame rate.
					fillMeterVal -= gametimerSpeed * Time.deltaTime;
				}
			}

		}



		// A solved level is detected even with the timer off. It is blocked after game over and
		// checked only once per level.
		if ((currScore == goalScore && gameOverStatus==false) && (levelOverStatus==false)) {
			levelOverStatus = true;
			currScoreSound.Play ();
		}


		// After 1.5 seconds the next level is built, which also refills the meter.
		if (levelOverStatus == true) {
			if (levelOverDelayTimer >= 1.5f) {
				levelOverDelayTimer = 0f;
				levelOverStatus = false;
				setupLevel ();
			} else {
				levelOverDelayTimer += Time.deltaTime;
			}
		}

	}
		
	float difficultyButtonHeight = Screen.height * 1.5f;




	/// <summary>
	/// Runs while on the title page. It advances the intro clock and parks the selection-page
	/// widgets below the screen so they slide up when that page opens.
	/// </summary>
	void processTitlePage(){
		difficultyButtonHeight = Screen.height* 1.5f;

		titleTimer += Time.deltaTime;


		button1_y = Screen.height* 1.2f;
		button2_y = Screen.height* 1.15f;
		button3_y = Screen.height* 1.25f;
		button4_y = Screen.height* 1.3f;

	}

	/// <summary>
	/// On Android only, finds the object tagged "admanager" and calls hideAd on its
	/// AdvertisementManager component.
	/// </summary>
	void hideAdmobAd(){
		
		if (Application.platform == RuntimePlatform.Android) {
			GameObject adManager = GameObject.FindGameObjectWithTag ("admanager");
			AdvertisementManager script = (AdvertisementManager)adManager.GetComponent (typeof(AdvertisementManager));
			script.hideAd();
		}

	}



	/// <summary>
	/// Handles taps on the selection page that are not GUI buttons, then derives the drain rate
	/// from the saved difficulty.
	/// </summary>
	void processSelectionPage(){
		// Input.mousePosition has its origin at the bottom left, while GUI rects use the top left.
		// This band at 25–35% from the bottom matches the timer icon drawn about 65% down from the
		// top.
		if (showHelpPopupStatus == false && Input.mousePosition.x >= Screen.width * 0.45f && Input.mousePosition.x <= Screen.width * 0.55f && Input.mousePosition.y >= Screen.height * 0.25f && Input.mousePosition.y <= Screen.height * 0.35f) {
			if (Input.GetMouseButtonUp (0)) {
				Debug.Log ("timer!");
				if (gameTimerStatus == false) {
					PlayerPrefs.SetInt("GAMETIMERMODE",1);
					gameTimerStatus = true;
				} else {
					PlayerPrefs.SetInt("GAMETIMERMODE",0);
					gameTimerStatus = false;
				}
			}
		}

		// 35–45% from the bottom corresponds to the difficulty buttons, which settle at 55% from
		// the top.
		if (showHelpPopupStatus == false && Input.mousePosition.x >= Screen.width * 0.1f && Input.mousePosition.x <= Screen.width * 0.35f && Input.mousePosition.y >= Screen.height * 0.35f && Input.mousePosition.y <= Screen.height * 0.45f) {
			if (Input.GetMouseButtonUp (0)) {
				buttonClickSound.Play ();
				buttonDiffIndex = 1;
				PlayerPrefs.SetInt("DIFFTYPE",buttonDiffIndex );
            }
		}

		if (showHelpPopupStatus == false && Input.mousePosition.x >= Screen.width * 0.4f && Input.mousePosition.x <= Screen.width * 0.6f && Input.mousePosition.y >= Screen.height * 0.35f && Input.mousePosition.y <= Screen.height * 0.45f) {
			if (Input.GetMouseButtonUp (0)) {
				buttonClickSound.Play ();
				buttonDiffIndex = 2;
				PlayerPrefs.SetInt("DIFFTYPE",buttonDiffIndex );
			}
		}

		if (showHelpPopupStatus == false && Input.mousePosition.x >= Screen.width * 0.65f && Input.mousePosition.x <= Screen.width * 0.85f && Input.mousePosition.y >= Screen.height * 0.35f && Input.mousePosition.y <= Screen.height * 0.45f) {
			if (Input.GetMouseButtonUp (0)) {
				buttonClickSound.Play ();
				buttonDiffIndex = 3;
				PlayerPrefs.SetInt("DIFFTYPE",buttonDiffIndex );
			}
		}

		// Read back every frame, so the drain rate follows the last tap.
		difficultyState = PlayerPrefs.GetInt ("DIFFTYPE");

		if (difficultyState == 1) {
			// The share of the meter drained per second of play.
			gametimerSpeed = 0.05f;
		}
		// Medium empties a full meter in 12.5 seconds, and Hard in 10 seconds.
		if (difficultyState == 2) {
			gametimerSpeed = 0.08f;
		}
		if (difficultyState == 3) {
			gametimerSpeed = 0.1f;
		}


	}

    /// <summary>
    /// Dispatches per-frame logic by gameState. The play page has its own Update-time logic, but
    /// the selection and title pages also take input in OnGUI.
    /// </summary>
    void Update () {
	
		switch (gameState) {

		case 0:
			processTitlePage ();
			break;

		case 1:
			processSelectionPage ();
			break;

		case 2:
			processInGame ();
			break;

		}
    }



	/// <summary>
	/// Draws the animated title page. Before 5 seconds a banner slides in, then the title text
	/// replaces it, and after 6 seconds the Play button rises into view.
	/// </summary>
	void drawTitlePage(){

		// Multiplying by Screen.width again cancels out, so the image is 933×181 pixels scaled by
		// a fixed factor. For example, at 0.95 that is about 886×172, and on screens narrower than
		// 720 the factor is 0.32.
		float w = 933f / Screen.width;
		float h = 181f / Screen.height;

		float imgW = w * Screen.width * 0.65f;
		float imgH = h * Screen.height* 0.65f;

		if (Screen.width >= 1080) {
			imgW = w * Screen.width * 0.95f;
			imgH = h * Screen.height* 0.95f;
		}

		if (Screen.width < 720) {
			imgW = w * Screen.width * 0.32f;
			imgH = h * Screen.height* 0.32f;
		}



		if (titleTimer >= 5.0f) {
			float k = 0.9f;


			// Lerp with a small per-frame factor moves each element a fixed share of its remaining
			// distance each frame, which gives an easing slide.
			brainbuzzW = Mathf.Lerp (brainbuzzW, 0, k * Time.deltaTime*2.0f);
			mathW = Mathf.Lerp (mathW, Screen.width * 0.23f, k * Time.deltaTime*2.0f);



			GUI.Label (new Rect (0+brainbuzzW, Screen.height*0.1f, Screen.width, Screen.height * 0.3f), "BrainBuzz", titleStyle);
			GUI.Label (new Rect (0+mathW, Screen.height*0.1f, Screen.width, Screen.height * 0.3f), "Math", subtitleStyle);

			titleimgW = Mathf.Lerp (titleimgW, Screen.width * 1.6f, k * Time.deltaTime*3.0f);
			blackBGW = Mathf.Lerp (blackBGW, -Screen.width*2.0f , 0.7f * Time.deltaTime*2.0f);
			
			GUI.Box (new Rect (blackBGW, Screen.height * 0.38f, Screen.width*1.1f, Screen.height * 0.125f), string.Empty, blackBGSTyle);

			GUI.DrawTexture (new Rect (titleimgW, Screen.height * 0.4f, imgW, imgH), titleImg);


			// Holding the timer at 6 keeps this branch active and stops the timer growing.
			if (titleTimer >= (5.0f + 1.0f)) {
				titleTimer = 6.0f;
				playH = Mathf.Lerp (playH, Screen.height * 0.45f, k * Time.deltaTime*3.0f);

				if (GUI.Button (new Rect (Screen.width * 0.28f, playH, Screen.width * 0.45f, Screen.height * 0.15f), "Play", playButtonStyle)) {

					buttonClickSound.Play ();
					gameState = 1;

				}
			}



		}
		else {
			// The else branch is the first-five-seconds intro, sliding the banner and image on
			// screen.
			gameState = 0;
			float k = 0.7f;


			titleimgW = Mathf.Lerp (titleimgW, Screen.width * 0.08f, k * Time.deltaTime*2.0f);
			blackBGW = Mathf.Lerp (blackBGW, 0 , k * Time.deltaTime*2.0f);


			GUI.Box (new Rect (blackBGW, Screen.height * 0.38f, Screen.width*1.1f, Screen.height * 0.145f), string.Empty, blackBGSTyle);
			GUI.DrawTexture (new Rect (titleimgW, Screen.height * 0.4f, imgW, imgH), titleImg);
		}




        // These two buttons sit below playH, so they ride up with the Play button. The first opens
        // an external store page, and the second quits the application.
        if (GUI.Button(new Rect(Screen.width * 0.08f, playH + Screen.height * 0.3f, Screen.width * 0.4f, Screen.height * 0.08f), "Remove Ads", removeAdsStyle))
        {
			Application.OpenURL("https://" + "play.google.com/store/apps/details?id=com.example.brainbuzzmathhd");

        }

        if (GUI.Button(new Rect(Screen.width * 0.52f, playH + Screen.height * 0.3f, Screen.width * 0.4f, Screen.height * 0.08f), "Exit", removeAdsStyle))
        {
			Debug.Log ("Application Quit");
			Application.Quit ();

        }

    }

	/// <summary>
	/// Draws the three difficulty buttons sliding up to 55% of the height, with the selected one
	/// shown in a different texture. Taps on them are handled in processSelectionPage.
	/// </summary>
	void drawDifficultySelectionButtons(){
		float heightFinal = Screen.height* 0.55f;
		difficultyButtonHeight = Mathf.Lerp (difficultyButtonHeight, heightFinal, 0.9f * Time.deltaTime*2.0f);

			if (buttonDiffIndex == 1) {
				GUI.DrawTexture (new Rect (Screen.width*0.15f, difficultyButtonHeight, Screen.width*0.2f, Screen.height*0.07f), diffButtonSel);
			} else {
				GUI.DrawTexture (new Rect (Screen.width*0.15f, difficultyButtonHeight, Screen.width*0.2f, Screen.height*0.07f), diffButton);
			}

		GUI.Label(new Rect(Screen.width*0.15f, difficultyButtonHeight, Screen.width*0.2f, Screen.height*0.07f),"Easy",diffTextStyle);

			if (buttonDiffIndex == 2) {
				GUI.DrawTexture (new Rect (Screen.width*0.4f, difficultyButtonHeight, Screen.width*0.2f, Screen.height*0.07f), diffButtonSel);
			} else {
				GUI.DrawTexture (new Rect (Screen.width*0.4f, difficultyButtonHeight, Screen.width*0.2f, Screen.height*0.07f), diffButton);
			}
		GUI.Label(new Rect(Screen.width*0.4f, difficultyButtonHeight, Screen.width*0.2f, Screen.height*0.07f),"Medium",diffTextStyle);

			if (buttonDiffIndex == 3) {
				GUI.DrawTexture (new Rect (Screen.width*0.65f, difficultyButtonHeight, Screen.width*0.2f, Screen.height*0.07f), diffButtonSel);
			} else {
				GUI.DrawTexture (new Rect (Screen.width*0.65f, difficultyButtonHeight, Screen.width*0.2f, Screen.height*0.07f), diffButton);
			}

		GUI.Label(new Rect(Screen.width*0.65f, difficultyButtonHeight, Screen.width*0.2f, Screen.height*0.07f),"Hard",diffTextStyle);
		
	}


    /// <summary>
    /// Draws the selection page. An operation button starts a run, and while the help popup is
    /// open, only the help text and its OK button are shown.
    /// </summary>
    void drawSelectionPage () {

		GUI.Label (new Rect (0, Screen.height*0.1f, Screen.width, Screen.height * 0.3f), "BrainBuzz", titleStyle);
		GUI.Label (new Rect (0+Screen.width * 0.23f, Screen.height*0.1f, Screen.width, Screen.height * 0.3f), "Math", subtitleStyle);

		float heightI = Screen.width * 0.18f;

		// All four buttons ease toward 35% of the height from different start heights, so they
		// arrive slightly staggered.
		button1_y = Mathf.Lerp (button1_y, Screen.height * 0.35f, 0.9f * Time.deltaTime*2.0f);
		button2_y = Mathf.Lerp (button2_y, Screen.height * 0.35f, 0.9f * Time.deltaTime*2.0f);
		button3_y = Mathf.Lerp (button3_y, Screen.height * 0.35f, 0.9f * Time.deltaTime*2.0f);
		button4_y = Mathf.Lerp (button4_y, Screen.height * 0.35f, 0.9f * Time.deltaTime*2.0f);

		if (showHelpPopupStatus == false) {

			// Starting a run resets the level to 0, switches to play, records the operation,
			// builds level 1 and loads the matching high score.
			if (GUI.Button (new Rect (Screen.width * 0.1f, button1_y, heightI, heightI), string.Empty, plusIconStyle)) {
				buttonClickSound.Play ();
				gameLevelNum = 0;
				gameState = 2;
				selectionNum = 1;
				setupLevel ();
				processHighScore ();
			}
		}
		if (showHelpPopupStatus == false) {
			if (GUI.Button (new Rect (Screen.width * 0.3f, button2_y, heightI, heightI), string.Empty, minusIconStyle)) {
				buttonClickSound.Play ();
				gameLevelNum = 0;

				gameState = 2;
				selectionNum = 2;
				setupLevel ();
				processHighScore ();
			}
		}
		if (showHelpPopupStatus == false) {
			if (GUI.Button (new Rect (Screen.width * 0.5f, button3_y, heightI, heightI), string.Empty, multiplyIconStyle)) {
				buttonClickSound.Play ();
				gameLevelNum = 0;

				gameState = 2;
				selectionNum = 3;
				setupLevel ();
				processHighScore ();
			}
		}
		if (showHelpPopupStatus == false) {
			if (GUI.Button (new Rect (Screen.width * 0.7f, button4_y, heightI, heightI), string.Empty, divideIconStyle)) {
				buttonClickSound.Play ();
				gameLevelNum = 0;

				gameState = 2;
				selectionNum = 4;
				setupLevel ();
				processHighScore ();
			}
		}
			

		if (showHelpPopupStatus == false) {
				
				drawDifficultySelectionButtons ();
		
		}

		if (showHelpPopupStatus == false) {
			if (GUI.Button (new Rect (Screen.width * 0.2f, button1_y + Screen.height * 0.327f, Screen.width * 0.11f, Screen.width * 0.11f), string.Empty, helpButtonStyle)) {
				buttonClickSound.Play ();
				showHelpPopupStatus = true;
			}
		}


		// The popup shows alone because every other control on this page checks
		// showHelpPopupStatus.
		if (showHelpPopupStatus == true) {
			GUI.Label (new Rect (Screen.width * 0f, Screen.height * 0.4f, Screen.width, Screen.height * 0.3f), "Select a math operation of your choice. Next, choose the correct numbers to reach the target number displayed at the top of the screen.", helpTextStyle);

			if (GUI.Button (new Rect (Screen.width * 0.4f, Screen.height * 0.65f, Screen.width * 0.25f, Screen.height * 0.12f), "OK",playButtonStyle)) {
				buttonClickSound.Play ();
				showHelpPopupStatus = false;
			}
		}


		// Only the icon is drawn here. Its toggle is the hit test in processSelectionPage.
		if (showHelpPopupStatus == false) {
			if (gameTimerStatus) {
				GUI.DrawTexture(new Rect (Screen.width * 0.4f, button1_y + Screen.height * 0.295f, Screen.width * 0.2f, Screen.width * 0.2f), timerOnTex);
			}else{
				GUI.DrawTexture(new Rect (Screen.width * 0.4f, button1_y + Screen.height * 0.295f, Screen.width * 0.2f, Screen.width * 0.2f), timerOffTex);
			}

		}

		if (showHelpPopupStatus == false) {
			if (GUI.Button (new Rect (Screen.width * 0.7f, button1_y + Screen.height * 0.325f, Screen.width * 0.12f, Screen.width * 0.12f), string.Empty, backIconStyle)) 
			{
				processGotoHomeState ();
			}
		}
    }
 

    /// <summary>
    /// Shows the chosen operation's icon in the top-right corner. The button's return value is
    /// ignored, so it is for display only.
    /// </summary>
    void drawOperationIconsInGame(){

		float d = Screen.width * 0.13f;
		if (selectionNum == 1) {
			GUI.Button (new Rect (Screen.width * 0.86f, Screen.height * 0.008f, d, d), string.Empty, plusIconStyle);
		}


		if (selectionNum == 2) {
			GUI.Button (new Rect (Screen.width * 0.86f, Screen.height * 0.008f, d, d), string.Empty, minusIconStyle);
		}

		if (selectionNum == 3) {
			GUI.Button (new Rect (Screen.width * 0.86f, Screen.height * 0.008f, d, d), string.Empty, multiplyIconStyle);
		}

		if (selectionNum == 4) {
			GUI.Button (new Rect (Screen.width * 0.86f, Screen.height * 0.008f, d, d), string.Empty, divideIconStyle);
		}

	
	}

	/// <summary>
	/// Draws the meter bar and, after game over, a results panel sliding in from the left.
	/// </summary>
	private void drawInGameTimer(){
		// The bar width is the remaining fraction of the screen width, for example 0.5 on a
		// 1080-pixel screen gives 540 pixels.
		float meterLengthfinal = fillMeterVal * Screen.width;

		GUI.Box (new Rect(0,Screen.height*0.12f,Screen.width,Screen.height*0.02f),string.Empty,gameTimerBG);
		GUI.Box (new Rect(0,Screen.height*0.12f,meterLengthfinal,Screen.height*0.02f),string.Empty,gameTimerColor);


		if (gameOverStatus == true) {
			scoreTextW = Mathf.Lerp (scoreTextW, Screen.width * 0f, 0.9f * Time.deltaTime * 3.0f);
			highscoreTextW = Mathf.Lerp (highscoreTextW, Screen.width * 0f, 0.9f * Time.deltaTime * 3.0f);
			scoreBGW = Mathf.Lerp (scoreBGW, 0f, 0.9f * Time.deltaTime * 3.0f);



			GUI.Box (new Rect(scoreBGW,Screen.height*0.32f,Screen.width,Screen.height*0.2f),string.Empty,gameTimerBG);

			GUI.Label(new Rect(scoreTextW,Screen.height*0.355f,Screen.width,Screen.height*0.1f),"Score: " + gameLevelNum,gameOverTextStyle);
			GUI.Label(new Rect(highscoreTextW,Screen.height*0.435f,Screen.width,Screen.height*0.1f),"High Score: " + lastHighScore,highScoreStyle);

		}
					}

	/// <summary>
	/// Overlays the first-play help until its OK is pressed. The choice is saved, so the message
	/// does not appear on later runs.
	/// </summary>
	private void showHelpMessageAtStart(){
		
		if (doonceHelpIngameStatus == 0) {
			
			GUI.Label (new Rect (Screen.width * 0f, Screen.height * 0.4f, Screen.width, Screen.height * 0.3f), "Choose the correct numbers to reach the target number displayed at the top of the screen.", helpTextStyle);

			if (GUI.Button (new Rect (Screen.width * 0.4f, Screen.height * 0.65f, Screen.width * 0.25f, Screen.height * 0.12f), "OK", playButtonStyle)) {
				doonceHelpIngameStatus = 1;
				PlayerPrefs.SetInt ("doonceHelpIngameStatus", 1);
				buttonClickSound.Play ();
				showHelpPopupStatus = false;
			}
		}

	}




	/// <summary>
	/// Draws the play page and applies tile taps to the running number, which processInGame then
	/// compares against the target.
	/// </summary>
	void drawInGamePage(){

		float dist=0;

		for (int i = 0; i < levelNumTiles; i++) {

			if (spotTileStatus [i]) {

				if (doonceHelpIngameStatus == 1) {
					// Tiles respond only after the help message is dismissed.
					if (GUI.Button (new Rect (spotTilesPos [i].x, spotTilesPos [i].y, tileSize, tileSize), "" + spotTiles[i], numStyle)) {
						// Taps are ignored while the level-complete delay runs, so the solved
						// number cannot change.
						if (levelOverStatus == false) {
							numberPressSound.Play ();
							spotTileStatus [i] = false;
							moveTileStatus [i] = true;

							if (selectionNum == 1) {
								currScore += spotTiles [i];
							}

							if (selectionNum == 2) {
								currScore -= spotTiles [i];
							}
							if (selectionNum == 3) {
								currScore *= spotTiles [i];
							}
							// currScore starts as the product of every shown tile, and each tile
							// can be tapped once, so each division here is exact.
							if (selectionNum == 4) {
								currScore /= spotTiles [i];
							}
							touchTileCount += 1;
						}
					}
				}

			}

			// A tapped tile flies to the goal point and is hidden once it is within half a tile.
			if (moveTileStatus [i] == true) {
				dist = Vector3.Distance (moveTilePos [i], goalPos); 
				if (dist <= tileSize / 2.0f) {
					moveTileStatus [i] = false;
				}

				// Each frame covers 4.5 × deltaTime of the remaining gap. For example, at 60
				// frames per second that is about 7.5% per frame.
				moveTilePos [i] += (goalPos - moveTilePos [i]) * 0.9f * Time.deltaTime * 5.0f;

				GUI.Button (new Rect (moveTilePos [i].x, moveTilePos [i].y, tileSize, tileSize), "" + spotTiles[i], numStyle);
			}

		
		}



		// When solved, the running number is drawn larger and shifted left so it stays roughly
		// centred on the goal point.
		if (levelOverStatus==true) {
			if (GUI.Button (new Rect (goalPos.x-goalTileSize*1.3f*0.125f, goalPos.y, goalTileSize*1.3f, goalTileSize*1.3f), "" + currScore, gameOverNumStyle) ) {

			}

		} else {
			if (GUI.Button (new Rect (goalPos.x-goalTileSize*0.0f, goalPos.y, goalTileSize, goalTileSize), "" + currScore, goalNumStytle) ) {

			}
		}

		GUI.Label (new Rect (Screen.width * 0.22f, Screen.height * 0.008f, tileSize * 3, tileSize * 0.65f), "Target : " + goalScore, goalScoreStyle);



		// Rewinds the level via resetGame, at the cost of nothing but the meter refund it grants.
		if (GUI.Button(new Rect(Screen.width*0.86f, Screen.height*0.15f, Screen.width * 0.13f, Screen.width * 0.13f), resetIcon, resetStyle))
		{
			buttonClickSound.Play ();
			resetGame();
        }


        // Returns to the title page, saving the high score on the way.
        if (GUI.Button(new Rect (Screen.width*0.01f, Screen.height*0.008f, Screen.width * 0.13f, Screen.width * 0.13f), resetIcon, homeButtonStyle))
        {
			buttonClickSound.Play ();
            processGotoHomeState();
        }



		drawOperationIconsInGame ();

		if (gameTimerStatus == true) {
			drawInGameTimer();
		}

			GUI.Label (new Rect (Screen.width * 0.74f, Screen.height * 0.055f, Screen.width * 0.3f, Screen.height * 0.1f), "Score: " + gameLevelNum, highscoresmallStyle);
			GUI.Label (new Rect (Screen.width * 0.00f, Screen.height * 0.055f, Screen.width * 0.3f, Screen.height * 0.1f), "High Score: " + lastHighScore, highscoresmallStyle);

			// Drawn last so the help overlay appears on top of the tiles.
			showHelpMessageAtStart ();

	}



	/// <summary>
	/// Leaves any page for the title page. It saves the high score, then sets the title clock to 5
	/// so the intro banner is skipped and the title text and Play button slide in again.
	/// </summary>
	void processGotoHomeState(){
		processHighScore ();


		gameState = 0;
		titleTimer = 5.0f;
		brainbuzzW = -Screen.width* 1.5f;
		mathW = Screen.width * 1.5f;

		playH = Screen.height* 1.3f;

	}

    /// <summary>
    /// Unity's GUI callback. It draws the background and then the current page, where GUI.Button
    /// calls also detect clicks.
    /// </summary>
    void OnGUI () {

        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), bgPanel);
		switch (gameState) {

		case 0:
			drawTitlePage ();
			break;

		case 1:
			drawSelectionPage ();
			break;

		case 2:
			drawInGamePage ();
			break;

		}

    }
}
