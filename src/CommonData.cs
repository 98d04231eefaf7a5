/*
 * Keeps one store of game state that persists across scene loads: per-stage clear, diamond and
 * mission records read from PlayerPrefs, fixed diamond totals, power levels and currency. Other
 * code reaches it through Instance and calls the save methods, which write PlayerPrefs strings.
 * Power-up durations are derived from the power levels, and star and completion counts come from
 * comparing the string records with "1" and the stored totals.
 */
using UnityEngine;

public class CommonData : MonoBehaviour
{
	//stageが増える場合の諸設定
	//①Limit.cs line25
	public const int magnetIndex = 0;
	/// <summary>
	/// With magnetIndex, these are positions in powerStatus and match the order of the saved
	/// powerStatus string.
	/// </summary>
	public const int hatIndex = 1;
	public const int clockIndex = 2;
	
	//Pause.cs line30  retryvalueのスイッチ 現在8面から
	
	private static CommonData instance;
	
	public bool startedflag = false;
	
	public int currency = 0;
	
	/// <summary>
	/// CameraScroll reads this to skip the goal preview and resets it to false when its scroll
	/// completes.
	/// </summary>
	public bool pushedRetryButton = false;

	public bool pushedBoostRetryButton = false;
	
	public string selectStage = string.Empty;
	public string selectStageNumber = string.Empty;
	
	public string prefexStageName = "Stage_";
	
	//ステージ番号は一始まりで作成するとりあえず配列長は1多くする 2014/10/12
	public static int stageCount = 40;
	
	/// <summary>
	/// Indexed by stage number from 1; loadSaveData never fills slot 0, so it stays null.
	/// </summary>
	public string[] stageClear = new string[stageCount+1];
	public string[] stageDiamondGot = new string[stageCount+1];
	public string[] stageMissionClear = new string[stageCount+1];
	
	//ステージのダイヤ総数をあらかじめ格納
	public string[] stageDiamondTotal = new string[stageCount+1];
	
	//ステージのミッション時間基準
	public int[] stageMissionTime = new int[stageCount+1];
	
	//ステージごとの最終クリアボーナス
	public int[] stageDefaultClearBonus = new int[stageCount+1];
	
	//所持パワーのレベルリスト
	//ここから可変になった
	public string[] powerStatus = new string[3];
	
	//基準時間も可変
	private float hatTime = 3f;
	private float magnetTime = 3f; //ゲーム開始時の磁石時間 磁石
	private float clockTime = 3f; //時間の追加時間 時計
	
	public int[] magnetLevelCriteria = {0, 300, 400, 700, 1000, 1200, 1400};
	
	/// <summary>
	/// Entry i is the extra seconds for passing level i; getMagnetTime's loop starts at 1, so entry
	/// 0 is never read.
	/// </summary>
	public float[] magnetPowerUpRate = {0f, 1f, 1f, 1f, 1f, 1f, 1f};
	
	/*hat*/
	public int[] hatLevelCriteria = {0, 300, 400, 700, 1000, 1200, 1400};
	
	public float[] hatPowerUpRate = {0f, 1f, 1f, 1f, 1f, 1f, 1f};

	/*clock*/
	public int[] clockLevelCriteria = {0, 300, 400, 700, 1000, 1200, 1400};
	
	public float[] clockPowerUpRate = {0f, 1f, 1f, 1f, 1f, 1f, 1f};
	
	/*毎回値を取りに行くのは不可なので移させる*/
	//ステージのダイヤ総数をあらかじめ格納
	private void initStageDiamond()
	{
		for(int i = 0; i <= stageCount; i++)
		{
			//とりあえずここは0にしておこう
			stageDiamondTotal[i] = "" + 0;
		}
		
		// Totals are strings because getCompDiamondGotCount compares them directly with the saved
		// diamond strings, so "15" must match exactly.
		stageDiamondTotal[1] = "" + 15;
		
		stageDiamondTotal[2] = "" + 90;
		
		stageDiamondTotal[3] = "" + 25;
		
		stageDiamondTotal[4] = "" + 90;
		
		stageDiamondTotal[5] = "" + 60;
		
		stageDiamondTotal[6] = "" + 70;
		
		stageDiamondTotal[7] = "" + 90;
		
		stageDiamondTotal[8] = "" + 70;
		
		stageDiamondTotal[9] = "" + 75;
		
		stageDiamondTotal[10] = "" + 100;
		
		stageDiamondTotal[11] = "" + 80;
		
		stageDiamondTotal[12] = "" + 50;
		
		stageDiamondTotal[13] = "" + 60;
		
		stageDiamondTotal[14] = "" + 50;
		
		stageDiamondTotal[15] = "" + 120;
		
		stageDiamondTotal[16] = "" + 75;
		
		stageDiamondTotal[17] = "" + 50;
		
		stageDiamondTotal[18] = "" + 60;
		
		stageDiamondTotal[19] = "" + 60;
		
		stageDiamondTotal[20] = "" + 100;
		
		stageDiamondTotal[21] = "" + 70;
		
		stageDiamondTotal[22] = "" + 150;
		
		stageDiamondTotal[23] = "" + 180;
		
		stageDiamondTotal[24] = "" + 40;
		
		stageDiamondTotal[25] = "" + 120;
		
		stageDiamondTotal[26] = "" + 120;
		
		stageDiamondTotal[27] = "" + 130;
		
		stageDiamondTotal[28] = "" + 100;
		
		stageDiamondTotal[29] = "" + 120;
		
		stageDiamondTotal[30] = "" + 101;
		
		stageDiamondTotal[31] = "" + 150;
		
		stageDiamondTotal[32] = "" + 90;
		
		stageDiamondTotal[33] = "" + 100;
		
		stageDiamondTotal[34] = "" + 80;
		
		stageDiamondTotal[35] = "" + 140;

		stageDiamondTotal[36] = "" + 60;
		
		stageDiamondTotal[37] = "" + 312;
		
		stageDiamondTotal[38] = "" + 100;
		
		stageDiamondTotal[39] = "" + 60;
		
		stageDiamondTotal[40] = "" + 200;
	}
	
	//ステージのミッション時間基準　おそらく15秒が基準
	//おそらくここで送ったら以降は使わないので変化しないように注意
	private void initMissionTimeCriteria()
	{
		//とりあえず15秒を基準にして作る
		for(int i = 0; i <= stageCount; i++)
		{
			stageMissionTime[i] = 15;
		}
	}
	
	//ステージごとのクリアボーナス
	private void initStageDefaultClearBonus()
	{
		for(int i = 0; i <= stageCount; i++)
		{
			// The bonus equals the stage number, so stage 5 gets 5.
			stageDefaultClearBonus[i] = i;
		}
	}
	
	public static CommonData Instance
	{
		get
		{
			// Finds the scene's CommonData on first access and caches it; if none exists, it logs
			// and returns null.
			if (null == instance)
			{
				instance = (CommonData) FindObjectOfType(typeof(CommonData));
	
				if (null == instance)
				{
					Debug.Log(" CommonData Instance Error ");
				}
	        }
			return instance;
		}
	}
	
	// Use this for initialization
	void Start ()
	{
		
	}

	// Awake is called when the script instance is being loaded.
	void Awake()
	{
		//一つだけになるようにボツろう
		GameObject[] objs = GameObject.FindGameObjectsWithTag("CommonData");
		// A second copy found by the CommonData tag destroys itself, so only the first survives
		// scene loads; the destroyed copy still runs the init calls below this frame.
		if(1 < objs.Length)
		{
			Destroy(this.gameObject);
		}
		else
		{
			DontDestroyOnLoad(this.gameObject);
		}

		initStageDiamond();
		initMissionTimeCriteria();
		initStageDefaultClearBonus();
	}

	// This function is called when the object becomes enabled and active.
	void OnEnable()
	{
		// Runs after Awake on the same object, so the diamond totals are already filled when the
		// records load.
		loadSaveData();
	}
	
	public void loadSaveData ()
	{
		for (int i = 1; i <= stageCount; i++)
		{
			string key = prefexStageName + i;
			// A stage with no save gets "0,0,0"; saved values need three comma-separated parts in
			// clear, diamonds, mission order, or the indexing throws.
			string val = PlayerPrefs.GetString (key, "0,0,0");
			
			string[] valArr = val.Split (',');
			stageClear[i] = valArr[0];
			stageDiamondGot[i] = valArr[1];
			stageMissionClear[i] = valArr[2];
		}

		string powerStr = PlayerPrefs.GetString ("powerStatus", "1,1,1");
		// The default "1,1,1" puts every power at level 1, which gives each duration getter its
		// base 3 seconds.
		powerStatus = powerStr.Split (',');
		
		string currencyStr = PlayerPrefs.GetString ("currency", "0");
		currency = int.Parse(currencyStr);
	}
	
	public void resetSaveData ()
	{
		// Deletes every PlayerPrefs key, not just this class's; the in-memory arrays keep their
		// values until loadSaveData runs again.
		PlayerPrefs.DeleteAll();
	}
	
	public void saveData(string stageName, string data)
	{
		PlayerPrefs.SetString(stageName, data);
	}

	public void saveCurrency()
	{
		saveData ("currency", "" + currency);
	}
	
	public void savePowerStatus()
	{
		string powerValue = string.Join(",",powerStatus);
		saveData("powerStatus", powerValue);
	}
	
	//それぞれ率の分は配列の終わりからたせばよい
	public float getMagnetTime()
	{
		float totaltime = 0f;
		float rateTime = 0f;
		// Level n adds rates 1 through n-1, so level 3 gives 3 + 1 + 1 = 5 seconds; levels must
		// stay at most 7, the rate array's length.
		for(int i=1;i<int.Parse (powerStatus[magnetIndex]);i++)
		{
			rateTime += magnetPowerUpRate[i];
		}
		totaltime = magnetTime + rateTime;
		return totaltime;
	}
	
	public float getHatTime()
	{
		float totaltime = 0f;
		float rateTime = 0f;
		for(int i=1;i<int.Parse (powerStatus[hatIndex]);i++)
		{
			rateTime += hatPowerUpRate[i];
		}
		totaltime = hatTime + rateTime;
		return totaltime;
	}

	public float getClockTime()
	{
		float totaltime = 0f;
		float rateTime = 0f;
		for(int i=1;i<int.Parse (powerStatus[clockIndex]);i++)
		{
			rateTime += clockPowerUpRate[i];
		}
		totaltime = clockTime + rateTime;
		return totaltime;
	}
	
	public int getStageClearCount()
	{
		int retval = 0;
		// Starts at 0, but loadSaveData never sets slot 0 to "1", so only stages 1 to 40 count.
		for(int i = 0; i < stageClear.Length; i++)
		{
			if(stageClear[i] == "1")
			{
				retval++;
			}
		}
		return retval;
	}
	
	public int getMissionCount()
	{
		int retval = 0;
		for(int i = 1; i < stageClear.Length; i++)
		{
			if(stageMissionClear[i] == "1")
			{
				retval++;
			}
		}
		return retval;
	}
	
	public int getDiamondGotCount()
	{
		int retval = 0;
		for(int i = 1; i < stageClear.Length; i++)
		{
			retval += int.Parse(stageDiamondGot[i]);
		}
		return retval;
	}
	
	public int getCompDiamondGotCount()
	{
		int retval = 0;
		for(int i = 1; i < stageClear.Length; i++)
		{
			if(stageDiamondGot[i] == stageDiamondTotal[i])
			{
				retval++;
			}
		}
		return retval;
	}
	
	public int getStarCount()
	{
		int retval = 0;
		
		// Each stage gives up to three stars: cleared, mission done and all diamonds, for at most
		// 120 over 40 stages.
		retval += getStageClearCount();
		retval += getMissionCount();

		//diamondはコンプリートをカウントするようにしてみる
		retval += getCompDiamondGotCount();
		
		return retval;
	}

	public int getDeadCount()
	{
		// The death count lives only in PlayerPrefs, not in a field, so each call reads it fresh.
		string readStr = PlayerPrefs.GetString ("deadCount", "0");
		return int.Parse (readStr);
	}
	
	public void countUpDead()
	{
		string readStr = PlayerPrefs.GetString ("deadCount", "0");
		int dead = int.Parse (readStr);
		saveData ("deadCount", "" + (dead + 1));
		
	}

	public int getCompStageCount()
	{
		int retval = 0;
		for(int i = 1; i < stageClear.Length; i++)
		{
			// A stage is complete only when it is cleared, its mission is done and all its
			// diamonds are collected.
			if(stageClear[i] != "1"){
				continue;
			}
			if(stageMissionClear[i] != "1")
			{
				continue;
			}
			if(stageDiamondGot[i] != stageDiamondTotal[i])
			{
				continue;
			}
			retval++;
		}
		return retval;
	}
	
	//全ステージのスター数計算のためのチェック用
	public void testCount()
	{
		Debug.Log ("getStageClearCount() " + getStageClearCount());
		Debug.Log ("getMissionCount() " + getMissionCount());
		Debug.Log ("getDiamondGotCount() " + getDiamondGotCount());
		Debug.Log ("getCompDiamondGotCount() " + getCompDiamondGotCount());
		Debug.Log ("getStarCount() " + getStarCount());
		Debug.Log ("getDeadCount() " + getDeadCount());
		Debug.Log ("getCompStageCount() " + getCompStageCount());
	}
}
