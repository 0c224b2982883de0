// Stand-in for the mini map asset's marker component.
using UnityEngine;

public class MapMarker : MonoBehaviour
{
    public bool isActive = true;
}
