/*
 * Defines a MonoBehaviour whose Start and Update bodies are empty.
 */
using UnityEngine;

public class IsLock : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
