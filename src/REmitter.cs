/*
 * Plays the sibling ParticleSystem for a random span, then stops it for another. A poll every 1.5
 * seconds restarts the cycle.
 */
using UnityEngine;
using System.Collections;

public class REmitter : MonoBehaviour {
    ParticleSystem pS;
    bool isReady;

    public int minSec=1;
    public int maxSec=12;     

    void Start () {
        pS = GetComponent<ParticleSystem>();

        StartCoroutine(Timer());

        InvokeRepeating("Holder", 0, 1.5f);
    }

    IEnumerator Timer() {
        isReady = false;
        pS.Play(true);
        // The integer Random.Range excludes maxSec, so by default each wait lasts 1 to 11 seconds.
        yield return new WaitForSeconds(Random.Range(minSec, maxSec));
        pS.Stop(true);
        yield return new WaitForSeconds(Random.Range(minSec, maxSec));
        isReady = true;
    }
     void Holder() {
        if (isReady)
            StartCoroutine(Timer());

    }
}
