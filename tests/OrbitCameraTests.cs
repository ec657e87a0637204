/*
 * Puts MouseOrbitImproved on a camera orbiting a target at (5, 0, 5), with touch input on and
 * pinch speed 1, and feeds synthetic touches to check its angles and its distance to the target.
 * Without input, the yaw grows by 0.35° per 0.1 s step; one moving touch turns the camera, and two
 * touches moving against each other change the distance. The constructor steps once, so each test
 * starts after one frame of self-turn.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Orbit camera: it turns about its target by itself, by a drag, and zooms by a pinch.
/// </summary>
public class OrbitCameraTests : SceneTest
{
    private MouseOrbitImproved orbit;

    public OrbitCameraTests()
    {
        this.orbit = new GameObject("MainCamera", typeof(Camera)).AddComponent<MouseOrbitImproved>();
        this.orbit.target = new GameObject("Car").transform;
        this.orbit.target.position = new Vector3(5f, 0f, 5f);
        // The start pitch, which the first frame keeps at 30°.
        this.orbit.transform.rotation = Quaternion.Euler(30f, 0f, 0f);
        this.orbit.useTouch = true;
        this.orbit.pinchSpeed = 1f;
        Host.Step(0.1f);
    }

    /// <summary>
    /// The first touch moves by delta and every other touch by its negation, so two touches end up
    /// closer together or further apart.
    /// </summary>
    private static void Drag(Vector2 delta, params Vector2[] positions)
    {
        Touch[] touches = new Touch[positions.Length];
        for (int i = 0; i < positions.Length; i++)
        {
            touches[i] = new Touch { phase = TouchPhase.Moved, position = positions[i], deltaPosition = i == 0 ? delta : new Vector2(-delta.x, -delta.y) };
        }
        Host.SetTouches(touches);
        Host.Step(0.1f);
    }

    [Fact]
    public void CameraOrbitsByItselfAndADragTurnsItAndHoldsTheSelfTurnFiveSeconds()
    {
        // The first frame gives a yaw of 0.35, and the next gives 0.7, at a distance of 1.5 from
        // the target.
        Assert.Equal(1.5f, Vector3.Distance(this.orbit.transform.position, this.orbit.target.position), 4);
        Assert.Equal(new Vector3(30f, 0.35f, 0f), this.orbit.transform.eulerAngles);
        Host.Step(0.1f);
        Assert.Equal(0.7f, this.orbit.transform.eulerAngles.y, 3);

        Drag(new Vector2(10f, 0f), new Vector2(100f, 100f));
        // A 10 px horizontal drag takes the yaw from 0.7 to 36.05 in one frame.
        Assert.Equal(36.05f, this.orbit.transform.eulerAngles.y, 3);
        // The self-turn stays stopped for 4.8 s after the drag and has resumed by 5.2 s.
        Host.Run(4.8f);
        Assert.Equal(36.05f, this.orbit.transform.eulerAngles.y, 3);
        Host.Run(0.4f);
        Assert.True(this.orbit.transform.eulerAngles.y > 36.1f);
        Assert.Equal(1.5f, Vector3.Distance(this.orbit.transform.position, this.orbit.target.position), 4);
    }

    [Fact]
    public void PinchZoomsWithinItsDistancesAndPitchStaysWithinItsLimits()
    {
        // The fingers move apart, from 105 and 195 to 100 and 200, and the distance stays at 1.5.
        Drag(new Vector2(-5f, 0f), new Vector2(100f, 100f), new Vector2(200f, 100f));
        Assert.Equal(1.5f, this.orbit.distance, 4);
        // The fingers move 10 px closer, and the distance drops to 0.5; the next pinch leaves it
        // there, so 0.5 and 1.5 bound it.
        Drag(new Vector2(5f, 0f), new Vector2(110f, 100f), new Vector2(190f, 100f));
        Assert.Equal(0.5f, this.orbit.distance, 4);
        Drag(new Vector2(5f, 0f), new Vector2(120f, 100f), new Vector2(180f, 100f));
        Assert.Equal(0.5f, this.orbit.distance, 4);
        Assert.Equal(0.5f, Vector3.Distance(this.orbit.transform.position, this.orbit.target.position), 4);

        // A 100 px drag down stops the pitch at 80°, and a 100 px drag up stops it at 10°.
        Drag(new Vector2(0f, -100f), new Vector2(100f, 100f));
        Assert.Equal(80f, this.orbit.transform.eulerAngles.x, 3);
        Drag(new Vector2(0f, 100f), new Vector2(100f, 100f));
        Assert.Equal(10f, this.orbit.transform.eulerAngles.x, 3);
    }
}
