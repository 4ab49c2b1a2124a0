/*
 * Places this camera behind a target during game start, easing its yaw and height toward the
 * target's and looking at a point above it. The target is looked up by name on the first frame it
 * is missing, so positioning starts one frame later. LargerDistance and NearDisntance switch
 * between two preset framings by moving the target and changing distance and height.
 */
using UnityEngine;

// Place the script in the Camera-Control group in the component menu
[AddComponentMenu("Camera-Control/Smooth Follow")]

public class SmoothFollow : MonoBehaviour
{
    // The target we are following
    public Transform target;
    // The distance in the x-z plane to the target
    public float distance = 20.0f;
    // the height we want the camera to be above the target
    public float height = 5.0f;

    public float lookAtHeight;

    public Rigidbody parentRigidbody;

    public float distanceSnapTime;
    public float distanceMultiplier;

    private Vector3 lookAtVector;

    public float lookatbias;
    private float usedDistance;

    public float heightDamping = 2.0f;
    public float rotationSnapTime = 0.3f;
    float wantedRotationAngle;
    float wantedHeight;
    float currentRotationAngle;
    float currentHeight;
    Quaternion currentRotation;
    Vector3 wantedPosition;

    public Transform backgroup;

    public static SmoothFollow SharedInstance = null;
    void Start() {
        SharedInstance = this;
    }

    void LateUpdate()
    {
        if (GameState.m_currentState == GameState._currentState.GameStart)
        {
            //Camerafollow  link
            if (target == null)
            {
                // Find the player to follow
                target = GameObject.Find("CameraCenter(Clone)").transform;
            }
            else
            {
                lookAtVector = new Vector3(0f, lookAtHeight, 0f);

                wantedHeight = target.position.y + height;
                currentHeight = transform.position.y;

                wantedRotationAngle = target.eulerAngles.y;
                currentRotationAngle = transform.eulerAngles.y;

                // SmoothDampAngle handles the wrap at 360 degrees and keeps its speed in yVelocity
                // between frames, so yaw settles in about rotationSnapTime seconds.
                currentRotationAngle = Mathf.SmoothDampAngle(currentRotationAngle, wantedRotationAngle, ref yVelocity, rotationSnapTime);

                // Lerp by heightDamping times frame time: with 2 and 0.02 s the camera closes 4%
                // of the height gap per frame.
                currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

                wantedPosition = target.position;
                wantedPosition.y = currentHeight;




                // Offsets the camera distance units back along the smoothed yaw; with yaw 0 and
                // distance 20 it sits 20 units behind the target on z.
                wantedPosition += Quaternion.Euler(0, currentRotationAngle, 0) * new Vector3(0, 0, -distance);
                transform.position = wantedPosition;
                transform.LookAt(target.position + lookAtVector);
            }
        }
    }

    void LargerDistance()
    {
        target.localPosition = new Vector3(0, 0, 6.32f);
        distance = 20.75f;
        height = 6.9f;
    }
    void NearDisntance()
    {
        target.localPosition = new Vector3(0, 2.22f, -3.5f);
        distance = 2.86f;
        height = 0.65f;
    }

    private float yVelocity = 0.0f;
    private float zVelocity = 0.0f;
}
