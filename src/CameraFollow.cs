/*
 * Follows a target at the offset it had when Start ran, either easing toward that point or
 * snapping to it, and jitters around it while shake is above zero.
 */
using UnityEngine;

public class CameraFollow : Singleton<CameraFollow>
{
    public float smoothing = 5f;
    public Transform target;
    private Vector3 offset;
    //是否用lerp平滑相机位置
    public bool isLerp = true;
    public float shake = 0;
    public float shakeAmount = 0.7f;
    public float decreaseFactor = 1.0f;

    void Start()
    {
        offset = transform.position - target.position;
    }

    private void FixedUpdate()
    {
        Vector3 targetCamPos = target.position + offset;

        if (isLerp)
        {
            transform.position = Vector3.Lerp(transform.position, targetCamPos, smoothing * Time.deltaTime);
        }
        else
        {
            transform.position = targetCamPos;
        }

        if (shake > 0)
        {
            transform.localPosition = targetCamPos + Random.insideUnitSphere * shakeAmount;
            // Inside FixedUpdate, Time.deltaTime is the fixed step, so a shake of 0.2 with
            // decreaseFactor 1 lasts about 0.2 seconds.
            shake -= Time.deltaTime * decreaseFactor;
        }
        else
        {
            shake = 0.0f;
        }
    }
}
