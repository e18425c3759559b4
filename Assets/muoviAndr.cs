/*
 * Moves the object every frame by device tilt: accelerometer x (negated) drives local x, y drives
 * local z.
 */
using UnityEngine;
using System;

[Serializable]
public class muoviAndr : MonoBehaviour
{
    public muoviAndr() 
    {
        speed = 10f;
    }

    public float speed;
    public virtual void Update() 
    {
        Vector3 vector = Vector3.zero;
        vector.x = -Input.acceleration.x;
        vector.z = Input.acceleration.y;
        // Caps strong tilt at length 1; e.g. (0.8, 0, 0.8) has squared length 1.28 and becomes
        // about (0.71, 0, 0.71).
        if (vector.sqrMagnitude > 1) vector.Normalize();
        vector *= Time.deltaTime;
        transform.Translate(vector * speed);
    }
    public virtual void Main(){}
} // Class
