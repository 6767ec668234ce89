/*
 * Keeps a static reference to the last awakened instance and stores the continent name passed to
 * SetCurrentContinent.
 */
using UnityEngine;

public class ContinentLockManager : MonoBehaviour {

	public static ContinentLockManager instance;


	string CurrentContinent;

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// 显示锁栏
	/// </summary>
	public void ShowLock()
	{

	}





	/// <summary>
	/// 传入当前要显示的大陆名，对应有几个国家
	/// </summary>
	/// <param name="Continentname">Continentname.</param>
	public void SetCurrentContinent(string Continentname)
	{
		CurrentContinent = Continentname;
	}














}
