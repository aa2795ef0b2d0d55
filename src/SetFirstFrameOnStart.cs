/*
 * On start, stretches the object's local scale to 1.4 along x only.
 */
using UnityEngine;

public class SetFirstFrameOnStart : MonoBehaviour
{
    private Animator animator;

    void Start()
    {
        transform.localScale = new Vector3(1.4f, 1.0f, 1.0f);
    }

    void Update()
    {
        
    }
}
