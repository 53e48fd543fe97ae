// Plays the engine's part: builds the scene, then runs each input line.
using System;
using UnityEngine;

var body = new GameObject().AddComponent<Rigidbody>();
var ball = body.transform;
var ballCollider = body.gameObject.AddComponent<Collider>();
var control = body.gameObject.AddComponent<Control>();
control.speed = 10f;
control.force = 5f;
Camera.main = new GameObject().AddComponent<Camera>();
var camera = Camera.main.transform;
camera.position = new Vector3(8f, 3f, 4f);
camera.eulerAngles = new Vector3(0f, 240f, 0f);
var follow = camera.gameObject.AddComponent<SmoothFollow>();
// Both targets are the ball, so the camera chases its position and its yaw.
follow.rotTarget = follow.moveTarget = ball;
var hole = new GameObject().AddComponent<HoleColliders>();
hole.terrain = new GameObject().AddComponent<Collider>();
hole.edge = new GameObject().AddComponent<Collider>();
var scroll = new GameObject().AddComponent<ScrollUV>();
var material = scroll.gameObject.AddComponent<Renderer>().material;
Time.deltaTime = 0.02f;

string line;
while ((line = Console.ReadLine()) != null)
{
    if (line == "enter")
    {
        hole.OnTriggerEnter(ballCollider);
    }
    else if (line == "exit")
    {
        hole.OnTriggerExit(ballCollider);
    }
    else if (line == "redo")
    {
        hole.Redo();
    }
    else
    {
        // Any other line must be two numbers, vertical then horizontal, such as "1 0"; anything
        // else makes float.Parse or axes[1] throw.
        var axes = Array.ConvertAll(line.Split(' '), float.Parse);
        Input.axes["Vertical"] = axes[0];
        Input.axes["Horizontal"] = axes[1];
        Time.time += Time.deltaTime;
        control.FixedUpdate();
        // Radius 0.5.
        var spin = body.angularVelocity;
        // Rolls without slipping: spin (1, 0, 0) moves the centre 0.5 × 0.02 = 0.01 along z, and
        // spin about y moves nothing.
        ball.position = ball.position + new Vector3(-spin.z, 0f, spin.x) * (0.5f * Time.deltaTime);
        scroll.Update();
        // Runs last, as LateUpdate would, so the camera chases the ball's new position.
        follow.LateUpdate();
    }

    // Prints after every line, commands included.
    Console.WriteLine($"spin {body.angularVelocity} ball {ball.position} camera {camera.position} yaw {camera.eulerAngles.y:F1} offset {material.mainTextureOffset.x:F2} entries {hole.colliders.Count} terrain {Physics.GetIgnoreCollision(ballCollider, hole.terrain)} edge {Physics.GetIgnoreCollision(ballCollider, hole.edge)}");
}
