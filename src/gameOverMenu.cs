/*
 * Runs the immediate-mode GUI for the main, instructions and game-over menus, and keeps the scores
 * and difficulty choice in PlayerPrefs. The static menu field is the shared game state: other
 * scripts read it to tell whether play is active, and a ball sets it to gameOver. Leaving a menu
 * for play resets shared state in a set order: falling balls are destroyed, points are cleared,
 * queued touches are cleared and time is restarted. While a menu is shown, Time.timeScale is held
 * at 0.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class gameOverMenu : MonoBehaviour 
{
    public static menus menu;
    private int tmpBestScore;
    private bool start = true;
    public Language language = new Language();
    public enum menus { main, gameOver, instructions, off };

    /// <summary>
    /// The list index must equal each level's levelNumber, because the saved index and the cycling
    /// button both index this list.
    /// </summary>
    public static List<difficultyLevels> difficulty = new List<difficultyLevels>();
	// Use this for initialization
	void Start () 
    {
        menu = menus.main;
        // Easy is added first and so gets levelNumber 0; Hard gets 1.
        difficulty.Add(new difficultyLevels(0.45f, 0.8f, 2.7f, 3.3f));
        difficulty.Add(new difficultyLevels(0.15f, 0.7f, 1.9f, 2.9f));

       
        // GetInt returns 0 for a missing key, so on first launch Easy is selected.
        difficultyLevels.current = gameOverMenu.difficulty[PlayerPrefs.GetInt("DifficultyLevel")];


        if (Application.systemLanguage == SystemLanguage.Polish)
        {
            language.SetPolish();
        }
        else
        {
            language.SetEnglish();
        }
	}
	
	// Update is called once per frame
	void Update () 
    {

        // Escape quits from the main menu. From any other state, including active play, it returns
        // to the main menu.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            switch (menu)
            {
                case menus.main:
                    Application.Quit();
                    break;
                case menus.gameOver:
                case menus.instructions:
                case menus.off:
                    menu = menus.main;
                    break;
            }
        }

        
	}


    private void OnGUI()
    {
        // Font sizes scale with screen width and are set on the first OnGUI call only. For
        // example, at 720 pixels wide, buttons get 40 and labels 45.
        if (start)
        {
            ColoredGUISkin.Instance.UpdateGuiColors(Color.white, Color.red);
           
           
            ColoredGUISkin.Skin.button.fontSize = Screen.width / 18;
            ColoredGUISkin.Skin.label.fontSize = Screen.width / 16;
            ColoredGUISkin.Skin.box.fontSize = Screen.width / 17;
            start = false;
        }


        GUI.skin = ColoredGUISkin.Skin;
        // Shows the live score in the top-left corner in every state.
        GUI.Label(new Rect(Screen.width * 0.04f, Screen.height * 0.05f, Screen.width * 0.3f, Screen.height * 0.2f), kula.points.ToString());

        // Each level keeps its own best score under its own PlayerPrefs key.
        if (difficultyLevels.current.levelNumber == 0)
        {
            tmpBestScore = PlayerPrefs.GetInt("rekordEasy");
        }
        else if (difficultyLevels.current.levelNumber == 1)
        {
            tmpBestScore = PlayerPrefs.GetInt("rekord");
        }

        // The label size is shrunk only for the best-score text and restored right after it.
        GUI.skin.label.fontSize = Screen.width / 20;
        

        GUI.Label(new Rect(Screen.width * 0.74f, Screen.height * 0.05f, Screen.width * 0.3f, Screen.height * 0.2f), language.best + ": " + tmpBestScore.ToString());
        GUI.skin.label.fontSize = Screen.width / 16;
        // Runs every OnGUI call while game over, so the record check repeats. It only writes when
        // the score exceeds the stored value.
        if (menu == menus.gameOver)
        {

            if (difficultyLevels.current.levelNumber == 0)
            {
                if (PlayerPrefs.GetInt("rekordEasy") < kula.points)
                {
                    PlayerPrefs.SetInt("rekordEasy", kula.points);
                }
            }
            else if (difficultyLevels.current.levelNumber == 1)
            {
                if (PlayerPrefs.GetInt("rekord") < kula.points)
                {
                    PlayerPrefs.SetInt("rekord", kula.points);
                }
            }
            
                // These sizes persist on the shared skin; the main menu sets the label size back.
                ColoredGUISkin.Skin.label.fontSize = Screen.width / 18;
                ColoredGUISkin.Skin.button.fontSize = Screen.width / 20;
           
            
            // Freezing time stops the spawn timers and falling balls behind the dialog.
            Time.timeScale = 0;
            GUI.Box(new Rect(Screen.width * 0.2f, Screen.height * 0.3f, Screen.width * 0.6f, Screen.height * 0.5f), string.Empty);
            GUI.Label(new Rect(Screen.width * 0.4f, Screen.height * 0.35f, Screen.width * 0.5f, Screen.height * 0.15f), language.score + ": "+ kula.points.ToString());
            if (GUI.Button(new Rect(Screen.width * 0.25f, Screen.height * 0.5f, Screen.width * 0.5f, Screen.height * 0.25f), language.tryAgain))
            {
                // Every tracked ball is destroyed before the list is emptied. Pending touches are
                // cleared so old taps cannot match new white balls.
                foreach (GameObject o in respawn.kule)
                {
                    UnityEngine.GameObject.Destroy(o);
                }
                respawn.kule.RemoveRange(0, respawn.kule.Count);
                kula.points = 0;
                kula.gameOver = false;
                inputManager.order.RemoveRange(0, inputManager.order.Count);
                Time.timeScale = 1;
                menu = menus.off;
            }
        }
        else if (menu == menus.main)
        {

            // The label size is reset here because the game-over branch shrank it.
            ColoredGUISkin.Skin.label.fontSize = Screen.width / 16;
            Time.timeScale = 0;
            GUI.Box(new Rect(Screen.width * 0.15f, Screen.height * 0.05f, Screen.width * 0.6f, Screen.height * 0.8f), string.Empty);
            if (GUI.Button(new Rect(Screen.width * 0.25f, Screen.height * 0.09f, Screen.width * 0.4f, Screen.height * 0.2f), language.HowToPlay))
            {
                menu = menus.instructions;
            }
            if (GUI.Button(new Rect(Screen.width * 0.25f, Screen.height * 0.27f, Screen.width * 0.4f, Screen.height * 0.35f), language.play))
            {
                menu = menus.off;
                foreach (GameObject o in respawn.kule)
                {
                    UnityEngine.GameObject.Destroy(o);
                }
                respawn.kule.RemoveRange(0, respawn.kule.Count);
                kula.points = 0;
                kula.gameOver = false;
                inputManager.order.RemoveRange(0, inputManager.order.Count);
                Time.timeScale = 1;
               

            }
           
            // The button shows the current level's name and cycles through levels with a modulus.
            // From Easy, (0 + 1) % 2 = 1 gives Hard, and from Hard, (1 + 1) % 2 = 0 gives Easy.
            if (GUI.Button(new Rect(Screen.width * 0.25f, Screen.height * 0.6f, Screen.width * 0.4f, Screen.height * 0.2f),
                               language.difficulties[difficultyLevels.current.levelNumber]))
            {
                difficultyLevels.current = gameOverMenu.difficulty[(difficultyLevels.current.levelNumber + 1) % difficultyLevels.counter];

                // The new choice is saved so that Start restores it on the next launch.
                PlayerPrefs.SetInt("DifficultyLevel", difficultyLevels.current.levelNumber);
            }
            

        }
        else if (menu == menus.instructions)
        {
            // Time stays frozen here because this state is only reached from the main menu, which
            // set the time scale to 0.
            ColoredGUISkin.Skin.label.fontSize = Screen.width / 26;
            GUI.Box(new Rect(Screen.width * 0.1f, Screen.height * 0.02f, Screen.width * 0.8f, Screen.height * 0.9f), string.Empty);
            GUI.Label(new Rect(Screen.width * 0.15f, Screen.height * 0.05f, Screen.width * 0.7f, Screen.height * 0.8f), language.instruction);

        }
    }
}
