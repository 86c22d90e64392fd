/*
 * Draws the start menu with the immediate-mode GUI, scaled from an 800x1280 layout, and passes
 * game state to the "Main" scene through PlayerPrefs. Start loads the saved level, level-end
 * score, target and high score. A Continue button appears only when a level-end score is saved; it
 * sets the shield, bomb and bonus flags from the level and then loads Main. Start Game resets to
 * level 1 with target 50 and time limit 60. Escape or Quit deletes the per-run keys and writes the
 * loaded progress values back.
 */
using UnityEngine;

public class startUpSeeSharp : MonoBehaviour {

	public GUIStyle startgameStyle;
	public Rect startGameR;

	public GUIStyle rateUsStyle;
	public Rect rateUsR;
	public GUIStyle quitStyle;
	public Rect quitStyleR;
	public GUIStyle textStyle;
	public Rect textStyleR;

	public GUIStyle whiteStyle;
	public Rect whiteStyleR;

	public GUIStyle blackStyle;
	public Rect blackStyleR;

	public GUIStyle continueStyle;
	public Rect continueStyleR;

	public Texture2D background;
	public Rect backgroundR;

	private int level = 0;
	private int target = 0;

	public int shieldLevel;
	public int bombLevel;
	public int bonusLevelInterval;


	/// <summary>
	/// Rect fields are authored in this portrait space; OnGUI stretches it to the real screen.
	/// </summary>
	private float native_height = 1280f;
	private float native_width = 800f;
	private int incFactor = 20;

	private int levelEndScore;
	private int highScore;
	private float buttonHeight;
	private float buttonWidth;
	
	// Use this for initialization
	void Start () {
		highScore = PlayerPrefs.GetInt("HighScore", 0);
		// Integer division truncates first: a 1280-pixel screen gives 106, so the width is about
		// 375.
		buttonHeight = Screen.height/12;
		buttonWidth = buttonHeight *3.54f;
	
		level = PlayerPrefs.GetInt("Level", 1);
		levelEndScore = PlayerPrefs.GetInt("LevelEndScore", 0);
		target = PlayerPrefs.GetInt("Target", 0);


	}
	
	// Update is called once per frame
	void Update () {
		if( Input.GetKey( KeyCode.Escape ) )
		{
			print ("Quit");
			// The per-run keys are removed so they don't carry over, while progress is saved with
			// the values read in Start.
			foreach(string key in new[] {"Score", "TimeLimit", "isBomb", "isShield", "isBonus"}) PlayerPrefs.DeleteKey(key);
			
			PlayerPrefs.SetInt("Level", level);
			PlayerPrefs.SetInt("LevelEndScore", levelEndScore);
			PlayerPrefs.SetInt("HighScore", highScore);
			PlayerPrefs.SetInt("Target", target);
			
			Application.Quit();
		}

	}
	
		void OnGUI () 
	{
        // On a 1600x2560 screen rx and ry are both 2, so a rect at (100,100) is drawn at
        // (200,200).
        float rx = Screen.width / native_width;
        float ry = Screen.height / native_height;         
       
        GUI.matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(rx, ry, 1)); 
		GUI.DrawTexture (backgroundR , background);
        GUI.Label(whiteStyleR, "Stage 1", whiteStyle);
        GUI.Label(blackStyleR, "Target : 50", blackStyle);

		if(levelEndScore > 0)
		{
			if(GUI.Button(continueStyleR, "", continueStyle))
			{
				// Flags are only raised here, never cleared; quitting deletes them and a new game
				// zeroes them.
				if(level >= shieldLevel)
				{
					PlayerPrefs.SetInt("isShield", 1);
				}
				
				if(level >= bombLevel)
				{
					PlayerPrefs.SetInt("isBomb", 1);
				}
				
				// bonusLevelInterval must be nonzero. With an interval of 5, levels 5 and 10 get
				// the bonus.
				if(level > 0 && level % bonusLevelInterval == 0)
				{
					PlayerPrefs.SetInt("isBonus", 1);
				}
				
				PlayerPrefs.SetInt("Target", target);
				PlayerPrefs.SetInt("Score", levelEndScore);
				Application.LoadLevel("Main");
			}
			
			if(GUI.Button(startGameR, "", startgameStyle))
			{
	
				
				// A new run resets score, level, target, time limit and all power-up flags before
				// loading Main.
				PlayerPrefs.SetInt("Score", 0);
				PlayerPrefs.SetInt("Level", 1);
				PlayerPrefs.SetInt("LevelEndScore", 0);
				PlayerPrefs.SetInt("Target", 50);
				PlayerPrefs.SetInt("TimeLimit", 60);
				
				PlayerPrefs.SetInt("isBomb", 0);
				PlayerPrefs.SetInt("isShield", 0);
				PlayerPrefs.SetInt("isBonus", 0);
				
				
				Application.LoadLevel("Main");
			}
	



		}else{
			// With no saved level-end score, only the new-game button is offered.
			if(GUI.Button(startGameR, "", startgameStyle))
			{
				
				
				PlayerPrefs.SetInt("Score", 0);
				PlayerPrefs.SetInt("Level", 1);
				PlayerPrefs.SetInt("LevelEndScore", 0);
				PlayerPrefs.SetInt("Target", 50);
				PlayerPrefs.SetInt("TimeLimit", 60);
				
				PlayerPrefs.SetInt("isBomb", 0);
				PlayerPrefs.SetInt("isShield", 0);
				PlayerPrefs.SetInt("isBonus", 0);
				
				
				Application.LoadLevel("Main");
			}

		}


		
		if(GUI.Button(quitStyleR, "", quitStyle))
		{
			foreach(string key in new[] {"Score", "TimeLimit", "isBomb", "isShield", "isBonus"}) PlayerPrefs.DeleteKey(key);
			
			PlayerPrefs.SetInt("Level", level);
			PlayerPrefs.SetInt("LevelEndScore", levelEndScore);
			PlayerPrefs.SetInt("HighScore", highScore);
			PlayerPrefs.SetInt("Target", target);
			
			Application.Quit();
		}
		
		if(GUI.Button(rateUsR, "", rateUsStyle))
		{
			// Opens the store page for this app through the market scheme, keyed by its bundle
			// identifier.
			Application.OpenURL("market://details?id=" + Application.bundleIdentifier);
		}

	}


	
}
