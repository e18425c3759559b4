/*
 * Once at start, moves the object to world z = 1, keeping x and y.
 */
using UnityEngine;
using System;

[Serializable]
public class posizioneZ : MonoBehaviour
{
    public posizioneZ() {}
    public virtual void Start() 
    {
        int depth = 1;
        // Edits a copy of the position and assigns it back.
        Vector3 position = transform.position;
        position.z = depth;
        transform.position = position;
    }
    public virtual void Update() {}
    public virtual void Main(){}
} // Class
