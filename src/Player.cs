/*
 * Drives the player body. OnTriggerStay2D applies an upward impulse of jumpHeight when Jump is
 * pressed inside a trigger and no jump is in progress. Any collision enter or exit clears
 * isJumping, which allows the next jump. Entering a HillBottom trigger while the run is on ends it
 * as a win and cheers the crowd. Contacts with Tower and HillBottom start or stop ski and landing
 * sounds through AudioManager.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
    private Rigidbody2D rig2D;

    bool isGameOn = false;
    float startWait = 3f;
    public float jumpHeight = 50f;
    public bool isJumping;

    void Awake()
    {
        rig2D = GetComponent<Rigidbody2D>();
    }
    void Start()
    {
    }

    void Update()
    {
        // startWait counts down from 3 seconds, then stays clamped at 0 with the local isGameOn
        // set.
        startWait -= Time.deltaTime;

        if (startWait <= 0)
        {
            startWait = 0;
            isGameOn = true;
        }
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        // Reaching the hill bottom during the run counts as a win.
        if (other.CompareTag("HillBottom") && GameManager.manager.isGameOn)
        {
            Ledge.SetJumping(false);
            GameManager.manager.Victory();
            startAnim.SetCrowd(true);
        }
    }

    void OnCollisionEnter2D(Collision2D coll)
    {
        isGameOn = true;
        isJumping = false;


        if (coll.gameObject.CompareTag("Tower"))
        {
            AudioManager.manager.StartSkiSound();
        }
        if (coll.gameObject.CompareTag("HillBottom"))
        {
            AudioManager.manager.StartLandingSound();
        }
    }
    void OnCollisionExit2D(Collision2D coll)
    {
        isGameOn = true;
        isJumping = false;


        if (coll.gameObject.CompareTag("Tower"))
        {
            AudioManager.manager.StopSound();
        }
    }

    void OnTriggerStay2D(Collider2D other)
    {
        if (Input.GetButtonDown("Jump") && !isJumping)
        {
            // Setting the flag before the impulse blocks a second impulse until the next collision
            // enter or exit resets it.
            isJumping = true;

            Debug.Log("Jumping?");

            rig2D.AddForce(new Vector2(0f, jumpHeight), ForceMode2D.Impulse);
        }
    }
}
