using UnityEngine;
using UnityEngine.SceneManagement;

// Manager for the UI in the start menu
public class UIManagerStartMenu : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Check if there's no save for currentStreak
        string streakKey = "currentStreak";
        // Only a missing key is written, so a saved streak is never overwritten and 0 is stored on
        // first launch only.
        if(!PlayerPrefs.HasKey(streakKey))
        {
            // Add the key and 0
            PlayerPrefs.SetInt(streakKey, 0);

            // Save
            PlayerPrefs.Save();
        }

        // Check if there's no save for longestStreak
        string highestStreakKey = "longestStreak";
        // This key is checked on its own, so a save holding only the current streak still gets
        // this one seeded.
        if(!PlayerPrefs.HasKey(highestStreakKey))
        {
            // Add the key and 0
            PlayerPrefs.SetInt(highestStreakKey, 0);

            // Save
            PlayerPrefs.Save();
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Check if The player pressed the escape or back button on android
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            // Quit the game
            Application.Quit();
        }
        
    }

    // Start Play when Play button is pressed
    public void Play()
    {
        // Play the scene game
        SceneManager.LoadScene("gameScene");

        // Check if game over
        if(UIManagerGameScene.gameOver)
        {
            // Reset
            UIManagerGameScene.gameOver = false;
        }

        // Check if timescale is 0
        if(Time.timeScale == 0f)
        {
            // Reset
            Time.timeScale = 1f;
        }

        // Check if they are not 0
        if(UIManagerGameScene.redBoxCounter != 0 || UIManagerGameScene.blueBoxCounter != 0)
        {
            // Reset all counters
            UIManagerGameScene.redBoxCounter = 0;
            // Static fields keep their values across scene loads, so both counters must be zeroed
            // here. LoadScene only finishes on the next frame, so these resets still happen before
            // the game scene starts.
            UIManagerGameScene.blueBoxCounter = 0;
        }

    }

    // Start settings when settings button is pressed
    public void Settings()
    {
        // PLay the settings scene
        SceneManager.LoadScene("settingsScene");
    }

    // Start Stats when stats button is pressed
    public void Stats()
    {
        // Play the scene stats
        SceneManager.LoadScene("statsScene");
    }

    // End game when exit button is pressed
    public void Exit()
    {
        // Close the Game
        Application.Quit();        
    }
}
