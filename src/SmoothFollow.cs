/*
 * Places this transform behind moveTarget each frame after other updates, then aims it at
 * moveTarget. Yaw eases toward rotTarget's heading and height eases toward moveTarget's height
 * plus height. Horizontal position is not eased.
 */
using System;
using UnityEngine;

[AddComponentMenu("Camera-Control/Smooth Follow")]
[Serializable]
public class SmoothFollow : MonoBehaviour
{
    public Transform rotTarget;

    public Transform moveTarget;

    public float distance;

    public float height;

    public float heightDamping;

    public float rotationDamping;

    public SmoothFollow()
    {
        distance = 10f;
        height = 5f;
        heightDamping = 2f;
        rotationDamping = 3f;
    }

    public virtual void LateUpdate()
    {
        if (!rotTarget)
        {
            return;
        }

        var wantedRotationAngle = rotTarget.eulerAngles.y;
        var wantedHeight = moveTarget.position.y + height;
        var currentRotationAngle = transform.eulerAngles.y;
        var currentHeight = transform.position.y;
        // Each frame closes a fraction damping times deltaTime of the gap: 3 × 0.02 s closes 6%.
        // LerpAngle takes the short way across 0/360.
        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping*Time.deltaTime);
        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping*Time.deltaTime);
        // EulerAngles takes radians, hence the Deg2Rad conversion.
        var currentRotation = Quaternion.EulerAngles(0f, currentRotationAngle*Mathf.Deg2Rad, 0f);
        transform.position = moveTarget.position;
        // Steps back distance units along the eased heading from moveTarget's position.
        transform.position = transform.position - currentRotation*Vector3.forward*distance;
        var position = transform.position;
        // Only the y value is replaced by the eased height.
        position.y = currentHeight;
        transform.position = position;
        transform.LookAt(moveTarget);
    }

    public virtual void Main()
    {
    }
}
