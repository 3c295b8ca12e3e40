/*
 * Turns a click into a force on the player's Rigidbody2D. A click on the left of world x 0 pushes
 * along the player's up, and one on the right pushes along its right; each is added to this
 * object's up. The static canforce flag is a shared cooldown, and the Wait coroutine clears it
 * after waittime. Ball.Start also resets it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OnMouse : MonoBehaviour
{
    public GameObject Player;
    public static bool canforce = true;
    public float force;
    public bool rightforce, leftforce;
    public float waittime;
    void Start()
    {
        canforce = true;
    }
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            Vector3 position = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // A click at exactly world x 0 triggers neither side.
            if (position.x < 0)
            {
                LeftClick();
            }
            if (position.x > 0)
            {
                RightClick();
            }
        }
    }
    void RightClick()
    {
        if (canforce)
        {
            // force is multiplied by 100 before it is applied.
            Player.GetComponent<Rigidbody2D>().AddForce((Player.transform.right + transform.up) * force * 100, ForceMode2D.Force);
            Player.GetComponentInChildren<PlateRotate>().RotateSpeed = -200;
            canforce = false;
            StartCoroutine("Wait");
        }
    }
    void LeftClick()
    {
        if (canforce)
        {
            Player.GetComponent<Rigidbody2D>().AddForce((Player.transform.up + transform.up) * force * 100, ForceMode2D.Force);
            Player.GetComponentInChildren<PlateRotate>().RotateSpeed = 200;
            canforce = false;
            StartCoroutine("Wait");
        }
    }
    IEnumerator Wait()
    {
        yield return new WaitForSeconds(waittime);
        canforce = true;
    }
}
