/*
 * Turns mouse movement each frame into accumulated pitch and yaw angles, clamps the pitch, and
 * applies the same rotation to this object and the player.
 */
using UnityEngine;

public class testCamera : MonoBehaviour
{
	public Transform cameraTaransform;
	public Transform player;
	public Vector3 cameraRotation;
	public float speed;
	public Vector2 MaxminAngle;

    // Start is called before the first frame update
    void Start()
    {
        // Caches this object's own transform, replacing any value set in the Inspector.
        cameraTaransform = transform;
    }

    // Update is called once per frame
    void Update()
    {
        float MouseX =  Input.GetAxis("Mouse X");
        float MouseY = Input.GetAxis("Mouse Y");

        cameraRotation.x += speed * MouseY;
        cameraRotation.y += speed * MouseX;

        // Only pitch is clamped, with MaxminAngle.x as the lower bound and MaxminAngle.y as the
        // upper; yaw keeps accumulating without limit.
        cameraRotation.x = Mathf.Clamp(cameraRotation.x, MaxminAngle.x, MaxminAngle.y);
        cameraTaransform.rotation = Quaternion.Euler(cameraRotation.x, cameraRotation.y, 0);
        player.rotation = Quaternion.Euler(cameraRotation.x, cameraRotation.y, 0);
    }
}
