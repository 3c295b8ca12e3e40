/*
 * Holding the mouse button raises the Rigidbody2D drag to SlowGravity; releasing it restores the
 * drag read in Start.
 */
using UnityEngine;

public class SlowBall : MonoBehaviour
{
    public float SlowGravity;
    float NormalDrag;
    Rigidbody2D rb;
    bool CanSlow;
    // Use this for initialization
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        if (rb != null)
            NormalDrag = rb.drag;

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
            CanSlow = true;
        if (Input.GetMouseButtonUp(0))
            CanSlow = false;

    }
    private void FixedUpdate()
    {
        if (CanSlow)
        {
            // The flag is set in Update, where button presses are seen each frame, and the drag is
            // applied here in the physics step.
            rb.drag = SlowGravity;
        }
        else
        {
            rb.drag = NormalDrag;
        }
    }
}
