/*
 * Each frame, scores the player's height, saves any new best in PlayerPrefs, and raises player and
 * camera speeds at score thresholds.
 */
using UnityEngine;
using UnityEngine.UI;

public class Score : MonoBehaviour
{
    public GameObject Player;
    public GameObject CameraObj,OnMouseObj;
    public Text ScoreText, YourScore, BestScore;
    int CurrentScore;
    CameraFollow camerafollow;
    MouseInput mouseinput;
    // Use this for initialization
    void Start()
    {
        camerafollow = CameraObj.GetComponent<CameraFollow>();
        mouseinput = OnMouseObj.GetComponent<MouseInput>();
        CurrentScore = (int)Player.transform.position.y + 2;
    }

    void Update()
    {
        // The cast truncates toward zero, so y 3.7 scores 5 and y -1.5 scores 1.
        CurrentScore = (int)Player.transform.position.y +2;
        if (CurrentScore > PlayerPrefs.GetInt("BestScore",0))
        {
            PlayerPrefs.SetInt("BestScore", CurrentScore);
        }
        // The checks run in ascending order, so the highest threshold passed wins. At 300, speeds
        // are set to 4.5 and 4, then overwritten with 5.5 and 5.
        if (CurrentScore > 100)
        {
            mouseinput.MoveSpeed = 4.5f;
            camerafollow.cameraSpeed = 4f;
        }
        if (CurrentScore > 250)
        {
            mouseinput.MoveSpeed = 5.5f;
            camerafollow.cameraSpeed = 5f;
        }
        if (CurrentScore > 450)
        {
            mouseinput.MoveSpeed = 6.5f;
            camerafollow.cameraSpeed = 6f;
        }
        ScoreText.text = "Score " + CurrentScore.ToString();
        YourScore.text = "Your Score   " + CurrentScore.ToString();
        BestScore.text = "Best Score   "+ PlayerPrefs.GetInt("BestScore").ToString();
    }
}
