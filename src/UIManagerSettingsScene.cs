using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;


/// <summary>
/// Loads and saves the player name and difficulty in PlayerPrefs for the other scenes to read.
/// </summary>
public class UIManagerSettingsScene : MonoBehaviour
{
    // PlayerName and Difficulty Dropdown..
    public InputField playerNameIF;
    public string player1name;

    /// <summary>
    /// Only 0 and 1 are ever stored here, because the Hard choice is folded into 1.
    /// </summary>
    public static int playerDifficulty;     // static to be used in other scene..
    public Dropdown diffDropdown;

    // initialize the player name field with PlayerPrefs value..
    void Start()
    {
        string key1 = "player1name";    // index of the key(g.o from settings scene)
        if(PlayerPrefs.HasKey(key1))    // when g.o has key of the index
        {
            playerNameIF.text = PlayerPrefs.GetString(key1);   // set the value
        }
        string key2 = "playerDifficulty";
        if(PlayerPrefs.HasKey(key2))    // when g.o has key of the index
        {
            if(PlayerPrefs.GetInt(key2) == 0)   // Easy
            {
                diffDropdown.value = 0;
            }
            else if(PlayerPrefs.GetInt(key2) == 1) // Normal
            {
                diffDropdown.value = 1;
            }
            else if(PlayerPrefs.GetInt(key2) == 2)  // Hard
            {
                // A stored value of 2 shows as Normal, matching how difficultyDropdownChange saves
                // Hard.
                diffDropdown.value = 1;
            }
        }
        else
        {
            // With no saved setting, Normal is the default.
            diffDropdown.value = 1; // neumeric 1 is Normal
        }
    }

    // escape button functionality in this scene..
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene("startMenuScene");
        }
    }

    // event for player name..
    // stores the new player name..
    public void playerNameChange(string newName)
    {
        // Every change is saved at once, so the game scene reads the latest name.
        player1name = newName;
        setPlayer1name(newName);
    }

    public void difficultyDropdownChange(int diffDropdownValue)
    {
        // Any value other than 0, 1 or 2 leaves playerDifficulty as it was, and that old value is
        // then saved.
        switch(diffDropdownValue)
        {
            case 0:
                playerDifficulty = 0;   // Easy..
                break;

            case 1: 
                playerDifficulty = 1;   // Normal..
                break;

            case 2: 
                playerDifficulty = 1;   // Hard falls back to Normal..
                break;
        }
        setDifficulty(playerDifficulty);
    }

    // event for back button..
    public void backButton()
    {
        SceneManager.LoadScene("startMenuScene");
    }


    // database for player name..
    public void setPlayer1name(string p1name)
    {
        string key = "player1name"; // would be retrieved from other scenes..
        PlayerPrefs.SetString(key, p1name);
        // Save writes to disk straight away, so the value survives the app being closed.
        PlayerPrefs.Save();
    }

    // database for player difficulty..
    public void setDifficulty(int playerDifficulty)
    {
        string key = "playerDifficulty";    // would be retrieved from other scenes..
        PlayerPrefs.SetInt(key, playerDifficulty);
        PlayerPrefs.Save();
    }
}
