/*
 * Stamps a cached brush point list onto Texture2D images, either in one colour or by copying
 * pixels from a source texture. Draw and DrawTex paint only where a mask texture matches the
 * target colour or is fully transparent, DrawWord and DrawWordTex paint every point, and ClearPic
 * fills a texture with opaque white.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Events;

public class DrawPic
{
	private BrushShape brush;

	private Color32 color;
    private int brushSize;

    private Color32 targetColor;
    private Color32 tempColor;

    /// <summary>
    /// Reloaded from the shape in the constructor and in SetBrushShape, which are the only places
    /// the shape is set, so the list matches the current brush.
    /// </summary>
    private List<Vector2> BrushPoints = new List<Vector2>();
    public DrawPic(BrushShape shape, Color32 color,int size)
	{
		brush = shape;
		this.color = color;
		this.brushSize = size;
        BrushPoints = shape.GetBrushShapePoints();
    }
	public void SetBrushShape(BrushShape shape)
	{
		this.brush = shape;
        BrushPoints = shape.GetBrushShapePoints();
    }
	public void SetBrushColor(Color32 color)
	{
		this.color = color;
    }
	public void SetBrushSize(int brushsize)
	{
        this.brushSize = brushsize;
    }
    public void SetTargetColor(Color32 tempC)
    {
        this.targetColor = tempC;
    }

    public void Draw (Vector2 brushPos,Texture2D pic, Texture2D colorT)
	{
        for(int i = 0;i < BrushPoints.Count; i++)
        {
            // Each point lands at brushPos plus the point minus 32, truncated to int; for brushPos
            // (100,50) and point (40,30) that is pixel (108,48), read from the mask and written to
            // the picture.
            tempColor = colorT.GetPixel((int)(brushPos.x + BrushPoints[i].x-32), (int)(brushPos.y + BrushPoints[i].y-32));
            
            // Color32 equality compares all four channels, so a mask pixel of (0,0,0,0) also lets
            // paint through, not just the target colour.
            if (tempColor.Equals(targetColor) || tempColor.Equals(new Color32(0, 0, 0, 0)))
            {
                pic.SetPixel((int)(brushPos.x + BrushPoints[i].x- 32), (int)(brushPos.y + BrushPoints[i].y- 32), color);
            }
            
        }
    }
    public void DrawWord(Vector2 brushPos,Texture2D pic)
    {
        for (int i = 0; i < BrushPoints.Count; i++)
        {
            // No mask check here, and none of the drawing methods calls Apply, so the texture
            // shows the change only after Apply is called on it.
            pic.SetPixel((int)(brushPos.x + BrushPoints[i].x - 32), (int)(brushPos.y + BrushPoints[i].y - 32), color);
        }
    }
    public void DrawWordTex(Vector2 brushPos, Texture2D pic, Texture2D tex)
    {
        for (int i = 0; i < BrushPoints.Count; i++)
        {
            pic.SetPixel((int)(brushPos.x + BrushPoints[i].x - 32), (int)(brushPos.y + BrushPoints[i].y - 32), tex.GetPixel((int)(brushPos.x + BrushPoints[i].x - 32), (int)(brushPos.y + BrushPoints[i].y - 32)));
        }
    }
    public void DrawTex(Vector2 brushPos, Texture2D pic,Texture2D tex, Texture2D colorT)
    {
        for (int i = 0; i < BrushPoints.Count; i++)
        {
            tempColor = colorT.GetPixel((int)(brushPos.x + BrushPoints[i].x - 32), (int)(brushPos.y + BrushPoints[i].y - 32));

            if (tempColor.Equals(targetColor)|| tempColor.Equals(new Color32(0, 0, 0, 0)))
            {
                pic.SetPixel((int)(brushPos.x + BrushPoints[i].x - 32), (int)(brushPos.y + BrushPoints[i].y - 32), tex.GetPixel((int)(brushPos.x + BrushPoints[i].x - 32), (int)(brushPos.y + BrushPoints[i].y - 32)));
            }

        }
    }
    public void ClearPic(Texture2D pic)
    {
        // One entry per pixel, for example 65536 for a 256 by 256 texture; Apply then uploads the
        // white fill.
        Color32[] ClearC = new Color32[pic.width * pic.height];
        for(int i = 0;i < ClearC.Length; i++)
        {
            ClearC[i] = new Color32(255,255,255,255);
        }
        pic.SetPixels32(ClearC);
        pic.Apply();
    }
    
}
