using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuManager : MonoBehaviour
{
    public static MenuManager manager;

    public GameObject restartButton;
    void Awake()
    {
        manager = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        // Hidden until a run ends or Cancel is pressed.
        restartButton.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetButtonDown("Cancel"))
        {
            // Cancel toggles the restart button on and off.
            if (restartButton.activeInHierarchy)
            {
                restartButton.SetActive(false);
            }
            else
            {
                ShowButtons();
            }
        }
    }
    public void ShowButtons()
    {
        // Opened through Cancel, the end message shows only once the run has a result.
        GameManager.manager.endMessageImage.gameObject.SetActive(!GameManager.manager.isGameOn);
        restartButton.SetActive(true);
    }
    public void Victory()
    {
        GameManager.manager.endMessageImage.gameObject.SetActive(true);
        restartButton.SetActive(true);
    }
    public void FailGame()
    {
        GameManager.manager.endMessageImage.gameObject.SetActive(true);
        restartButton.SetActive(true);
    }
    public void RestartGame()
    {
        // Reloading the scene resets all state; only the PlayerPrefs record carries over.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }
    public void ExitGame()
    {
        // Has no effect when running inside the editor.
        Application.Quit();
    }
}
