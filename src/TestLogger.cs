/*
 * Writes the given message to the Unity console through Debug.Log.
 */
using UnityEngine;

public class TestLogger : MonoBehaviour
{
    public void LogTest(string message)
    {
        Debug.Log(message);
    }
}
