/*
 * Converts positions between screen space and a pixel grid laid over a rectangle, which is given
 * by its lower-left and upper-right corners. The conversion is a linear mapping: pixel = (point −
 * leftdown) / (rightup − leftdown) × size, and the reverse multiplies back. The class keeps no
 * state.
 */
using UnityEngine;

/// <summary>
/// 坐标转换
/// </summary>
public class CoordinateTransform
{
	public CoordinateTransform ()
	{

	}


	public Vector2 TransformScreenToPixelPos(Vector3 ScreenPoint,Vector3 Screenleftdown,Vector3 Screenrightup,Vector2 ScreenSize)
	{
		Vector2 CurrentPos = Vector2.zero;

		// For example, with leftdown.x = 100, rightup.x = 500 and ScreenSize.x = 200, a point at x
		// = 300 maps to 0.5 × 200 = 100. Equal corner x values divide by zero.
		CurrentPos.x =  (ScreenPoint.x - Screenleftdown.x) / (Screenrightup.x - Screenleftdown.x) * ScreenSize.x;

		CurrentPos.y =  (ScreenPoint.y - Screenleftdown.y) / (Screenrightup.y - Screenleftdown.y) * ScreenSize.y;

		return CurrentPos;
	}


	/// <summary>
	/// UI 随机生成
	/// </summary>
	/// <returns>The generated UI position.</returns>
	/// <param name="MainCanvas">Main canvas.</param>
	public Vector2 RandomGenerateUIPos(RectTransform MainCanvas,RectTransform parent)
	{
		Vector2 MainCanvasPixel = MainCanvas.sizeDelta;

		// The integer Random.Range excludes its maximum, so a 1920-wide screen gives x from 576 to
		// 1343, keeping the spot in the middle band of the screen.
		int x = Random.Range ((int)(Screen.width * 0.3f), (int)(Screen.width * 0.7f));

		int y = Random.Range ((int)(Screen.height * 0.3f), (int)(Screen.height * 0.7f));


		Vector2 temp = new Vector2 (x,y);

		Vector2 result = Vector2.zero;
		// The result is in the parent's local space, seen through Camera.main. The boolean that
		// the call returns is ignored.
		RectTransformUtility.ScreenPointToLocalPointInRectangle (parent, temp, Camera.main, out result);			
		return result;
	}
		




	public Vector2 TransformPixelToScreenPos(Vector2 PixelPos,Vector3 Screenleftdown,Vector3 Screenrightup,Vector2 ScreenSize)
	{
		Vector2 ScreenPos = Vector2.zero;

		// This reverses TransformScreenToPixelPos: pixel 100 becomes 100 / 200 × 400 + 100 = 300
		// with the numbers above.
		ScreenPos.x = PixelPos.x / ScreenSize.x * (Screenrightup.x - Screenleftdown.x) + Screenleftdown.x;

		ScreenPos.y = PixelPos.y / ScreenSize.y * (Screenrightup.y - Screenleftdown.y) + Screenleftdown.y;



		return ScreenPos;
	}
		

	/// <summary>
	/// 世界坐标转换成像素
	/// </summary>
	public Vector2 TransformWorldToPixelPos(Vector3 worldPoint,Vector2 Screenleftdown,Vector2 Screenrightup,Vector2 ScreenSize)
	{
		Vector2 CurrentPos = Vector2.zero;

		// Projects through Camera.main, and the depth of the screen point is dropped when it is
		// stored in a Vector2.
		Vector2 ScreenPos = Camera.main.WorldToScreenPoint (worldPoint);

		CurrentPos.x =  (ScreenPos.x - Screenleftdown.x) / (Screenrightup.x - Screenleftdown.x) * ScreenSize.x;

		CurrentPos.y =  (ScreenPos.y - Screenleftdown.y) / (Screenrightup.y - Screenleftdown.y) * ScreenSize.y;
		return CurrentPos;
	}

}
