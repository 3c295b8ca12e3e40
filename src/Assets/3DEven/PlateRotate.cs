using UnityEngine;

public class PlateRotate : MonoBehaviour
{

    public float RotateSpeed;
    // Update is called once per frame
    void Update()
    {
        // RotateSpeed is in degrees per second about z. Input scripts set its sign.
        transform.Rotate(0, 0, RotateSpeed * Time.deltaTime);
    }
}
