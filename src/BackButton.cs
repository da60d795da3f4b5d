/*
 * Returns to the scene named SampleScene, starting a strong shake on two cameras just before
 * loading.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BackButton : MonoBehaviour
{
    public CameraShake cameraShake, cameraShake2;

    public void GoToBack()
    {
        StartCoroutine(cameraShake.Shake(0.2f, 8f));
        StartCoroutine(cameraShake2.Shake(0.2f, 8f));
        SceneManager.LoadScene("SampleScene");
    }
}
