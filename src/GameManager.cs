/*
 * Holds the run state and the distance and longest-jump labels, reachable through the static
 * manager set in Awake. Start marks the run as on and loads the saved longest jump from
 * PlayerPrefs. Victory and FailGame end the run, switch the menu through MenuManager, set the end
 * image and change the music.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    public Text distanceText;
    public Text longestJumpText;
    public Image endMessageImage;
    public Sprite failText;
    public Sprite winText;

    public static GameManager manager;
    public static float DistanceValue { get; set; }
    public bool isGameOn;
    public float LongestJump { get; set; }

    void Awake()
    {
        manager = this;
    }

    void Start()
    {
        isGameOn = true;
        SetDistanceText(0f);
        // With no saved key GetFloat returns 0, so any nonnegative distance on the first win
        // becomes the record.
        LongestJump = PlayerPrefs.GetFloat("LongestJump");
        longestJumpText.text = "Longest Jump: " + LongestJump.ToString("f2") + "m";
    }

    public void SetDistanceText(float distance)
    {
        DistanceValue = distance;
        distanceText.text = "Distance: " + DistanceValue.ToString("f2") + "m";
    }

    void Update()
    {

    }

    public void SwitchScene(int level)
    {
        SceneManager.LoadScene(level);
    }

    public void Victory()
    {		
        isGameOn = false;
        MenuManager.manager.Victory();
        // Using >= means a distance equal to the record still rewrites and saves it.
        if(DistanceValue >= LongestJump)
        {
            LongestJump = DistanceValue;
            longestJumpText.text = "Longest Jump: " + LongestJump.ToString("f2") + "m";
            PlayerPrefs.SetFloat("LongestJump", LongestJump);
        }
        AudioManager.manager.VictoryMusic();
        endMessageImage.sprite = winText;
    }
    public void FailGame()
    {
        isGameOn = false;
        MenuManager.manager.FailGame();
        // The failed run's distance is zeroed, and the label shows 0.00m.
        DistanceValue = 0f;
        SetDistanceText(0f);
        endMessageImage.sprite = failText;
        AudioManager.manager.StopMusic();
    }
}
