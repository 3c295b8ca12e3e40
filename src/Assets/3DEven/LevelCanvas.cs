/*
 * Button handlers for pausing, resuming, retrying and leaving a level, plus a screenshot on the S
 * key.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelCanvas : MonoBehaviour
{
    private void Update()
    {
        if (Input.GetKeyDown("s"))
        {
            // The PlayerPrefs counter names the file and is then increased, so each capture gets a
            // new number that is kept across sessions.
            ScreenCapture.CaptureScreenshot("ScreenShot" + PlayerPrefs.GetInt("ScreenShot") + ".png");
            PlayerPrefs.SetInt("ScreenShot", PlayerPrefs.GetInt("ScreenShot") + 1);

        }
    }
    public void Pause()
    {
        Time.timeScale = 0f;
    }
    public void Retry()
    {
        Time.timeScale = 1f;
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }
    public void MainMenu()
    {
        Time.timeScale = 1f;
        // Loads the scene one build index before this one as the menu.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex -1);
    }
    public void Resume()
    {
        Time.timeScale = 1f;
    }
}
