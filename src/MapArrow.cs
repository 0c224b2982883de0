using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// This class stores a reference to the UI element (usually an arrow) that we want to rotate.
/// It is required by the Mini Map system and should be attached to the UI arrow element.
/// </summary>
[AddComponentMenu("MiniMap/Map arrow")]
public class MapArrow : MonoBehaviour {

    private RectTransform _arrowRect;

    /// <summary>
    /// Found on first use. Logs an error and returns null when no RectTransform is present.
    /// </summary>
    public RectTransform ArrowRect { get { if (!_arrowRect) { _arrowRect = GetComponent<RectTransform>(); if (!_arrowRect) { Debug.LogError("RectTransform not found. MapArrow script must by attached to an Image."); } } return _arrowRect; } }

    public void rotate(Quaternion quat)
    {
        // This sets the world rotation, so any rotation of the parent is overridden.
        ArrowRect.rotation = quat;
    }
}
