/*
 * Orbits the camera around target. Without recent touch input the yaw advances by a fixed step
 * each frame; a one-finger drag rotates the camera and a two-finger pinch changes its distance.
 * Each gesture calls ManualRotate, which pauses auto-rotation for delay seconds. Every frame, yaw
 * x and pitch y become a rotation, and the camera is placed distance units behind target along it.
 */
using UnityEngine;

/*
	This is a modified MouseOrbit script that allows you
	to orbit around a target that can interactively be changed at runtime.
 */

public class MouseOrbitImproved : MonoBehaviour
{

    public float distance = 1.5f;

    public int cameraSpeed = 5;

    public float xSpeed = 175.0f;
    public float ySpeed = 75.0f;

    public int yMinLimit = 10;
    public int yMaxLimit = 80;

    public float minDistance = 0.5f;
    public float maxDistance = 1.5f;


    /// <summary>
    /// Seconds without touch input before auto-rotation resumes.
    /// </summary>
    private float delay = 5.0f;

    public bool useTouch;

    public Transform target;

    public float pinchSpeed;
    private float lastDist;
    private float curDist;

    public int yStart;

    private float x;
    private float y;
    private Touch touch;

    private bool isManualRotate;
    private float startTime;
    private float endTime;
    private Transform myTransform;

    void Awake()
    {
        myTransform = this.transform;
    }

    void Start() {
        Vector3 angles = transform.eulerAngles;
        x = angles.y;
        // Yaw and pitch start from the camera's current Euler angles.
        y = angles.x;

        if (rigidbody)
            rigidbody.freezeRotation = true;
    }


    void Update()
    {
        if (target && GetComponent<Camera>())
        {
            if (!this.isManualRotate)
            {
                // Auto-rotation ignores deltaTime, so its speed follows the frame rate; xSpeed 175
                // adds 0.35 degrees per frame.
                this.x += this.xSpeed * 0.002f;
            }
            else
            {
                // startTime began at timeSinceLevelLoad and advances by deltaTime, so the pause
                // ends about delay seconds after the last touch.
                this.startTime += Time.deltaTime;
                if (this.startTime > this.endTime)
                {
                    this.isManualRotate = false;
                }
            }

            if (Input.touchCount == 1)
            { // one touch :
                if (Input.GetTouch(0).phase == TouchPhase.Moved && this.useTouch)
                {
                    this.touch = Input.GetTouch(0);
                    this.x += this.touch.deltaPosition.x * this.xSpeed * 0.02f;
                    this.y -= this.touch.deltaPosition.y * this.ySpeed * 0.02f;

                    this.ManualRotate();
                }
            }

            if (Input.touchCount > 1)
            { // two touch : pinch ...
                if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
                {
                    if (this.useTouch)
                    {
                        Touch finger1 = Input.GetTouch(0);
                        Touch finger2 = Input.GetTouch(1);

                        this.curDist = Vector2.Distance(finger1.position, finger2.position);

                        // Direction comes from comparing the finger spacing with the previous
                        // frame, so spreading the fingers moves the camera out. Step size is the
                        // distance between the two fingers' movement deltas, times pinchSpeed /
                        // 10.
                        if (this.curDist > this.lastDist)
                        {
                            this.distance += Vector2.Distance(finger1.deltaPosition, finger2.deltaPosition) * this.pinchSpeed / 10;
                        }
                        else
                        {
                            this.distance -= Vector2.Distance(finger1.deltaPosition, finger2.deltaPosition) * this.pinchSpeed / 10;
                        }
                        // With the default limits of 0.5 and 1.5, the starting distance is already
                        // the maximum.
                        this.distance = Mathf.Clamp(this.distance, this.minDistance, this.maxDistance);

                        this.lastDist = this.curDist;

                        this.ManualRotate();
                    }
                }
            }

            // Of the angles only pitch is clamped, to yMinLimit..yMaxLimit. Yaw grows freely.
            this.y = ClampAngle(this.y, this.yMinLimit, this.yMaxLimit);
            Quaternion rotation = Quaternion.Euler(this.y, this.x, 0);

            Vector3 negDistance = new Vector3(0.0f, 0.0f, -this.distance);
            // Rotating (0, 0, -distance) places the camera behind target facing it; with pitch and
            // yaw both 0 it sits at target minus distance on z.
            Vector3 position = rotation * negDistance + this.target.position;

            myTransform.rotation = rotation;
            myTransform.position = position;
        }
    }

    private void ManualRotate()
    {
        this.isManualRotate = true;
        this.startTime = Time.timeSinceLevelLoad;
        this.endTime = Time.timeSinceLevelLoad + this.delay;
    }

    static float ClampAngle(float angle, float min, float max)
    {
        // Wraps by one turn at most, then clamps; with limits 10..80 an angle of 370 becomes 10.
        if (angle < -360)
            angle += 360;
        if (angle > 360)
            angle -= 360;
        return Mathf.Clamp(angle, min, max);
    }
}
