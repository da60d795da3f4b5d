/*
 * Each physics step, moves one transform to another's world position, pinning it there.
 */
using UnityEngine;

public class SetNormalPos : MonoBehaviour
{
    [SerializeField] private Transform originalPos;
    [SerializeField] private Transform objectPos;

    private void FixedUpdate()
    {
        objectPos.position = originalPos.position;
    }
}
