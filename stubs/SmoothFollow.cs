// Small replacement for the engine's standard follow-camera script: the camera moves to its target
// after every frame's Update.
using UnityEngine;

public class SmoothFollow : MonoBehaviour
{
    public Transform target;

    void LateUpdate()
    {
        if (target != null)
        {
            transform.position = target.position;
        }
    }
}
