using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This class stores a reference to the part of the screen where the mini map is displayed.
/// Its main purpose is to automatically initialize the map.
/// It is required by the Mini Map generation system: do not delete or disable it.
/// </summary>
[AddComponentMenu("MiniMap/Inner map")]
[RequireComponent(typeof(Image))]
public class InnerMap : MonoBehaviour
{
    private RectTransform _innerMapRect;

    /// <summary>
    /// Fetched on first access and cached after that.
    /// </summary>
    public RectTransform InnerMapRect { get { if (!_innerMapRect) _innerMapRect = GetComponent<RectTransform>(); return _innerMapRect; } }

    /// <summary>
    /// returns the pixel value for half the map width on screen
    /// </summary>
    /// <returns>the pixel value of where the map is on screen and how big</returns>
    public float getMapRadius()
    {
        // For a centred pivot, |x| and |y| of local corner 0 are half the width and half the
        // height.
        var v = new Vector3[4];
        InnerMapRect.GetLocalCorners(v);
        float r;
        // Takes the smaller half so that a circle of radius r fits: a 200×100 rect gives 50.
        if (Mathf.Abs(v[0].x) < Mathf.Abs(v[0].y))
        {
            r = Mathf.Abs(v[0].x);
        }
        else
        {
            r = Mathf.Abs(v[0].y);
        }
        return r;
    }
}
