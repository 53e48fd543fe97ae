/*
 * Exercises the scripts against the stub engine: Control's torque from the input axes in the main
 * camera's frame, HoleColliders' enter, exit and Redo bookkeeping through ignored collider pairs,
 * ScrollUV's time-driven offset and SmoothFollow's damping. xUnit builds a new ScriptTests for
 * each fact, so each fact gets a fresh hole and colliders. Physics, Input, Time and Camera.main
 * are static, though, and carry over between facts.
 */
using UnityEngine;
using Xunit;

public class ScriptTests
{
    static Collider Body() => new GameObject().AddComponent<Collider>();

    HoleColliders hole = new GameObject().AddComponent<HoleColliders>();
    Collider ball = Body(), other = Body();

    public ScriptTests()
    {
        hole.terrain = Body();
        hole.edge = Body();
    }

    /// <summary>
    /// Inside means the body ignores the terrain but still hits the edge; outside is the reverse.
    /// The swapped argument order checks that a pair is found either way round.
    /// </summary>
    void Inside(Collider body, bool inside)
    {
        Assert.Equal(inside, Physics.GetIgnoreCollision(body, hole.terrain));
        Assert.Equal(!inside, Physics.GetIgnoreCollision(hole.edge, body));
    }

    [Fact]
    public void ControlSpinsTowardsInputInLevelFrame()
    {
        Camera.main = new GameObject().AddComponent<Camera>();
        Camera.main.transform.eulerAngles = new Vector3(30f, 90f, 0f);
        var body = new GameObject().AddComponent<Rigidbody>();
        var control = body.gameObject.AddComponent<Control>();
        control.speed = 10f;
        control.force = 5f;
        Input.axes["Vertical"] = Input.axes["Horizontal"] = 1f;
        Time.deltaTime = 0.02f;
        control.FixedUpdate();
        // Yaw 90°: right is (0, 0, -1), back (-1, 0, 0); no y from the pitch.
        Assert.Equal("(-1.00, 0.00, -1.00)", body.angularVelocity.ToString());
        Assert.Equal(30f, Camera.main.transform.eulerAngles.x, 3);
        control.FixedUpdate();
        // The second step adds less than the first: x goes from -1 to -1.9, not -2.
        Assert.Equal(-1.9f, body.angularVelocity.x, 3);
    }

    [Fact]
    public void HoleCollidersEnterAndExit()
    {
        // An exit for a collider that never entered leaves the list empty without throwing.
        hole.OnTriggerExit(ball);
        Assert.Empty(hole.colliders);
        hole.OnTriggerEnter(ball);
        Inside(ball, true);
        hole.OnTriggerEnter(other);
        hole.OnTriggerEnter(ball);
        hole.OnTriggerExit(ball);
        Inside(ball, false);
        // After two entries and one exit, the ball is still listed ahead of the other body, yet
        // its collisions already read as outside.
        Assert.Equal(new object[] { ball, other }, hole.colliders.ToArray());
    }

    [Fact]
    public void HoleCollidersRedo()
    {
        hole.OnTriggerEnter(ball);
        hole.OnTriggerEnter(other);
        // Puts Physics out of step with the list, so Redo has to set the inside state again for
        // every listed collider.
        Physics.IgnoreCollision(ball, hole.terrain, false);
        Physics.IgnoreCollision(other, hole.edge);
        hole.Redo();
        Inside(ball, true);
        Inside(other, true);
    }

    [Fact]
    public void ScrollUVOffset()
    {
        var renderer = new GameObject().AddComponent<Renderer>();
        var scroll = renderer.gameObject.AddComponent<ScrollUV>();
        scroll.scrollSpeed_Y = 0.25f;
        Time.time = 4f;
        scroll.Update();
        // y is 4 × 0.25 = 1; x comes from ScrollUV's own X speed.
        Assert.Equal(new Vector2(2f, 1f), renderer.material.mainTextureOffset);
    }

    [Fact]
    public void SmoothFollowDampsAndLooksAtTarget()
    {
        var target = new GameObject().transform;
        target.position = new Vector3(1f, 2f, 3f);
        target.eulerAngles = new Vector3(0f, 350f, 0f);
        var follow = new GameObject().AddComponent<SmoothFollow>();
        follow.transform.eulerAngles = new Vector3(0f, 10f, 0f);
        follow.LateUpdate();
        Assert.Equal(10f, follow.transform.eulerAngles.y);
        follow.rotTarget = follow.moveTarget = target;
        Time.deltaTime = 0.1f;
        follow.LateUpdate();
        // Yaw 10° → 350° the short way, 30% of the gap: 4°. Height 0 → 7 by 20%: 1.4.
        Assert.Equal("(0.30, 1.40, -6.98)", follow.transform.position.ToString());
        // LookAt from (0.30, 1.40, -6.98) to (1, 2, 3): d = (0.70, 0.60, 9.98), pitch −atan2(0.60,
        // 10.00) ≈ −3.43°, yaw atan2(0.70, 9.98) ≈ 4.00°.
        Assert.Equal("(-3.43, 4.00, 0.00)", follow.transform.eulerAngles.ToString());
    }
}
