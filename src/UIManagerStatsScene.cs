using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;


/// <summary>
/// Only displays the win streaks that were stored by the game scene.
/// </summary>
public class UIManagerStatsScene : MonoBehaviour
{
    // text references..
    public Text currentStreak, longestStreak;

    // Start is called before the first frame update
    void Start()
    {
        // player statistics(current and longest winning streaks)..
        string currentStreakKey = "currentStreak";  // index
        if(PlayerPrefs.HasKey(currentStreakKey))
        {
            // The concatenation with an empty string turns the int into text.
            currentStreak.text = "" + PlayerPrefs.GetInt(currentStreakKey); // set initial value
        }
        else
        {
            // With no saved key, zero is shown, which matches the value GetInt returns for a
            // missing key.
            currentStreak.text = "" + 0; // initial value
        }

        string longestStreakKey = "longestStreak";  // index
        if(PlayerPrefs.HasKey(longestStreakKey))
        {
            longestStreak.text = "" + PlayerPrefs.GetInt(longestStreakKey);    // set initial value 
        }
        else
        {
            longestStreak.text = "" + 0; // initial value
        }
    }

    // Update is called once per frame
    void Update()
    {
        // escape button functionality in this scene..
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            SceneManager.LoadScene("startMenuScene");
        }
    }


    // event listener(button ref) for back functionality..
    public void backButton()
    {
        SceneManager.LoadScene("startMenuScene");
    }

}
