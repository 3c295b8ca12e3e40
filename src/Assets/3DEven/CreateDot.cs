/*
 * Every CreateTime seconds, activates the next object in DotPrefab and moves it to the player's
 * position, cycling through the array.
 */
using UnityEngine;

public class CreateDot : MonoBehaviour
{
    public GameObject[] DotPrefab;
    public float CreateTime;
    public float DestroyTime;
    Transform playertransform;
    int Dotnumber=-1;
    void Start()
    {
        playertransform = GameObject.FindGameObjectWithTag("Player").GetComponent<Transform>();
    }

    // Update is called once per frame
    void Update()
    {
        if (IsInvoking("Dot"))
        {
            
        }
        else
        {
            // Dot is scheduled only when none is pending, and the index moves on at the same time.
            // Starting from -1, the first call uses index 0, and reaching Length wraps back to 0.
            Invoke("Dot", CreateTime);
            Dotnumber++;
        }
    }

    void Dot()
    {
        if (Dotnumber >= DotPrefab.Length)
        {
            Dotnumber = 0;
            DotPrefab[Dotnumber].gameObject.SetActive(true);
            DotPrefab[Dotnumber].transform.position = playertransform.position;
        }
        else 
        {
            DotPrefab[Dotnumber].gameObject.SetActive(true);
            DotPrefab[Dotnumber].transform.position = playertransform.position;
        }
    }
}
