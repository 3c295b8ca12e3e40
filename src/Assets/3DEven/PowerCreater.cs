/*
 * Half the time, and only while no power is active, spawns a child pickup.
 */
using UnityEngine;

public class PowerCreater : MonoBehaviour
{
    public GameObject PowerPrefab;


    private void Start()
    {
        int number = Random.Range(0, 2);
        if(number != 1 && !Ball.StartPower)
        Instantiate(PowerPrefab, transform);
    }
}
