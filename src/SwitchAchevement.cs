/*
 * Records achievement progress in PlayerPrefs under "mission" plus a number, where 1 means
 * unlocked. The one-argument achevement handles counters, flags and checks against stored totals.
 * The overload with a value handles thresholds on a supplied number and passes 24 and 25 back to
 * the first method. LoadAchevementSucess copies the flags and saved progress titles into
 * Gameinfo's arrays. Most cases write only PlayerPrefs, so Gameinfo's flags show them only after
 * the next load.
 */
using UnityEngine;

public class SwitchAchevement : MonoBehaviour {

	/// <summary>
	/// Counts case 9 calls in memory only, so progress toward 100 is lost when the process ends and
	/// is cleared by ResetAchevementDate.
	/// </summary>
	private static int golds = 0;
	static float mission17time;
	public static void achevement(int num){
		switch (num) {
		case 0:
			// Cases 0 to 2 unlock once: the first call saves the flag and marks Gameinfo's array,
			// and later calls return at once.
			if(PlayerPrefs.GetInt("mission0") == 0){
				PlayerPrefs.SetInt("mission0", 1);
				Gameinfo.m_gameinfo.achievement_IsSucces[0] = 1;
			}else{
				return;
			}
			break;
		case 1:
			if(PlayerPrefs.GetInt("mission1") == 0){
				PlayerPrefs.SetInt("mission1", 1);
				Gameinfo.m_gameinfo.achievement_IsSucces[1] = 1;
			}else{
				return;
			}
			break;
		case 2:
			if(PlayerPrefs.GetInt("mission2") == 0){
				PlayerPrefs.SetInt("mission2", 1);
				Gameinfo.m_gameinfo.achievement_IsSucces[2] = 1;
			}else{
				return;
			}
			break;
		case 3:
			if(PlayerPrefs.GetInt("mission3") == 0){
				// On the tenth use the flag is set instead of storing the count, which stays at 9;
				// the flag then blocks this case, so the saved title stays at 10/10.
				int count = PlayerPrefs.GetInt("Use the  shields 10 times");
				count++;
				if(count == 10){
					PlayerPrefs.SetInt("mission3" , 1);
				}else{
					PlayerPrefs.SetInt("Use the  shields 10 times" , count);
				}
				Gameinfo.m_gameinfo.achievement_title[3] = "for safety ["+count +"/10]";
				PlayerPrefs.SetString("mission3text", "for safety ["+count +"/10]");
			}
			break;
		case 4:
			if(PlayerPrefs.GetInt("mission4") == 0){
				// Reads the count from Gameinfo instead of incrementing it here, and unlocks only
				// when the count is exactly 50 at the time of a call; case 6 does the same with
				// 20.
				int count = Gameinfo.m_gameinfo.Load_joynum(1);
				if(count==50){
					PlayerPrefs.SetInt("mission4" , 1);
				}
				Gameinfo.m_gameinfo.achievement_title[4] = "Sleep without any anxiety ["+count +"/50]";
				PlayerPrefs.SetString("mission4text", "Sleep without any anxiety ["+count +"/50]");
			}
			break;
		case 5:
			if(PlayerPrefs.GetInt("mission5") == 0){
				int count = PlayerPrefs.GetInt("Use the fog lamps 5 times");
				count++;
				if(count == 5){
					PlayerPrefs.SetInt("mission5" , 1);
				}
				// Unlike case 3, the count is stored even on the fifth use.
				PlayerPrefs.SetInt("Use the fog lamps 5 times" , count);
				Gameinfo.m_gameinfo.achievement_title[5] = "I can see it["+count +"/5]";
				PlayerPrefs.SetString("mission5text", "I can see it["+count +"/5]");
			}
			break;
		case 6:
			if(PlayerPrefs.GetInt("mission6") == 0){
				int count = Gameinfo.m_gameinfo.Load_joynum(0);
				if(count==20){
					PlayerPrefs.SetInt("mission6" , 1);
				}
				Gameinfo.m_gameinfo.achievement_title[6] = "see anything["+count +"/20]";
				PlayerPrefs.SetString("mission6text", "see anything["+count +"/20]");
			}
			break;
		case 7:
			if(PlayerPrefs.GetInt("mission7") == 0){
				PlayerPrefs.SetInt("mission7" , 1);
			}
			break;
		case 8:
			if(PlayerPrefs.GetInt("mission8") == 0){
				PlayerPrefs.SetInt("mission8" , 1);
			}
			break;
		case 9:
			if(PlayerPrefs.GetInt("mission9") == 0){
				golds ++;
				if(golds == 100){
					PlayerPrefs.SetInt("mission9" , 1);
				}
			}
			break;
		case 10:
            if (PlayerPrefs.GetInt("mission10") == 0)
            {
                PlayerPrefs.SetInt("mission10", 1);
			}
			break;
		case 11:
			if(PlayerPrefs.GetInt("mission11") == 0){
				PlayerPrefs.SetInt("mission11" , 1);
			}
			break;
		case 12:
			if(PlayerPrefs.GetInt("mission12") == 0){
				PlayerPrefs.SetInt("mission12" , 1);
			}
			break;
		case 13:
			if(PlayerPrefs.GetInt("mission13") == 0){
				PlayerPrefs.SetInt("mission13" , 1);
			}
			break;
		case 19:
            if (PlayerPrefs.GetInt("mission19") == 0)
            {
                PlayerPrefs.SetInt("mission19", 1);
			}
			break;
		case 20:
            if (PlayerPrefs.GetInt("mission20") == 0)
            {
                PlayerPrefs.SetInt("mission20", 1);
			}
			break;
		case 24:
		case 25:
			// One branch runs per call. 100000 unlocks mission24 first, and mission25 is tested
			// only after that. For example, with 24 set, 25 unset and a distance of 2500000, the
			// else branch runs and the title reads 2500/10000.
			int distance = Gameinfo.m_gameinfo.LoadMaxDistance();
			if(PlayerPrefs.GetInt("mission24") == 0 && distance >= 100000){
				PlayerPrefs.SetInt("mission24" , 1);
			}else if(PlayerPrefs.GetInt("mission25") == 0 && distance >= 10000000){
				PlayerPrefs.SetInt("mission25" , 1);
			}else{
				Gameinfo.m_gameinfo.achievement_title[25] = "oh,boy![" + (distance/1000).ToString() + "/10000]";
				PlayerPrefs.SetString("mission25text",Gameinfo.m_gameinfo.achievement_title[25]);
			}
			break;
		case 28:
			if(PlayerPrefs.GetInt("mission28") == 0){
				PlayerPrefs.SetInt("mission28" , 1);
			}
			break;
		case 29:
		case 30:
		case 31:
		case 32:
		case 33:
		case 34:
			// Each purchase is checked on its own, so one call can unlock several flags; mission29
			// maps to car 6, down to mission34 for car 1.
			if(PlayerPrefs.GetInt("mission29") == 0 && Gameinfo.m_gameinfo.LoadBuycar(6) == 1){
				PlayerPrefs.SetInt("mission29" , 1);
			}
			if(PlayerPrefs.GetInt("mission30") == 0 && Gameinfo.m_gameinfo.LoadBuycar(5) == 1){
				PlayerPrefs.SetInt("mission30" , 1);
			}
			if(PlayerPrefs.GetInt("mission31") == 0 && Gameinfo.m_gameinfo.LoadBuycar(4) == 1){
				PlayerPrefs.SetInt("mission31" , 1);
			}
			if(PlayerPrefs.GetInt("mission32") == 0 && Gameinfo.m_gameinfo.LoadBuycar(3) == 1){
				PlayerPrefs.SetInt("mission32" , 1);
			}
			if(PlayerPrefs.GetInt("mission33") == 0 && Gameinfo.m_gameinfo.LoadBuycar(2) == 1){
				PlayerPrefs.SetInt("mission33" , 1);
			}
			if(PlayerPrefs.GetInt("mission34") == 0 && Gameinfo.m_gameinfo.LoadBuycar(1) == 1){
				PlayerPrefs.SetInt("mission34" , 1);
			}
			break;
		case 35:
			if(PlayerPrefs.GetInt("mission35") == 0){
				int count = 0;
				// The loop runs seven times but checks LoadBuycar(count), so count only grows
				// while cars 0, 1, 2 and on are owned in order. Count reaches 7 only when cars 0
				// through 6 are all owned.
				for(int i = 1;i<=7;i++){//6辆车+默认车
					if(Gameinfo.m_gameinfo.LoadBuycar(count) ==1){
						count++;
					}
				}
				if(count==7){
					PlayerPrefs.SetInt("mission35" , 1);
				}
			}
			break;
		case 36:
		case 37:
			// At most one flag is set per call, so a balance over 10000 with both flags unset
			// unlocks 36 now and 37 on a later call.
			if(PlayerPrefs.GetInt("mission36") == 0 && Gameinfo.m_gameinfo.LoadMoney() > 5000){
				PlayerPrefs.SetInt("mission36" , 1);
			}else if(PlayerPrefs.GetInt("mission37") == 0 && Gameinfo.m_gameinfo.LoadMoney() > 10000){
				PlayerPrefs.SetInt("mission37" , 1);
			}
			break;
		case 38:
		case 39:
			// 39 is tested only once 38 is set, so spending must first pass 5000.
			if(PlayerPrefs.GetInt("mission38") == 0){
				if(Gameinfo.m_gameinfo.LoadExpenseMoneny() > 5000){
					PlayerPrefs.SetInt("mission38" , 1);
				}
			}else if(PlayerPrefs.GetInt("mission39") == 0){
				if(Gameinfo.m_gameinfo.LoadExpenseMoneny() > 100000){
					PlayerPrefs.SetInt("mission39" , 1);
				}
			}
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Handles events that carry a number; a one-argument call resolves to the method above, not to
	/// this one with value 0.
	/// </summary>
	public static void achevement(int num , float value = 0){
		switch (num) {
		case 24:
		case 25:
			achevement(num);
			break;
		case 14:
		case 15:
		case 16:
			// The tiers unlock in order, one per call: a value of 60000 with nothing set unlocks
			// only 14.
			if(PlayerPrefs.GetInt("mission14") == 0){
				if(value >= 5000){
					PlayerPrefs.SetInt("mission14" , 1);
				}
			}else if(PlayerPrefs.GetInt("mission15") == 0){
				if(value >= 10000){
					PlayerPrefs.SetInt("mission15" , 1);
				}
			}else if(PlayerPrefs.GetInt("mission16") == 0){
				if(value >= 50000){
					PlayerPrefs.SetInt("mission16" , 1);
				}
			}else {
				print("ALL Complete");
			}
			break;
		case 17:
		case 18:
			// A value above 30 with both flags unset unlocks 17 first; 18 needs a later call.
			if(PlayerPrefs.GetInt("mission17") == 0 && value > 10){
				PlayerPrefs.SetInt("mission17", 1);
			}else if(PlayerPrefs.GetInt("mission18") == 0 && value > 30){
				PlayerPrefs.SetInt("mission18", 1);
			}
			break;
		case 21:
		case 22:
		case 23:
			// Tests Gameinfo's in-memory flags rather than PlayerPrefs, so these depend on
			// LoadAchevementSucess having filled the array.
			if(Gameinfo.m_gameinfo.achievement_IsSucces[21] == 0 && value>=5000){
				Gameinfo.m_gameinfo.achievement_IsSucces[21] = 1;
				PlayerPrefs.SetInt("mission21", 1);
			}else if(Gameinfo.m_gameinfo.achievement_IsSucces[22] == 0 && value>=20000){
				Gameinfo.m_gameinfo.achievement_IsSucces[22] = 1;
				PlayerPrefs.SetInt("mission22", 1);
			}else if(Gameinfo.m_gameinfo.achievement_IsSucces[23] == 0 && value>=50000){
				Gameinfo.m_gameinfo.achievement_IsSucces[23] = 1;
				PlayerPrefs.SetInt("mission23", 1);
			}
			break;
		case 26:
		case 27:
			if(PlayerPrefs.GetInt("mission26") == 0){
				// Reads the stored GameTime before replacing it with value, so the 600 and 7200
				// second checks see the prior call's time; a break after an unlock skips the rest
				// of this case.
				float time = PlayerPrefs.GetFloat("GameTime");
				if(time >600f){
					PlayerPrefs.SetInt("mission26", 1);
					PlayerPrefs.SetFloat("GameTime",value);
					break;
				}else{
					PlayerPrefs.SetFloat("GameTime",value);
				}
			}
			if(PlayerPrefs.GetInt("mission27") == 0){
				float time = PlayerPrefs.GetFloat("GameTime");
				if(time >7200f){
					PlayerPrefs.SetInt("mission27", 1);
					PlayerPrefs.SetFloat("GameTime",value);
					break;
				}else{
					PlayerPrefs.SetFloat("GameTime",value);
				}
			}
			float time2 = PlayerPrefs.GetFloat("GameTime");
			// Seconds are divided by 60, so 3600 stored gives play!![060/120].
			Gameinfo.m_gameinfo.achievement_title[27] = "play!![0" + (time2/60).ToString() + "/120]";
			PlayerPrefs.SetString("mission27text",Gameinfo.m_gameinfo.achievement_title[27]);
			break;
		default:
			break;
		}
	}

	public static void LoadAchevementSucess(){
		// A missing key reads as 0, so a mission never saved loads as locked; 26 has no saved
		// title.
		int mx = Gameinfo.m_gameinfo.achievement_IsSucces.Length;
		for(int i = 0; i < mx ; i++){

			Gameinfo.m_gameinfo.achievement_IsSucces[i] = PlayerPrefs.GetInt("mission"+i);
			switch(i){
			case 3:
				Gameinfo.m_gameinfo.achievement_title[i] = PlayerPrefs.GetString("mission"+i+"text");
				break;
			case 4:
				Gameinfo.m_gameinfo.achievement_title[i] = PlayerPrefs.GetString("mission"+i+"text");
				break;
			case 5:
				Gameinfo.m_gameinfo.achievement_title[i] = PlayerPrefs.GetString("mission"+i+"text");
				break;
			case 6:
				Gameinfo.m_gameinfo.achievement_title[i] = PlayerPrefs.GetString("mission"+i+"text");
				break;
			case 25:
				Gameinfo.m_gameinfo.achievement_title[i] = PlayerPrefs.GetString("mission"+i+"text");
				break;
			case 26:
				break;
			case 27:
				Gameinfo.m_gameinfo.achievement_title[i] = PlayerPrefs.GetString("mission"+i+"text");
				break;
			default:
				break;
			}
		}
	}

	public static void ResetAchevementDate(){
		// Only the case 9 counter is cleared; saved flags stay.
		golds = 0;
	}

	public static void DeleteAchevmentDate(){
		// Removes only the flag keys; counters, GameTime, saved titles and the in-memory arrays
		// are left as they are.
		int mx = Gameinfo.m_gameinfo.achievement_IsSucces.Length;
		for(int i = 0; i < mx ; i++){
			PlayerPrefs.DeleteKey("mission" + i);
		}
	}
}
