/*
 * Holds the Loader, which the scene's setup assigns after adding it.
 */
using UnityEngine;

public class GameController : MonoBehaviour
{
    public Loader loader;
}
