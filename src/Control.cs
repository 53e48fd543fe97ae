/*
 * Rolls this object's rigidbody with torque from the Vertical and Horizontal input axes, steered
 * relative to the main camera's heading with its pitch ignored.
 */
using System;
using UnityEngine;

[Serializable]
public class Control : MonoBehaviour
{
    public float speed;

    public float force;

    public Control()
    {
        speed = 0f;
        force = 0f;
    }

    public virtual void FixedUpdate()
    {
        // Pitch is cleared only while the input is turned into world space and is put back
        // afterwards, so the torque axis stays horizontal.
        float pitch = Camera.main.transform.localEulerAngles.x;
        var levelAngles = Camera.main.transform.localEulerAngles;
        levelAngles.x = 0f;
        Camera.main.transform.localEulerAngles = levelAngles;
        var direction = Camera.main.transform.TransformDirection(new Vector3(Input.GetAxis("Vertical") * speed, 0f, -Input.GetAxis("Horizontal") * speed));
        var restoredAngles = Camera.main.transform.localEulerAngles;
        restoredAngles.x = pitch;
        Camera.main.transform.localEulerAngles = restoredAngles;
        // Torque scales with the gap between wanted and current angular velocity, so spin settles
        // toward direction; with the default force of 0, nothing moves.
        GetComponent<Rigidbody>().AddTorque((direction - GetComponent<Rigidbody>().angularVelocity) * force);
    }

    public virtual void Main()
    {
    }
}
