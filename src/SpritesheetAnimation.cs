/*
 * A script holding an active flag, on by default, that SetActive sets.
 */
using UnityEngine;

public class SpritesheetAnimation : MonoBehaviour
{
    bool isActive = true;

    public void SetActive(bool active)
    {
        isActive = active;
    }
}
