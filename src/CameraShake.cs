using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CameraShake : MonoBehaviour
{
    private Vector3 originalPos;
    private int running;

    /// <summary>
    /// Coroutine; the caller must run it with StartCoroutine. The last of overlapping shakes to end
    /// restores the local position from before the first one began.
    /// </summary>
    public IEnumerator Shake(float duration, float magnitude)
    {
        if (running++ == 0)
        {
            originalPos = transform.localPosition;
        }

        float elapsed = 0.0f;

        while (elapsed < duration)
        {
            float x = Random.Range(-1f, 1f) * magnitude;
            float y = Random.Range(-1f, 1f) * magnitude;

            transform.localPosition = new Vector3(x, y, originalPos.z);

            elapsed += Time.deltaTime;

            yield return null;   
        }
        if (--running == 0)
        {
            transform.localPosition = originalPos;
        }
    }
}
