/*
 * Builds a colour palette for a spray brush: each of fifteen child buttons, btn_1 to btn_15, picks
 * a fixed Color32 for the DrawController on the DrawPic object found three parents up under
 * targetPic. The number of the chosen colour is kept in currentColorNum and also stored through
 * GameData, so SetfirstColor can later restore the same selection. The selected button slides out
 * to x = -57. MoveSpray slides the previously selected button back to -20.5, which is why it must
 * run before currentColorNum changes. The three public setSprayColor methods repeat the button
 * logic for colours 2, 6 and 11 without playing any audio.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class sprayContent : MonoBehaviour {

	/// <summary>
	/// Number of the selected colour, 1 to 15, matching the btn_N suffix. It starts at 0 as an int
	/// default, so no button counts as selected and MoveSpray's default case does nothing on the
	/// first pick.
	/// </summary>
	int currentColorNum;

	// Use this for initialization
	void Start () {

		// Every handler follows the same pattern: play the click sound and the colour's name, then
		// act only if the colour is not already selected. Clicking the active colour again still
		// plays both sounds but leaves the brush and buttons alone.
		transform.Find ("btn_1").GetComponent<Button> ().onClick.AddListener (() =>
		  {
			  AudioManager.instance.PlayButtonSound ();
			  AudioManager.instance.PlayEnglishVoice ("red");

			  // For example, with colour 5 selected, pressing btn_1 retracts btn_5, sets the red
			  // brush, slides btn_1 out and stores 1.
			  if (currentColorNum != 1)
			  {
				  // MoveSpray reads the old currentColorNum to find which button to retract, so it
				  // has to run before the field is overwritten a few lines below.
				  MoveSpray();
				  // DrawPic is found by walking three levels up the hierarchy and then down the
				  // path targetPic/DrawPic. Moving this object in the hierarchy would break this
				  // Find in all fifteen handlers and in the three public setters.
				  transform.parent.parent.parent.transform.Find ("targetPic/DrawPic").GetComponent<DrawController> ().SetBrushColor (new Color32 (243, 7, 64 , 255));
				  // The 0.5 s slide out to x = -57 marks this button as active. MoveSpray's DOKill
				  // stops it if another colour is picked before it ends.
				  transform.Find ("btn_1").GetComponent<RectTransform> ().DOAnchorPosX (-57, .5f);
				  currentColorNum = 1;

				  // The number is stored so SetfirstColor can put the palette back to this colour
				  // later.
				  GameData.instance.SetColorNum (1);
			  }

		  });

		// Each remaining handler differs only in its button name, spoken word, Color32 value and
		// number.
		transform.Find ("btn_2").GetComponent<Button> ().onClick.AddListener (() =>
		  {
			  AudioManager.instance.PlayButtonSound ();
			  AudioManager.instance.PlayEnglishVoice ("yellow");

			  if (currentColorNum != 2) {
				  MoveSpray();
				  transform.parent.parent.parent.transform.Find ("targetPic/DrawPic").GetComponent<DrawController> ().SetBrushColor (new Color32 (255, 255, 25 , 255));
				  transform.Find ("btn_2").GetComponent<RectTransform> ().DOAnchorPosX (-57, .5f);
				  currentColorNum = 2;

				  GameData.instance.SetColorNum (2);
			  }

		  });

		transform.Find ("btn_3").GetComponent<Button> ().onClick.AddListener (() =>
		  {
			  AudioManager.instance.PlayButtonSound ();
			  AudioManager.instance.PlayEnglishVoice ("green");

			  if (currentColorNum != 3) {
				  MoveSpray();
				  transform.parent.parent.parent.transform.Find ("targetPic/DrawPic").GetComponent<DrawController> ().SetBrushColor (new Color32 (60, 180, 75 , 255));
				  transform.Find ("btn_3").GetComponent<RectTransform> ().DOAnchorPosX (-57, .5f);
				  currentColorNum = 3;

				  GameData.instance.SetColorNum (3);
			  }

		  });

		transform.Find ("btn_4").GetComponent<Button> ().onClick.AddListener (() =>
		  {
			  AudioManager.instance.PlayButtonSound ();
			  AudioManager.instance.PlayEnglishVoice ("blue");

			  if (currentColorNum != 4) {
				  MoveSpray();
				  transform.parent.parent.parent.transform.Find ("targetPic/DrawPic").GetComponent<DrawController> ().SetBrushColor (new Color32 (67, 99, 216 , 255));
				  transform.Find ("btn_4").GetComponent<RectTransform> ().DOAnchorPosX (-57, .5f);
				  currentColorNum = 4;

				  GameData.instance.SetColorNum (4);
			  }

		  });

		transform.Find ("btn_5").GetComponent<Button> ().onClick.AddListener (() =>
		  {
			  AudioManager.instance.PlayButtonSound ();
			  AudioManager.instance.PlayEnglishVoice ("purple");

			  if (currentColorNum != 5) {
				  MoveSpray();
				  transform.parent.parent.parent.transform.Find ("targetPic/DrawPic").GetComponent<DrawController> ().SetBrushColor (new Color32 (145, 30, 180 , 255));
				  transform.Find ("btn_5").GetComponent<RectTransform> ().DOAnchorPosX (-57, .5f);
				  currentColorNum = 5;

				  GameData.instance.SetColorNum (5);
			  }

		  });

		transform.Find ("btn_6").GetComponent<Button> ().onClick.AddListener (() =>
		  {
			  AudioManager.instance.PlayButtonSound ();
			  AudioManager.instance.PlayEnglishVoice ("violet");

			  if (currentColorNum != 6) {
				  MoveSpray();
				  transform.parent.parent.parent.transform.Find ("targetPic/DrawPic").GetComponent<DrawController> ().SetBrushColor (new Color32 (240, 50, 230 , 255));
				  transform.Find ("btn_6").GetComponent<RectTransform> ().DOAnchorPosX (-57, .5f);
				  currentColorNum = 6;

				  GameData.instance.SetColorNum (6);
			  }

		  });

		transform.Find ("btn_7").GetComponent<Button> ().onClick.AddListener (() =>
		  {
			  AudioManager.instance.PlayButtonSound ();
			  AudioManager.instance.PlayEnglishVoice ("cyan");

			  if (currentColorNum != 7) {
				  MoveSpray();
				  transform.parent.parent.parent.transform.Find ("targetPic/DrawPic").GetComponent<DrawController> ().SetBrushColor (new Color32 (70, 240, 240 , 255));
				  transform.Find ("btn_7").GetComponent<RectTransform> ().DOAnchorPosX (-57, .5f);
				  currentColorNum = 7;

				  GameData.instance.SetColorNum (7);
			  }

		  });

		transform.Find ("btn_8").GetComponent<Button> ().onClick.AddListener (() =>
		  {
			  AudioManager.instance.PlayButtonSound ();
			  AudioManager.instance.PlayEnglishVoice ("lime");

			  if (currentColorNum != 8) {
				  MoveSpray();
				  transform.parent.parent.parent.transform.Find ("targetPic/DrawPic").GetComponent<DrawController> ().SetBrushColor (new Color32 (189, 246, 12 , 255));
				  transform.Find ("btn_8").GetComponent<RectTransform> ().DOAnchorPosX (-57, .5f);
				  currentColorNum = 8;

				  GameData.instance.SetColorNum (8);
			  }

		  });

		transform.Find ("btn_9").GetComponent<Button> ().onClick.AddListener (() =>
		  {
			  AudioManager.instance.PlayButtonSound ();
			  AudioManager.instance.PlayEnglishVoice ("pink");

			  if (currentColorNum != 9) {
				  MoveSpray();
				  transform.parent.parent.parent.transform.Find ("targetPic/DrawPic").GetComponent<DrawController> ().SetBrushColor (new Color32 (255, 5, 137 , 255));
				  transform.Find ("btn_9").GetComponent<RectTransform> ().DOAnchorPosX (-57, .5f);
				  currentColorNum = 9;

				  GameData.instance.SetColorNum (9);
			  }

		  });

		transform.Find ("btn_10").GetComponent<Button> ().onClick.AddListener (() =>
		  {
			  AudioManager.instance.PlayButtonSound ();
			  AudioManager.instance.PlayEnglishVoice ("brown");

			  if (currentColorNum != 10) {
				  MoveSpray();
				  transform.parent.parent.parent.transform.Find ("targetPic/DrawPic").GetComponent<DrawController> ().SetBrushColor (new Color32 (154, 99, 36 , 255));
				  transform.Find ("btn_10").GetComponent<RectTransform> ().DOAnchorPosX (-57, .5f);
				  currentColorNum = 10;

				  GameData.instance.SetColorNum (10);
			  }

		  });

		transform.Find ("btn_11").GetComponent<Button> ().onClick.AddListener (() =>
		  {
			  AudioManager.instance.PlayButtonSound ();
			  AudioManager.instance.PlayEnglishVoice ("black");

			  if (currentColorNum != 11) {
				  MoveSpray();
				  transform.parent.parent.parent.transform.Find ("targetPic/DrawPic").GetComponent<DrawController> ().SetBrushColor (new Color32 (12, 12, 12 , 255));
				  transform.Find ("btn_11").GetComponent<RectTransform> ().DOAnchorPosX (-57, .5f);
				  currentColorNum = 11;

				  GameData.instance.SetColorNum (11);
			  }

		  });

		transform.Find ("btn_12").GetComponent<Button> ().onClick.AddListener (() =>
		  {
			  AudioManager.instance.PlayButtonSound ();
			  AudioManager.instance.PlayEnglishVoice ("white");

			  if (currentColorNum != 12) {
				  MoveSpray();
				  transform.parent.parent.parent.transform.Find ("targetPic/DrawPic").GetComponent<DrawController> ().SetBrushColor (new Color32 (255, 255, 255 , 255));
				  transform.Find ("btn_12").GetComponent<RectTransform> ().DOAnchorPosX (-57, .5f);
				  currentColorNum = 12;

				  GameData.instance.SetColorNum (12);
			  }

		  });

		transform.Find ("btn_13").GetComponent<Button> ().onClick.AddListener (() =>
		  {
			  AudioManager.instance.PlayButtonSound ();
			  AudioManager.instance.PlayEnglishVoice ("gray");

			  if (currentColorNum != 13) {
				  MoveSpray();
				  transform.parent.parent.parent.transform.Find ("targetPic/DrawPic").GetComponent<DrawController> ().SetBrushColor (new Color32 (128, 128, 128 , 255));
				  transform.Find ("btn_13").GetComponent<RectTransform> ().DOAnchorPosX (-57, .5f);
				  currentColorNum = 13;

				  GameData.instance.SetColorNum (13);
			  }

		  });

		transform.Find ("btn_14").GetComponent<Button> ().onClick.AddListener (() =>
		  {
			  AudioManager.instance.PlayButtonSound ();
			  AudioManager.instance.PlayEnglishVoice ("beige");

			  if (currentColorNum != 14) {
				  MoveSpray();
				  transform.parent.parent.parent.transform.Find ("targetPic/DrawPic").GetComponent<DrawController> ().SetBrushColor (new Color32 (255, 216, 177 , 255));
				  transform.Find ("btn_14").GetComponent<RectTransform> ().DOAnchorPosX (-57, .5f);
				  currentColorNum = 14;

				  GameData.instance.SetColorNum (14);
			  }

		  });

		transform.Find ("btn_15").GetComponent<Button> ().onClick.AddListener (() =>
		  {
			  AudioManager.instance.PlayButtonSound ();
			  AudioManager.instance.PlayEnglishVoice ("orange");

			  if (currentColorNum != 15) {
				  MoveSpray();
				  transform.parent.parent.parent.transform.Find ("targetPic/DrawPic").GetComponent<DrawController> ().SetBrushColor (new Color32 (245, 130, 49 , 255));
				  transform.Find ("btn_15").GetComponent<RectTransform> ().DOAnchorPosX (-57, .5f);
				  currentColorNum = 15;

				  GameData.instance.SetColorNum (15);
			  }

		  });





	}//start

	/// <summary>
	/// Re-syncs the palette with the colour number saved in GameData. This object's currentColorNum
	/// can differ from the saved number because the three public setters and every handler write to
	/// GameData.
	/// </summary>
	public void SetfirstColor()
	{
		// A new spray_shape instance is passed on every call, whether or not the colour changes.
		transform.parent.parent.parent.transform.Find ("targetPic/DrawPic").GetComponent<DrawController> ().SetBrushShape (new spray_shape());

		// If the saved number already matches, nothing slides and currentColorNum stays the same.
		// Only the shape has been sent to DrawController at this point. This method sets no
		// colour.
		if (currentColorNum != GameData.instance.GetColorNum()) {
			MoveSpray();
			// The child name is built from the saved number. Transform.Find returns null when no
			// child has that name, so the saved number must be 1 to 15 for GetComponent to
			// succeed.
			transform.Find ("btn_" + GameData.instance.GetColorNum()).GetComponent<RectTransform> ().DOAnchorPosX (-57, .5f);
			currentColorNum = GameData.instance.GetColorNum();

		}
	}

	void MoveSpray()
	{
		// Retracts the button of the current colour and leaves all other buttons as they are. Any
		// value outside 1 to 15, including the initial 0, moves nothing.
		switch (currentColorNum) {
		case 1:
			// DOKill first stops any tween still running on this RectTransform, such as the 0.5 s
			// slide out. Otherwise that slide and the 0.2 s return to -20.5 would both drive
			// anchoredPosition.x at the same time.
			transform.Find ("btn_1").GetComponent<RectTransform> ().DOKill ();
			// -20.5 is the resting x position. Together with -57 in the handlers, these are the
			// only two x positions this class gives a button.
			transform.Find ("btn_1").GetComponent<RectTransform> ().DOAnchorPosX (-20.5f, .2f);
			break;
		case 2:
			transform.Find ("btn_2").GetComponent<RectTransform> ().DOKill ();
			transform.Find ("btn_2").GetComponent<RectTransform> ().DOAnchorPosX (-20.5f, .2f);
			break;
		case 3:
			transform.Find ("btn_3").GetComponent<RectTransform> ().DOKill ();
			transform.Find ("btn_3").GetComponent<RectTransform> ().DOAnchorPosX (-20.5f, .2f);
			break;
		case 4:
			transform.Find ("btn_4").GetComponent<RectTransform> ().DOKill ();
			transform.Find ("btn_4").GetComponent<RectTransform> ().DOAnchorPosX (-20.5f, .2f);
			break;
		case 5:
			transform.Find ("btn_5").GetComponent<RectTransform> ().DOKill ();
			transform.Find ("btn_5").GetComponent<RectTransform> ().DOAnchorPosX (-20.5f, .2f);
			break;
		case 6:
			transform.Find ("btn_6").GetComponent<RectTransform> ().DOKill ();
			transform.Find ("btn_6").GetComponent<RectTransform> ().DOAnchorPosX (-20.5f, .2f);
			break;
		case 7:
			transform.Find ("btn_7").GetComponent<RectTransform> ().DOKill ();
			transform.Find ("btn_7").GetComponent<RectTransform> ().DOAnchorPosX (-20.5f, .2f);
			break;
		case 8:
			transform.Find ("btn_8").GetComponent<RectTransform> ().DOKill ();
			transform.Find ("btn_8").GetComponent<RectTransform> ().DOAnchorPosX (-20.5f, .2f);
			break;
		case 9:
			transform.Find ("btn_9").GetComponent<RectTransform> ().DOKill ();
			transform.Find ("btn_9").GetComponent<RectTransform> ().DOAnchorPosX (-20.5f, .2f);
			break;
		case 10:
			transform.Find ("btn_10").GetComponent<RectTransform> ().DOKill ();
			transform.Find ("btn_10").GetComponent<RectTransform> ().DOAnchorPosX (-20.5f, .2f);
			break;
		case 11:
			transform.Find ("btn_11").GetComponent<RectTransform> ().DOKill ();
			transform.Find ("btn_11").GetComponent<RectTransform> ().DOAnchorPosX (-20.5f, .2f);
			break;
		case 12:
			transform.Find ("btn_12").GetComponent<RectTransform> ().DOKill ();
			transform.Find ("btn_12").GetComponent<RectTransform> ().DOAnchorPosX (-20.5f, .2f);
			break;
		case 13:
			transform.Find ("btn_13").GetComponent<RectTransform> ().DOKill ();
			transform.Find ("btn_13").GetComponent<RectTransform> ().DOAnchorPosX (-20.5f, .2f);
			break;
		case 14:
			transform.Find ("btn_14").GetComponent<RectTransform> ().DOKill ();
			transform.Find ("btn_14").GetComponent<RectTransform> ().DOAnchorPosX (-20.5f, .2f);
			break;
		case 15:
			transform.Find ("btn_15").GetComponent<RectTransform> ().DOKill ();
			transform.Find ("btn_15").GetComponent<RectTransform> ().DOAnchorPosX (-20.5f, .2f);
			break;

		// Reached when currentColorNum is 0 or any number without a matching case. Nothing is
		// retracted.
		default:
			break;
		}
	}


	/// <summary>
	/// Same steps as the btn_2 handler, without the click sound or spoken name, so other code can
	/// select this colour silently. The same order applies: MoveSpray, then brush colour, slide
	/// out, field update and GameData store.
	/// </summary>
	public void setSprayColor2()
	{
		if(currentColorNum != 2)
		{
			MoveSpray();
			transform.parent.parent.parent.transform.Find ("targetPic/DrawPic").GetComponent<DrawController> ().SetBrushColor (new Color32 (255, 255, 25 , 255));
			transform.Find ("btn_2").GetComponent<RectTransform> ().DOAnchorPosX (-57, .5f);
			currentColorNum = 2;

			GameData.instance.SetColorNum (2);
		}
	}

	/// <summary>
	/// Silent counterpart of the btn_6 handler, with the same Color32 value and number 6, so the
	/// palette, brush and stored number stay consistent with a click.
	/// </summary>
	public void setSprayColor6()
	{
		if(currentColorNum != 6)
		{
			MoveSpray();
			transform.parent.parent.parent.transform.Find ("targetPic/DrawPic").GetComponent<DrawController> ().SetBrushColor (new Color32 (240, 50, 230 , 255));
			transform.Find ("btn_6").GetComponent<RectTransform> ().DOAnchorPosX (-57, .5f);
			currentColorNum = 6;

			GameData.instance.SetColorNum (6);
		}
	}

	/// <summary>
	/// Silent counterpart of the btn_11 handler. Calling it while colour 11 is already selected
	/// does nothing, just as a repeated click does.
	/// </summary>
	public void setSprayColor11()
	{
		if(currentColorNum != 11)
		{
			MoveSpray();
			transform.parent.parent.parent.transform.Find ("targetPic/DrawPic").GetComponent<DrawController> ().SetBrushColor (new Color32 (12, 12, 12 , 255));
			transform.Find ("btn_11").GetComponent<RectTransform> ().DOAnchorPosX (-57, .5f);
			currentColorNum = 11;

			GameData.instance.SetColorNum (11);
		}
	}
}//class
