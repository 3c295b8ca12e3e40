/*
 * Wraps the ball across its horizontal bounds, ends the game when it touches a Finish object, and
 * runs a timed power-up during which Finish hits are ignored. StartPower is static and shared, so
 * PowerCreater spawns no pickups while it is set.
 */
using UnityEngine;

public class Ball : MonoBehaviour
{
    public float MaxPos, MinPos;
    public GameObject GameOverPanel,PowerGameobject;
    public static bool StartPower;

    public float powercount;
    float powertempcount;
    Vector2 temp;
    public GameObject PausePanel;

    private void Start()
    {
        powertempcount = powercount;
        OnMouse.canforce = true;
        StartPower = false;
    }
    private void Update()
    {
        temp = transform.position;
        // Leaving past MaxPos puts the ball at MinPos and the reverse, with y unchanged.
        if (transform.position.x > MaxPos)
        {
            temp.x = MinPos;
            transform.position = temp;
        }
        if (transform.position.x < MinPos)
        {
            temp.x = MaxPos;
            transform.position = temp;
        }
        if (StartPower)
        {
            // The countdown uses scaled seconds, so it stops while timeScale is 0. With powercount
            // 5, power lasts about five seconds, then the value saved in Start is restored.
            powercount -= 1 * Time.deltaTime;
            if(powercount < 0)
            {
                powercount = powertempcount;
                StartPower = !StartPower;
                PowerGameobject.SetActive(false);
            }
        }
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Finish"&&!StartPower)
        {
           GameOverPanel.SetActive(true);
            gameObject.SetActive(false);
            Handheld.Vibrate();
            Time.timeScale = 0f;
        }
        if (col.gameObject.tag == "Power" && !StartPower)
        {
            Destroy(col.gameObject);
            StartPower = true;
            PowerGameobject.SetActive(true);
        }
            
    }

    void OnApplicationPause()
    {
        Time.timeScale = 0f;
        PausePanel.SetActive(true);
    }
}
