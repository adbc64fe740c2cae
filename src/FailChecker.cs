/*
 * Ends the run when a collision reaches this object during play: a Skis-tagged object calls
 * Victory and any other tag calls FailGame. Both call Ledge.SetJumping(false) first.
 */
using UnityEngine;

public class FailChecker : MonoBehaviour
{
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.CompareTag("Skis"))
        {
            // Once isGameOn is false, later contacts return early, so the end state is applied
            // once.
            if (!GameManager.manager.isGameOn)
            {
                return;
            }
            else
            {
                Debug.Log(collision.gameObject);
                Ledge.SetJumping(false);
                GameManager.manager.Victory();
            }
        }
        else
        {
            if (!GameManager.manager.isGameOn)
            {
                return;
            }
            Debug.Log(collision.gameObject.tag);

            Ledge.SetJumping(false);
            GameManager.manager.FailGame();
        }
    }

 }
