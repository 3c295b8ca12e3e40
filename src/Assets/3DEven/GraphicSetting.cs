/*
 * Picks a random camera background color from BackColor when the scene starts.
 */
using UnityEngine;

public class GraphicSetting : MonoBehaviour
{
    public Color[] BackColor;
    void Start()
    {
        GetComponent<Camera>().backgroundColor = BackColor[Random.Range(0, BackColor.Length)];
    }
}
