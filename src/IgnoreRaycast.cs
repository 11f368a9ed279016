/*
 * Makes a UI graphic ignore every pointer raycast by reporting all locations as invalid, so clicks
 * pass through it.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class IgnoreRaycast : MonoBehaviour, ICanvasRaycastFilter
{
    public bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera)
    {
        return false;
    }
}
