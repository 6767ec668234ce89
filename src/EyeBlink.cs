/*
 * Blinks a UI image by toggling its alpha on a timer, and lets callers swap its sprite between a
 * laugh and a normal look.
 */
using UnityEngine;
using UnityEngine.UI;

public class EyeBlink : MonoBehaviour {
	//计时器，用来控制眨眼的频率
	private float timer = 0;
	//是否闭上眼睛
	private bool iscloseEye = true;
	public Sprite laughTex;
	public Sprite normalTex;
	/// <summary>
	/// Starting with iscloseEye true, the image stays as it is for about one second, is hidden for
	/// about two, then shows again.
	/// </summary>
	void Update () {
		if (iscloseEye) {
			if (timer < 1) {
				//累加计时器时间
				timer += Time.deltaTime;
			} else {
				//设置alpha值
				GetComponent<Image> ().color = new Color (255, 255, 255, 0);
				//切换状态
				iscloseEye = false;
				//重置计时器
				timer = 0;
			}
		} else {
			//现在是睁开眼睛
			//当时间小于睁开眼睛的时间时
			if (timer < 2) {
				//累加时间
				timer += Time.deltaTime;
			} else {
				//设置alpha为1 显示精灵
				GetComponent<Image> ().color = new Color (255, 255, 255, 255);
				//切换眨眼状态
				iscloseEye = true;
				//重置计时器
				timer = 0;
			}
		}
	}
	public void SetLaughTex(){
		transform.GetComponent<Image> ().sprite = laughTex;
	}
	public void SetNormalTex(){
		transform.GetComponent<Image> ().sprite = normalTex;
	}
}
