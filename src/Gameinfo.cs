/*
 * Gameinfo keeps the player's saved data in PlayerPrefs as paired Load and Save methods, one key
 * per value, and Awake publishes the instance as m_gameinfo so other scripts can reach it. Most
 * saves read the stored value and write back a changed one, so money, item counts and spending
 * move by deltas. Buying an item touches three keys: the item count, Money and ExpenseMoney. The
 * achievement arrays and the revive counters live only in memory.
 */
using UnityEngine;

/// <summary>
/// 玩家数据, kept in PlayerPrefs.
/// </summary>
public class Gameinfo : MonoBehaviour {

	public static Gameinfo m_gameinfo;
	/// <summary>
	/// Forty slots each; these two arrays are never written to PlayerPrefs here.
	/// </summary>
	public int[] achievement_IsSucces = new int[40];		// 成就是否完成
	public string[] achievement_title = new string[40];		// 成就进度标题
	public int rebirthCount = 0;			// 本局复活次数（不保存）
	public int ResurrectionCount = 0;

	void Awake () {
		m_gameinfo = this;
	}

	// 声音开关 0开 1关
	public int Load_SwitchSound(){
		// A missing key reads as 0, so sound starts on for a new player.
		return PlayerPrefs.GetInt("SwitchSound");
	}
	public void Save_SwitchSound(int value){
		PlayerPrefs.SetInt("SwitchSound", value);
	}

	// 左右手 0左 1右
	public int Load_LefthandOrRightHand(){
		return PlayerPrefs.GetInt("LefthandOrRightHand");
	}

	// 金币
	public int LoadMoney(){
		return PlayerPrefs.GetInt("Money");
	}
	public void SaveMoney(int num){
		// Adds num to the stored total, so a negative num spends. For example, a stored 500 with
		// SaveMoney(-200) leaves 300, and nothing stops the total going below zero.
		PlayerPrefs.SetInt("Money", LoadMoney() + num);
	}
	// 花掉的金币
	public int LoadExpenseMoneny(){
		return PlayerPrefs.GetInt("ExpenseMoney");
	}

	// 道具数量 0雾灯 1护盾 2修理
	public int Load_joynum(int type){
		return PlayerPrefs.GetInt("joynum" + type);
	}
	public void Save_UseJoy(int type){
		// Takes one from the stored count with no lower bound.
		PlayerPrefs.SetInt("joynum" + type, Load_joynum(type) - 1);
	}
	public void Save_BuyJoy(int type, int price){
		PlayerPrefs.SetInt("joynum" + type, Load_joynum(type) + 1);
		SaveMoney(-price);
		PlayerPrefs.SetInt("ExpenseMoney", LoadExpenseMoneny() + price);
	}

	// 单局最高分
	public int LoadScore_onematch(){
		return PlayerPrefs.GetInt("Score_onematch");
	}
	public void SaveScore_onematch(int score){
		PlayerPrefs.SetInt("Score_onematch", score);
	}

	// 排行榜：前五名的分数和车名，新成绩插入后其余往下挪
	public void Save_GameRanks(int score, string carName){
		// For ranks 900, 700, 500, 0, 0 and a score of 800: slot 1 takes 800 and carries 700 down,
		// slot 2 takes 700, slot 3 takes 500, and the last 0 drops off. A score equal to a rank
		// (strict >) does not displace it.
		for (int i = 0; i < 5; i++) {
			int rank = PlayerPrefs.GetInt("rank" + i);
			string rankName = PlayerPrefs.GetString("rankName" + i);
			if (score > rank) {
				PlayerPrefs.SetInt("rank" + i, score);
				PlayerPrefs.SetString("rankName" + i, carName);
				score = rank;
				carName = rankName;
			}
		}
	}

	// 最远距离
	public void Savedistance(float z){
		// The cast truncates, so 1234.9 is stored as 1234.
		if ((int)z > LoadMaxDistance()) {
			PlayerPrefs.SetInt("MaxDistance", (int)z);
		}
	}
	public int LoadMaxDistance(){
		return PlayerPrefs.GetInt("MaxDistance");
	}

	// 车辆是否拥有，0号车默认拥有
	public int LoadBuycar(int i){
		// Car 0 defaults to owned (1) and every other car to 0.
		return PlayerPrefs.GetInt("Buycar" + i, i == 0 ? 1 : 0);
	}
	public void SaveBuycar(int i){
		PlayerPrefs.SetInt("Buycar" + i, 1);
	}

	// 新手引导 1已完成
	public void SaveIsTutorialOver(int value){
		PlayerPrefs.SetInt("IsTutorialOver", value);
	}
	public int LoadIsTutorialOver(){
		return PlayerPrefs.GetInt("IsTutorialOver");
	}
}
