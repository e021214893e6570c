/*
 * Moves this camera in LateUpdate to trail the target. It eases its yaw toward the target's yaw
 * and its height toward the target's height plus height. It then places itself distance units
 * behind the target along that yaw and looks at the target.
 */
using UnityEngine;

[AddComponentMenu("Camera-Control/Smooth Follow CSharp")]
public class SmoothFollowCSharp : MonoBehaviour
{

    public Transform target = null;
    public float distance = 10.0f;
    public float height = 5.0f;
    public float heightDamping = 2.0f;
    public float rotationDamping = 3.0f;

    void LateUpdate()
    {
        if (!target)
        {
            return;
        }

        float wantedRotationAngle = target.eulerAngles.y;

        float wantedHeight = target.position.y + height;

        float currentRotationAngle = transform.eulerAngles.y;
        float currentHeight = transform.position.y;

        // Damping times deltaTime is the share of the gap closed each frame: with rotationDamping
        // 3 at 60 fps, about 5% of the remaining angle. LerpAngle takes the shorter way around
        // 360.
        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

        Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

        transform.position = target.position;
        transform.position -= currentRotation * Vector3.forward * distance;

        transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);

        transform.LookAt(target);
    }
}
