/*
 * A script whose only state is a public steering flag.
 */
using UnityEngine;

public class Rotation : MonoBehaviour
{
    public bool stopsteer;
}
