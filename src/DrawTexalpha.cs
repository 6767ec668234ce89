/*
 * Lets a single touch erase a UI image, scratch-card style, by setting pixel alpha to zero under a
 * round brush. Start copies temptex into a new texture sized to the RectTransform, shows it as the
 * Image sprite, and saves the on-screen corners that CoordinateTransform uses to map screen points
 * to texture pixels. LateUpdate turns each drag on the object tagged "drawimage" into brush
 * stamps. Draw counts still-visible pixels in alphaPixelNum, which GetAlphaPixelNum reports.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class DrawTexalpha : MonoBehaviour {
	Vector2 ImageLeftDown=Vector2.zero;
	Vector2 ImageRightUp=Vector2.zero;
	CoordinateTransform coordinate=new CoordinateTransform();
	/// <summary>
	/// Last stamped pixel; Vector2.zero means no stroke is in progress, so LateUpdate does not
	/// interpolate from it.
	/// </summary>
	Vector2 firstPos=Vector2.zero;
	int brushsize=30;
	Color32 color;
	Texture2D drawcanvas;
	public Texture2D temptex;
	/// <summary>
	/// Never reset; a pixel is counted again on each stamp that finds it still visible.
	/// </summary>
	int alphaPixelNum;
	void Start(){
		Vector2 tmp=this.GetComponent<RectTransform>().sizeDelta;
		drawcanvas=new Texture2D((int)tmp.x,(int)tmp.y);
		Color32[] colors = temptex.GetPixels32();
		drawcanvas.SetPixels32(colors);
		drawcanvas.Apply();

		// The corners are captured once, so the mapping goes stale if the image or camera moves
		// afterwards.
		ImageLeftDown=Camera.main.WorldToScreenPoint(this.transform.Find("Left-Down").transform.position);
		ImageRightUp=Camera.main.WorldToScreenPoint(this.transform.Find("Right-Up").transform.position);
		this.GetComponent<Image>().sprite=Sprite.Create(drawcanvas,new Rect(0,0,drawcanvas.width,drawcanvas.height),new Vector2(0.5f,0.5f));

	}
	void LateUpdate () {
		// Only one active touch is accepted; the mouse calls below read Unity's emulation of that
		// touch, so a mouse with no touches draws nothing.
		if (Input.touchCount != 1)
			return;
		if(Input.GetMouseButtonDown(0)){
			RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition),Vector2.zero);
			if(hit.collider!=null){
			// A press on another collider clears the stroke origin; a press on no collider leaves
			// it as it was.
			if(hit.collider.gameObject.tag=="drawimage")
				firstPos=coordinate.TransformScreenToPixelPos(Input.mousePosition,ImageLeftDown,ImageRightUp,new Vector2(drawcanvas.width,drawcanvas.height));
			else
				firstPos=Vector2.zero;
			}
		}
		if(Input.GetMouseButton(0)){                   
			RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition),Vector2.zero);
			if(hit.collider!=null && hit.collider.gameObject.tag=="drawimage"){
				Vector2 pos=coordinate.TransformScreenToPixelPos(Input.mousePosition,ImageLeftDown,ImageRightUp,new Vector2(drawcanvas.width,drawcanvas.height));
				// From (100,100) to (112,100): distance 12 > 5, distance/3 = 4, so stamps fall at
				// t = 0, .25, .5, .75 (x = 100, 103, 106, 109), and the next frame continues from
				// 109.
				if(Vector2.Distance(firstPos,pos)>5&&firstPos!=Vector2.zero){
					Vector2 startPos=firstPos;
					float distance=Vector2.Distance(firstPos,pos);
					for(int i=0;i<distance/3;i++){
						firstPos=Vector2.Lerp(startPos,pos,i/(distance/3));    //插值
						Draw(firstPos,drawcanvas);
					}
					// A single Apply per frame uploads all SetPixel changes from the stamps.
					drawcanvas.Apply();
				} else{
					Draw(pos,drawcanvas);
					firstPos=pos;
					drawcanvas.Apply();
				}

			}
		}
		if(Input.GetMouseButtonUp(0)){
			// Clearing on release keeps the next press from joining up with the old stroke.
			firstPos=Vector2.zero;
		}

	}

	/// <summary>
	/// The brush points lie in a square from 0 to 2*brushsize, so subtracting brushsize centres
	/// them on brushPos. Within radius 20 the alpha becomes 0; a still-visible pixel becomes 170
	/// within radius 25 and 200 within radius 30.
	/// </summary>
	public void Draw(Vector2 brushPos,Texture2D pic)  //核心部分设置对应的画布像素点透明度  brushsize画笔大小普通为30
	{
		List<Vector2> positionPoints = GetBrushShapePoints(brushsize);
		for (int i = 0; i < positionPoints.Count; i++)
		{
			// Alpha is counted before it is changed; RGB is written back untouched.
			color=pic.GetPixel((int)(brushPos.x + positionPoints[i].x-brushsize), (int)(brushPos.y + positionPoints[i].y-brushsize));
			if(color.a!=0)
				alphaPixelNum++;
			if((positionPoints[i].x-brushsize) * (positionPoints[i].x-brushsize) + (positionPoints[i].y-brushsize) * (positionPoints[i].y-brushsize)<20*20)
				color.a=0;          	
			else if((positionPoints[i].x-brushsize) * (positionPoints[i].x-brushsize) + (positionPoints[i].y-brushsize) * (positionPoints[i].y-brushsize)<25*25 && color.a!=0)
				color.a=170;
			else if((positionPoints[i].x-brushsize) * (positionPoints[i].x-brushsize) + (positionPoints[i].y-brushsize) * (positionPoints[i].y-brushsize)<30*30 && color.a!=0)
				color.a=200;
			pic.SetPixel((int)(brushPos.x + positionPoints[i].x-brushsize), (int)(brushPos.y + positionPoints[i].y-brushsize),color);
		}
	}
	private List<Vector2> GetBrushShapePoints(int brushsize)    //画笔大小圆形
	{
		List<Vector2> shapePoints = new List<Vector2>();
		for (int i = 0; i < brushsize*2; i++)
		{
			for (int j = 0; j < brushsize*2; j++)
			{
				// Keeps offsets within brushsize of the centre: with brushsize 30, (0,30) gives
				// 900 <= 900 and is kept.
				if ((i-brushsize) * (i-brushsize) + (j-brushsize) * (j-brushsize) <= brushsize * brushsize)
				{
					shapePoints.Add(new Vector2(i, j));
				}
			}
		}
		return shapePoints;
	}
	public int GetAlphaPixelNum(){
		return alphaPixelNum;
	}
}
