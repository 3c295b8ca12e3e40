/*
 * Each click flips the direction flag and plays a sound. FixedUpdate then moves the player along
 * its local x or y axis and sets the plate's spin sign to match.
 */
using UnityEngine;

public class MouseInput : MonoBehaviour
{
    public GameObject Player;
    public float MoveSpeed;
    public bool right;
    AudioSource audiosource;
    // Use this for initialization
    void Start()
    {
        audiosource = GetComponent<AudioSource>();
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0)) 
        {
            // Both branches only invert right, so every click toggles the direction.
            if (right)
            {
                right = !right;
                
            }
            else
            {
                right = !right;
            }
            audiosource.Play();
        }
    }
    private void FixedUpdate()
    {
        if (right)
        {
            // Translate uses the player's own axes. Score raises MoveSpeed as the score grows.
            Player.transform.Translate(Time.deltaTime * MoveSpeed,0,0);
            Player.GetComponentInChildren<PlateRotate>().RotateSpeed = -200;

        }
        if (!right)
        {
            Player.transform.Translate(0,Time.deltaTime * MoveSpeed,0);
            Player.GetComponentInChildren<PlateRotate>().RotateSpeed = 200;
        }
    }
}
