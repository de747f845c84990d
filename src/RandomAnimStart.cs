/*
 * Each time the object is enabled, jumps its Animator to a random normalized time so copies do not
 * animate in step.
 */
using UnityEngine;

[RequireComponent (typeof (Animator))]
public class RandomAnimStart : MonoBehaviour {

    private Animator animator;

    void OnEnable()
    {
        animator = GetComponent<Animator>();

        animator.ForceStateNormalizedTime(Random.Range(0f, 1f));
    }	
}
