/*
 * Builds a scrolling panel of cells, one for each Allgame value, each with a background sprite, a
 * logo, localized text and a button. Start picks the horizontal or vertical container by screen
 * shape, sizes it, fills it and wires the open and close buttons. A cell click either closes the
 * panel, for the running game's own cell, or opens that game's stored link. When isConfirm is set,
 * the link opens only after a parental gate reports agreement. Update swaps the logo on the
 * panel's opening button every 3 seconds with a flip animation. While the full version is not
 * bought, opening the panel hides ads and closing it shows them again.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UI_morebtn : MonoBehaviour
{
	/// <summary>
	/// The declaration order sets both the cell order and the numbers compared with currentGameNum.
	/// Each name must also be a key in the dictionaries and a sprite file name.
	/// </summary>
	private enum Allgame
	{
		kidsword, animalsounds, electric, designTrains,
		spaceExploration, railTransit, bodysystem, girlBody,
		boyBody, worldMap, cardGame, kidsABC, dinosaurGame,
		designTrainsLite, spaceGameLite, kidsABCLite, learningGame
	}


	/// <summary>
	/// The Allgame index currently shown on btn_more. Because it starts at 1, the first swap shows
	/// index 2.
	/// </summary>
	int currentBgNum = 1;
	string btnbgPath = "More/logo/";
	float timer=0f;

	/// <summary>
	/// 1-based position in Allgame of the running game; 13 matches dinosaurGame, whose cell closes
	/// the panel instead of opening a store page.
	/// </summary>
	public int currentGameNum = 13;
	private string bgPath="More/bg/";
	private string PrefabPath = "More/Prefab/cell";

	// 家长关

	protected ParentalGate parentalGate;

	/// <summary>
	/// Used for the content size and the logo cycle. It is not derived from the enum.
	/// </summary>
	int totalNum = 17;
	Transform currentContent;

	private string moreUrl;

	/// <summary>
	/// When true, cell clicks go through the parental gate instead of opening the link at once.
	/// </summary>
	public bool isConfirm = false;

	/// <summary>
	/// The keys must equal the Allgame names, or a click throws KeyNotFoundException.
	/// </summary>
	Dictionary<string,string> AllmoreURL = new Dictionary<string, string>()
	{
		{"kidsword","https://itunes.apple.com/cn/app/id1000000001?mt=8"},
		{"animalsounds","https://itunes.apple.com/cn/app/id1000000002?mt=8"},
		{"electric","https://itunes.apple.com/cn/app/id1000000003?mt=8"},
		{"designTrains","https://itunes.apple.com/cn/app/id1000000004?mt=8"},
		{"spaceExploration","https://itunes.apple.com/cn/app/id1000000005?mt=8"},
		{"railTransit","https://itunes.apple.com/cn/app/id1000000006?mt=8"},
		{"bodysystem","https://itunes.apple.com/cn/app/id1000000007?mt=8"},
		{"girlBody","https://itunes.apple.com/cn/app/id1000000008?mt=8"},
		{"boyBody","https://itunes.apple.com/cn/app/id1000000009?mt=8"},
		{"worldMap","https://itunes.apple.com/cn/app/id1000000010?mt=8"},
		{"cardGame","https://itunes.apple.com/cn/app/id1000000011?mt=8"},
		{"kidsABC","https://itunes.apple.com/cn/app/id1000000012"},
		{"dinosaurGame","https://itunes.apple.com/cn/app/id1000000013"},
		{"designTrainsLite","https://itunes.apple.com/cn/app/id1000000014?mt=8"},
		{"spaceGameLite","https://itunes.apple.com/cn/app/id1000000015?mt=8"},
		{"kidsABCLite","https://itunes.apple.com/cn/app/id1000000016?mt=8"},
		{"learningGame","https://itunes.apple.com/cn/app/id1000000017?mt=8"}
	};

	/// <summary>
	/// The extra download key supplies the label on each cell's download button.
	/// </summary>
	Dictionary<string, string> moreChineseInfo = new Dictionary<string, string>()
	{
		{"kidsword", "通过趣味互动游戏快速掌握200个英语单词"},
		{"animalsounds", "幼儿认识动物的早教启蒙游戏"},
		{"electric","儿童学习电力的使用和产生"},
		{"designTrains","儿童中英双语配音学12种火车"},
		{"spaceExploration","16个太空游戏学习天文知识"},
		{"railTransit","学习火车的用途和原理"},
		{"bodysystem","学习人体系统的运行和作用"},
		{"girlBody","小女孩学习和保护身体"},
		{"boyBody", "小男孩学习和保护身体"},
		{"worldMap","认识23个国家的地图、国旗和风土人情"},
		{"cardGame", "儿童双语识字卡"},
		{"kidsABC", "2-6岁儿童学超过130个单词"},
		{"dinosaurGame","认识30种恐龙"},
		{"designTrainsLite","免费学8种火车"},
		{"spaceGameLite","免费玩12个太空游戏"},
		{"kidsABCLite","2-6岁儿童学超过100个单词"},
		{"learningGame", "1000个儿童益智学习游戏"},
		{"download","下载"}
	};

	Dictionary<string, string> moreEnglishInfo = new Dictionary<string, string>()
	{
		{"kidsword","kids search words & learn spelling"},
		{"animalsounds","animal puzzles & animal sounds"},
		{"electric","learn electricity.STEM for kids"},
		{"designTrains","kids learn & play 12 trains"},
		{"spaceExploration","16 space games for kids"},
		{"railTransit","rail transit fun games"},
		{"bodysystem","learn how human body systems work"},
		{"girlBody","learn human body for little girls"},
		{"boyBody","learn human body for little boys"},
		{"worldMap","23 coutries,world maps,flags"},
		{"cardGame","250 flash cards "},
		{"kidsABC","kids learn ABC,123shapes&more"},
		{"dinosaurGame","learn 30 dinosaurs"},
		{"designTrainsLite","learn 8 trains"},
		{"spaceGameLite","12 free space games"},
		{"kidsABCLite","100 free words & pictures"},
		{"learningGame","1000 learning games for kids"},
		{"download","download"}
	};

	void Start()
	{
		if(Screen.width>Screen.height)
		{
			currentContent = transform.Find("more/Rect/Content_h").transform;
			// Integer division gives 17 / 2 + 1 = 9 columns of 480, plus 200, so the width is 4520
			// and the anchored x is half that, 2260.
			currentContent.GetComponent<RectTransform>().sizeDelta = new Vector2(480 * (totalNum / 2 + 1) + 200, 819);
			currentContent.GetComponent<RectTransform>().anchoredPosition = new Vector2((480 * (totalNum / 2 + 1) + 200) / 2, 0);
			transform.Find("more/Rect").GetComponent<ScrollRect>().horizontal = true;

		}
		else 
		{
			currentContent = transform.Find("more/Rect/Content_v").transform;
			// With 17 games, 9 rows of 400 plus 200 gives a height of 4,600.
			currentContent.GetComponent<RectTransform>().sizeDelta = new Vector2(984, 400 * (totalNum / 2 + 1) + 200);
			// The anchored y is minus half the height, so with the height of 4,600 the top starts
			// at −2300.
			currentContent.GetComponent<RectTransform>().anchoredPosition = new Vector2(25, -(400 * (totalNum / 2 + 1) + 200) / 2);
			transform.Find("more/Rect").GetComponent<ScrollRect>().vertical = true;
		}

		// The scroll content is assigned only after one container is chosen, so only that
		// container scrolls.
		transform.Find("more/Rect").GetComponent<ScrollRect>().content = currentContent.GetComponent<RectTransform>();

		//字体
		Font myfont;
		// Traditional Chinese shares the simplified font and text.
		if(LanguageManager.instance.GetLanguageName()=="ChineseSimplified"||
			LanguageManager.instance.GetLanguageName()=="ChineseTraditional")
		{
			myfont = Resources.Load("Font/ChineseSimplified") as Font;

		}else
		{
			myfont = Resources.Load("Font/English") as Font;
		}

		foreach (Allgame tempkey in Enum.GetValues(typeof(Allgame)))
		{
			
			GameObject btn = Resources.Load(PrefabPath) as GameObject;
			btn = Instantiate(btn);
			btn.transform.SetParent(currentContent);
			// The scale is reset after reparenting, because SetParent keeps the world transform
			// and can leave the cell scaled by its new parent.
			btn.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
			//背景色
			btn.transform.Find("bg_game").GetComponent<Image>().sprite = Resources.Load<Sprite>(bgPath + tempkey.ToString());
			//logo
			btn.transform.Find("bg_icon").GetComponent<Image>().sprite = Resources.Load<Sprite>(btnbgPath + tempkey.ToString());

			//设置字体
			btn.transform.Find("bg_download/txt_download").GetComponent<Text>().font = myfont;
			btn.transform.Find("txt_info").GetComponent<Text>().font = myfont;

			btn.name = tempkey.ToString();

			if(LanguageManager.instance.GetLanguageName()=="ChineseSimplified"||
				LanguageManager.instance.GetLanguageName()=="ChineseTraditional")
			{
				btn.transform.Find("txt_info").GetComponent<Text>().text = moreChineseInfo[tempkey.ToString()];
				btn.transform.Find("bg_download/txt_download").GetComponent<Text>().text = moreChineseInfo["download"];
			}
			else 
			{
				btn.transform.Find("txt_info").GetComponent<Text>().text = moreEnglishInfo[tempkey.ToString()];
				btn.transform.Find("bg_download/txt_download").GetComponent<Text>().text = moreEnglishInfo["download"];
			}
					
			// Each foreach iteration has its own tempkey, so every listener keeps the game for its
			// own cell.
			btn.transform.Find("btn_more").GetComponent<Button>().onClick.AddListener(()=>
				{
					// The enum value is zero-based, so adding 1 matches the one-based
					// currentGameNum.
					if((int)tempkey+1 == currentGameNum)
					{
						backMore();
					}
					else
					{

                        //是否为家长关
                        if (isConfirm)
                        {
                            // This needs a scene object named Canvas. The gate's handlers are
                            // added on each click and removed in OnParentAgree or
                            // OnParentNotAgree.
                            parentalGate = UIManager.instance.ShowParentalGate(GameObject.Find("Canvas").transform);
                            parentalGate.onParentAgree += OnParentAgree;
                            parentalGate.onParentNotAgree += OnParentNotAgree;
                            // The link is stored for OnParentAgree to open, and a later click
                            // replaces it.
                            moreUrl = AllmoreURL[tempkey.ToString()];
                        }
                        else
                        {
                            OpenWebPage.instance.OpenPage(AllmoreURL[tempkey.ToString()]);
                        }


					}
					
				});
			
		}
			
		transform.Find("btn_more").GetComponent<Button>().onClick.AddListener(()=>
			{
				
				AudioManager.instance.PlayButtonSound();
				transform.Find("more").gameObject.SetActive(true);		
				// Ads are hidden only while the full version has not been bought, and backMore
				// reverses this.
				if(!IapManager.instance.isBuyFullversion())
				{
					GameManager.instance.SetAdisshow(false);
				}
			});
		transform.Find("more/btn_quit").GetComponent<Button>().onClick.AddListener(()=>
			{
				AudioManager.instance.PlayButtonSound();
				backMore();
			});

	}

	void Update()
	{

		// Time beyond 3 seconds is dropped when the timer resets, so the swaps drift slightly
		// later than every 3 seconds.
		if(timer>=3)
		{
			timer = 0;
			// Cycles indices 0..16 and wraps to 0; totalNum has to follow the Allgame count.
			if(currentBgNum<totalNum-1)
			{
				currentBgNum++;
			}
			else 
			{
				currentBgNum=0;
			}
			// The logo is loaded by the enum name, for example index 0 loads More/logo/kidsword.
			transform.Find("btn_more").GetComponent<Image>().sprite= Resources.Load<Sprite>(btnbgPath +((Allgame)currentBgNum).ToString());
			// Snapping to 90 degrees turns the button edge-on, and the 0.5-second tween back to 0
			// makes the new logo appear to flip in.
			transform.Find("btn_more").GetComponent<RectTransform>().rotation = Quaternion.Euler(0,90,0);
			transform.Find("btn_more").GetComponent<RectTransform>().DORotateQuaternion(Quaternion.Euler(0,0,0),0.5f);			

		}
		else 
		{
			timer+=Time.deltaTime;
		}
	}

	/// <summary>
	/// Used by both the quit button and the running game's own cell.
	/// </summary>
	void backMore()
	{
		transform.Find("more").gameObject.SetActive(false);
		if(!IapManager.instance.isBuyFullversion())
		{
			GameManager.instance.SetAdisshow(true);
		}
	}

	// 家长关
	void OnParentAgree()
	{
		
		OpenWebPage.instance.OpenPage(moreUrl);

		// The handlers are removed before the gate object is destroyed, so the callbacks do not
		// stay attached to it.
		parentalGate.onParentAgree -= OnParentAgree;
		parentalGate.onParentNotAgree -= OnParentNotAgree;

		Destroy (parentalGate.gameObject);

	}

	void OnParentNotAgree()
	{

		parentalGate.onParentAgree -= OnParentAgree;
		parentalGate.onParentNotAgree -= OnParentNotAgree;

		Destroy (parentalGate.gameObject);
	}

}
