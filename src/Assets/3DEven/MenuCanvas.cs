/*
 * Main menu that shows the stored best score, loads the next scene by build index on Play, opens
 * URL for rating, and quits on Exit.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MenuCanvas : MonoBehaviour
{
    public GameObject AllButton;
    public Text BestScore;
    public string URL;
    private void Start()
    {
        BestScore.text = "Best  "+ PlayerPrefs.GetInt("BestScore",0);
    }
    public void Play()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex +1);
    }
    public void Exit()
    {
        Application.Quit();
    }
    public void RateUs()
    {
        Application.OpenURL(URL);
    }
    private void Update()
    {

        // Escape quits only while the AllButton group is active in the hierarchy.
        if (AllButton.gameObject.activeInHierarchy)
        {
            if (Input.GetKeyDown("escape"))
            {
                Exit();
            }
        }
    }

}
