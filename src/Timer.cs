/*
 * Counts up while active. When it is stopped with recordTime set, the next Update stores the run,
 * zeroes the count and restarts it.
 */
using UnityEngine;

public class Timer : MonoBehaviour
{
    public bool currentlyActive = true;
    public bool recordTime;
    public float currentTime;
    public float recordedTime;

    void Update()
    {
        if(currentlyActive)
        {
            currentTime += Time.deltaTime;
        }
        else if(recordTime)
        {
            recordedTime = currentTime;
            currentTime = 0f;
            recordTime = false;
            currentlyActive = true;
        }
    }
}
