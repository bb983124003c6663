using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Draws the scores, detects the end of the game, updates the win streaks in PlayerPrefs, and
/// handles pause, replay, menu and exit.
/// </summary>
public class UIManagerGameScene : MonoBehaviour
{
    // object declarations..
    public Button resumeButton, replayButton;
    /// <summary>
    /// These are shown together with the pause menu and the game over screen and hidden again by
    /// Resume and Replay.
    /// </summary>
    public Button[] buttonsArray;

    // win lose and match draw images..
    public GameObject youWinImage, youLoseImage, matchDrawImage;

    // counter for both red and blue boxes..
    public static int redBoxCounter, blueBoxCounter;

    // UI text name and score for red and blue boxes..
    public Text redNameScore, blueNameScore;

    private string p1Name;
    private int currentStreak, longestStreak;
    private string currentStreakKey, longestStreakKey;      // index of current and longest winning streaks..

    // bool variable to check once when the game is over, setting the winning streakes..
    private bool setWinningStreakOnce;

    // game over..
    public static bool gameOver = false;

    // Start is called before the first frame update
    void Start()
    {
        // Static fields outlive a scene load, so the flag is cleared here for every new game.
        gameOver = false;
        setWinningStreakOnce = true;

        // setting the player name..
        p1Name = "You";       // initial value of p1Name
        string key1 = "player1name";    // index of the key(g.o from settings scene)
        if(PlayerPrefs.HasKey(key1))    // when g.o has key of the index
        {
            p1Name = PlayerPrefs.GetString(key1);   // set the value
        }

        // player statistics(current and longest winning streaks)..
        currentStreakKey = "currentStreak";  // index
        // GetInt returns 0 when the key is missing, so a first game starts with both streaks at
        // zero.
        currentStreak = PlayerPrefs.GetInt(currentStreakKey); // set initial value
        longestStreakKey = "longestStreak";  // index
        longestStreak = PlayerPrefs.GetInt(longestStreakKey);    // set initial value 
    }

    // Update is called once per frame
    void Update()
    {
        // Pausing sets the time scale to zero, which blocks taps in TouchControls_1P until Resume
        // sets it back to one.
        if(Input.GetKeyDown(KeyCode.Escape))     // to intialize the pause functionality..
        {
            Time.timeScale = 0;
            resumeButton.gameObject.SetActive(true);
            foreach(Button _button in buttonsArray)
            {
                _button.gameObject.SetActive(true);
            }
        }

        // set player names and scores..
        redNameScore.text = p1Name + "\n" + redBoxCounter;
        // The computer's score is shown under this fixed label.
        blueNameScore.text = "CTD" + " \n" + blueBoxCounter;


        // check for the game over..
        if(DrawDots_1P.horizQuadsList.Count <= 0 && DrawDots_1P.vertQuadsList.Count <= 0)
        {
            // The game ends once no undrawn gap is left in either list.
            gameOver = true;
        }

        // when the game is over..
        if(gameOver && setWinningStreakOnce)
        {
            replayButton.gameObject.SetActive(true);
            foreach(Button _button in buttonsArray)
            {
                _button.gameObject.SetActive(true);
            }
            
            // A draw leaves both streaks unchanged and saves nothing.
            if(redBoxCounter > blueBoxCounter)   // red player won
            { 
                currentStreak++;    // increment current streak..
                PlayerPrefs.SetInt(currentStreakKey, currentStreak); // original value
                if(currentStreak > longestStreak)
                {
                    longestStreak = currentStreak;
                    PlayerPrefs.SetInt(longestStreakKey, longestStreak);  // save it in the key variable
                }

                Instantiate(youWinImage, youWinImage.transform.position, youWinImage.transform.rotation);
                PlayerPrefs.Save();
            }
            else if(redBoxCounter < blueBoxCounter) // blue player won
            {
                currentStreak = 0;  // reset the current streak to zero which means reset the key variable..           
                PlayerPrefs.SetInt(currentStreakKey, currentStreak);
                // you lose image..
                Instantiate(youLoseImage, youLoseImage.transform.position, youLoseImage.transform.rotation);
                PlayerPrefs.Save();
            }
            else    // when match is draw..
            {
                Instantiate(matchDrawImage, matchDrawImage.transform.position, matchDrawImage.transform.rotation);
            }

            setWinningStreakOnce = false;
        }

    }

    // member functions for pause and replay..
    public void Resume()
    {
        resumeButton.gameObject.SetActive(false);
        foreach(Button _button in buttonsArray)
        {
            _button.gameObject.SetActive(false);
        }
        Time.timeScale = 1;
    }

    public void Replay()
    {
        // LoadScene finishes at the end of the frame, so the rest of this method still runs; the
        // counters are static and would otherwise carry over into the new game.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);

        // Start also clears this flag after the reload.
        if(gameOver)
        {
            gameOver = false;
        }

        if(Time.timeScale == 0)
        {
            Time.timeScale = 1;
        }
        
        replayButton.gameObject.SetActive(false);
        foreach(Button _button in buttonsArray)
        {
            _button.gameObject.SetActive(false);
        }

        // Both counters are cleared whenever either one is non-zero, so the new game starts at
        // 0:0.
        if(redBoxCounter != 0 || blueBoxCounter != 0)
        {
            redBoxCounter = 0;
            blueBoxCounter = 0;    
        }    
    }

    public void Menu()
    {
        SceneManager.LoadScene("startMenuScene");
    }
    
    public void Exit()
    {
        Application.Quit();
    }
}
