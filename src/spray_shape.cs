/*
 * Loads the spray texture from Resources and returns the coordinates of each pixel whose alpha is
 * nonzero, scanned column by column, as this shape's brush footprint.
 */
using UnityEngine;
using System.Collections.Generic;

public class spray_shape : BrushShape {
    public List<Vector2> GetBrushShapePoints() {
        List<Vector2> points = new List<Vector2>();

        Texture2D tex = Resources.Load("Texture/6_pen/spray") as Texture2D;

        for (int x = 0; x < tex.width; ++x) {
            for (int y = 0; y < tex.height; ++y) {
                if (tex.GetPixel(x, y).a != 0) {
                    points.Add(new Vector2(x, y));
                }
            }
        }

        return points;
    }
}
