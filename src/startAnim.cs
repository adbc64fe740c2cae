/*
 * Plays the crowd's posAnim trigger, both on demand through the static SetCrowd and on a repeating
 * random schedule. Start stores this instance in crowd, so SetCrowd needs a started instance and
 * acts on the most recent one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class startAnim : MonoBehaviour
{
    private Animator triggerAnim;
    static startAnim crowd;

    void Start()
    {
        crowd = this;
        triggerAnim = GetComponent<Animator>();
        StartCoroutine(RandomReaction());
    }

    void Update()
    {

    }

    public static void SetCrowd(bool isGood)
    {
        crowd.SetCrowdInternally(isGood);
    }
    void SetCrowdInternally(bool isGood)
    {
        // Passing false leaves the animator untouched.
        if (isGood)
        {
            triggerAnim.SetTrigger("posAnim");
        }
    }
    IEnumerator RandomReaction()
    {
        yield return new WaitForSeconds(5.5f);
        // Integer Random.Range excludes the maximum, so waits are whole seconds: 0 to 2 here, 0 to
        // 4 below.
        yield return new WaitForSeconds(Random.Range(0, 3));
        triggerAnim.SetTrigger("posAnim");
        yield return new WaitForSeconds(Random.Range(0, 5));
        triggerAnim.SetTrigger("posAnim");
        yield return new WaitForSeconds(Random.Range(0, 5));

        // Restarting repeats the cycle, so each pass lasts 5.5 to 15.5 seconds.
        StartCoroutine(RandomReaction());
    }
}
