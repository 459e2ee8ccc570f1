/*
 * Holds the missile template that setup assigns and then deactivates.
 */
using UnityEngine;

public class Loader : MonoBehaviour
{
    public AirstrikeMissle airstrikeMissle;
}
