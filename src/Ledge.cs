using UnityEngine;

public class Ledge : MonoBehaviour
{
    static bool isJumping;
    Transform jumper;

    void Awake()
    {
        // A reloaded scene starts with no jump under way.
        isJumping = false;
    }

    void Update()
    {
        if (isJumping)
        {
            GameManager.manager.SetDistanceText(jumper.position.x - transform.position.x);
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        // Leaving the ledge is the take-off.
        jumper = other.transform;
        SetJumping(true);
    }

    public static void SetJumping(bool jumping)
    {
        isJumping = jumping;
    }
}
