using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A brush's stamp: the pixel offsets that DrawPic paints around each point.
/// </summary>
public interface BrushShape {
    List<Vector2> GetBrushShapePoints();
}
