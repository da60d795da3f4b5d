/*
 * Plays the coin state on demand through the Animator cached in Start.
 */
using UnityEngine;
public class NoTextController : MonoBehaviour
{
    private Animator animator;

    void Start()
    {
        animator = GetComponent<Animator>();
    }
    public void Animation()
    {
        animator.Play("coin");
    }

}
