/*
 * Counts play time in whole seconds into Griddle.gate.playTime, skipping the seconds spent paused,
 * and stops once Griddle.gate.finish is set.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GriddleTimer : MonoBehaviour {
    void Start ()
    {
        StartCoroutine(fTimer());
    }

    System.Collections.IEnumerator fTimer()
    {
        while(!Griddle.gate.finish)
        {
            if (!Status.onPause)
            {
                Griddle.gate.playTime++;
            }

            // The wait still happens while paused, so the loop keeps checking for finish once a
            // second.
            yield return new WaitForSeconds(1);
        }
    }
}
