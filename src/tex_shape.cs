/*
 * Returns a fixed square footprint of all 10,000 offsets from (0,0) to (99,99), without loading
 * any texture.
 */
using UnityEngine;
using System.Collections.Generic;

public class tex_shape : BrushShape {
    public List<Vector2> GetBrushShapePoints() {
        List<Vector2> points = new List<Vector2>();

        for (int x = 0; x < 100; ++x) {
            for (int y = 0; y < 100; ++y) {
                points.Add(new Vector2(x,y));
            }
        }

        return points;
    }
}
