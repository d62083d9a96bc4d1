/*
 * Reads the horizontal and vertical input axes each frame and turns them into a Rigidbody2D
 * velocity and facing angle. While E is held, it spawns the first prefab in buildings at the
 * player's position. Update samples the axes into the shared fields h and v through GetMovement
 * before MoveRigidbody reads them, so that call order matters. When neither axis passes the dead
 * zone, velocity is set to zero, and the Animator's Moving flag mirrors whether the player is
 * moving.
 */
using UnityEngine;

public partial class PlayerController : MonoBehaviour
{
    public float speed;
    public GameObject[] buildings;
    /// <summary>
    /// h and v hold this frame's axis values; targetRotation persists between frames, so a case
    /// that sets nothing keeps the previous facing.
    /// </summary>
    private float h, v, playerZ, targetRotation;
    private bool isMoving;
    private Vector2 move, playerDirection;

    private void Start()
    {
        playerZ = transform.position.z;
    }

    private void Update()
    {
        // This must run before MoveRigidbody, because it refreshes the h and v values that the
        // move reads.
        isMoving = GetMovement();
        GetKeyInput();
       
            if (isMoving)
            {
                MoveRigidbody();
            }
            else
                GetComponent<Rigidbody2D>().velocity = Vector2.zero;
            GetComponent<Animator>().SetBool("Moving", isMoving);
    }

    private bool GetMovement()
    {
        h = Input.GetAxis("Horizontal");
        v = Input.GetAxis("Vertical");
        // Dead zone of 0.01 on each axis; for example, h = 0.005 and v = 0 counts as not moving.
        if (h < -0.01 || h > 0.01 || v < -0.01 || v > 0.01)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    private void GetKeyInput()
    {
        // GetKey is true on every frame the key is held, so this branch runs once per such frame.
        if (Input.GetKey(KeyCode.E))
        {
            if (CanPlace()) {
                Instantiate(buildings[0], transform.position, Quaternion.identity);
                Debug.Log("Place Power Pole");
            }
        }
    }

    private bool CanPlace()
    {
        return true;
    }


    private void GetMouseInput()
    {
    }

    private void MoveTransform()
    {
        playerDirection = Vector2.zero;

        if (h > 0.01)
        {
            playerDirection = Vector2.right;

            if (v > 0.01)
            {
                playerDirection += Vector2.up;
                // Angles are in degrees, with 0 facing up and positive turning counterclockwise,
                // so up-right is -45 and right is -90.
                targetRotation = -45;
            }

            else if (v < -0.01)
            {
                playerDirection += Vector2.down;
                targetRotation = -135;
            }

            else
                targetRotation = -90;
        }

        else if (h < -0.01)
        {
            playerDirection = Vector2.left;

            if (v > 0.01)
            {
                playerDirection += Vector2.up;
                targetRotation = 45;
            }

            else if (v < -0.01)
            {
                playerDirection += Vector2.down;
                targetRotation = 135;
            }
            else
                targetRotation = 90;
        }

        else if (v > 0)
        {
            playerDirection = Vector2.up;
            targetRotation = 0;
        }

        else if (v < 0)
        {
            playerDirection = Vector2.down;
            targetRotation = 180;
        }
        else
            isMoving = false;

        // playerDirection is not normalized, so a diagonal move covers about 1.41 times speed per
        // second.
        transform.Translate(playerDirection * speed * Time.deltaTime);
        GetComponent<Rigidbody2D>().rotation = targetRotation;
    }

    private void MoveRigidbody()
    {
        move.x = h;
        move.y = v;
        // Velocity scales with the raw axis values, so partial analog input gives proportionally
        // slower movement.
        GetComponent<Rigidbody2D>().velocity = move * speed;

        // The signs of h and v pick one of eight facings; for example, h = 0.5 and v = -0.3 gives
        // -135, down-right.
        if (h > 0)
        {
            if (v > 0)
                targetRotation = -45;

            else if (v < 0)
                targetRotation = -135;

            else
                targetRotation = -90;
        }

        else if (h < 0)
        {
            if (v > 0)
                targetRotation = 45;

            else if (v < 0)
                targetRotation = 135;
            else
                targetRotation = 90;
        }

        else
        {
            // If both axes are exactly zero, targetRotation is left unchanged, keeping the last
            // facing.
            if (v > 0)
                targetRotation = 0;

            else if (v < 0)
                targetRotation = 180;
            else
                isMoving = false;
        }
        GetComponent<Rigidbody2D>().rotation = targetRotation;
    }
}
