/*
 * Scrolls the camera up at cameraSpeed while the target is above camera y plus offset.y, and never
 * down. Reloads the scene when the target falls more than 5 units below.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CameraFollow : MonoBehaviour
{
    public Transform Target;
    public Vector3 offset;
    public float cameraSpeed;

    private void LateUpdate()
    {
        if (Target.position.y > transform.position.y + offset.y)
        {
            transform.Translate(0, Time.deltaTime * cameraSpeed, 0);
        }
        
    }
    void Update()
    {
        if (Target.position.y < transform.position.y - 5)
        {
            SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
        }
    }
}
