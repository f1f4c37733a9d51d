/*
 * Keeps the player's profile: currency, lives, items, experience, owned guns, the guns placed in
 * selection slots and stage progress per chapter. InitData sets defaults. On the first launch it
 * wipes and reseeds the profile. It then calls load, which replaces those defaults with any keys
 * found in the encrypted save dictionary. loadGun is a separate step that rebuilds owned guns and
 * slot choices from the game data and the save. save writes the flat string dictionary back, and
 * delete clears it and stores a fresh starter profile. Level, next-level experience and HP are
 * derived from Exp, and the current stage and lap count are derived from a cumulative clear count
 * per chapter.
 */
using System;
using System.Linq;
using System.Globalization;
using System.Collections.Generic;
using UnityEngine;

using CodeStage.AntiCheat.ObscuredTypes;


public class ControlUserInfo
{
	private const float hpPow = 1.3f;
	private const float expPow =  2f;

	/// <summary>
	/// Maps a slot number to the gun placed in that slot. save stores only the gun ids, in
	/// enumeration order, and loadGun rebuilds the keys 0, 1, 2… from that order.
	/// </summary>
	public Dictionary<int, modelgun> dicSelectGun = new Dictionary<int, modelgun>();


	public ObscuredInt SlotCount { get; set; }
	public ObscuredInt Exp { get; set; }
	public ObscuredInt Gold { get; set; }
	public ObscuredInt Dia { get; set; }
	public ObscuredInt Life { get; set; }
	public ObscuredInt shield { get; set; }
	public ObscuredInt itemBomb { get; set; }
	public ObscuredInt itemHeart { get; set; }
	public ObscuredInt itemFreeze { get; set; }
	public ObscuredInt itemInfinity { get; set; }
	public ObscuredInt itemReloadFree { get; set; }

	public ObscuredInt selectChapter { get; set; }

	/// <summary>
	/// Backing store for selectStage. clearStage increments it directly, so that increment skips
	/// the setter's clamping.
	/// </summary>
	ObscuredInt m_selectStage { get; set; }
	public ObscuredInt playStage { get; set; }

	public ObscuredInt totalkill { get; set; }
	public ObscuredInt totalheadshot { get; set; }

	public ObscuredInt clearFullHp { get; set; }
	public ObscuredInt useItemHeart { get; set; }
	public ObscuredInt useItemFreeze { get; set; }
	public ObscuredInt useItemBomb { get; set; }

	public ObscuredInt infinityRound { get; set; }

	public ObscuredInt tutorialstate { get; set; }

	public string selectEventChapter { get; set; }
	public string selectEventStage { get; set; }

	public ObscuredInt HaveChapter { get; set; }

	/// <summary>
	/// One entry per chapter, at index chapter - 1, holding how many stages have ever been cleared
	/// there, repeat laps included.
	/// </summary>
	public List<int> listClearStage { get; set; }
	public List<string> listGetAchievement { get; set; }

	/// <summary>
	/// Each entry is an event stage's chapter string followed by its stage string.
	/// </summary>
	public List<string> listClearEventStage { get; set; }

	public List<haveguninfo> listHaveGun { get; set; } 

	public bool vibrate { get; set; }

	public eMode selectMode { get; set; }

	public DateTime saveHeartTime { get; set; }

	public eReturnState returnState { get; set; }

	public int stateReview { get; set; }


	/// <summary>
	/// Must run before other members are used, because it creates the lists that initUser, save and
	/// load work on. Defaults set here stay in effect for any key the save lacks.
	/// </summary>
	public void InitData(ControlData ctData)
	{
		vibrate = true;
		selectChapter = 1;
		selectEventChapter = string.Empty;

		SlotCount = 3;

		shield = 1;

		playStage = 0;
		m_selectStage = 1;

		returnState = eReturnState.non;

		listGetAchievement = new List<string>();
		listClearEventStage = new List<string>();

		listHaveGun = new List<haveguninfo>();
		listClearStage = new List<int>();
		
		HaveChapter = 1;
		
		saveHeartTime = UnbiasedTime.Instance.Now();
		
		// Seeds one zero count per chapter. load replaces the whole list when a non-empty
		// clearstage string is saved, so after loading its length follows the save.
		for(int i=0 ; i<ctData.getTotalChapter() ; i++)
		{
			listClearStage.Add(0);
		}
		
		// On the first launch, delete resets the profile and writes it, so the load below finds a
		// save. Only a Korean system language keeps Korean; every other language gets English.
		if(!ES2.Exists("playcount"))
		{
			delete();
			ES2.Save(1, "playcount");
			
			LanguageCode lang = Language.LanguageNameToCode( Application.systemLanguage );

			if(lang == LanguageCode.KO)
			{
				Language.SwitchLanguage(LanguageCode.KO);
			}
			else
			{
				Language.SwitchLanguage(LanguageCode.EN);
			}
		}
		else
		{
			// Counts every later launch.
			int nPlayCount = ES2.Load<int>("playcount");
			nPlayCount ++;
			ES2.Save(nPlayCount, "playcount");
		}

		load();
	}


	public bool isFirstPlay
	{
		get{
			return (playStage <= 0);
		}
	}
	
	public bool isInfinity
	{
		get{
			return (0 < itemInfinity);
		}
	}	

	public bool isReloadFree
	{
		get{
			return (0 < itemReloadFree);
		}
	}

	void initUser()
	{
		Exp = 0;
		Gold = 1000;
		Dia = 5;
		Life = 5;
		playStage = 0;
		selectChapter = 1;
		SlotCount = 3;
		itemBomb = 1;
		itemHeart =	1;
		itemFreeze = 1;
		itemInfinity = 0;
		itemReloadFree = 0;

		totalkill = 0;
		totalheadshot = 0;

		tutorialstate = 0;

		listHaveGun.Clear();
		HaveChapter = 1;

		haveguninfo sGun0 = new haveguninfo();
		sGun0.id = 0;
		sGun0.level = 1;
		sGun0.exp = 0;

		haveguninfo sGun1 = new haveguninfo();
		sGun1.id = 1;
		sGun1.level = 1;
		sGun1.exp = 0;

		haveguninfo sGun2 = new haveguninfo();
		sGun2.id = 2;
		sGun2.level = 1;
		sGun2.exp = 0;

		listHaveGun.Add(sGun0);
		listHaveGun.Add(sGun1);
		listHaveGun.Add(sGun2);

		dicSelectGun.Clear();
		ControlData ctData = Singleton<GameManager>.Instance.ctData;
		dicSelectGun.Add(0, ctData.getGun(sGun0.id));
		dicSelectGun.Add(1, ctData.getGun(sGun1.id));
		dicSelectGun.Add(2, ctData.getGun(sGun2.id));

		listClearStage.Clear();
		for(int i=0 ; i<ctData.getTotalChapter() ; i++)
		{
			listClearStage.Add(0);
		}

		shield = 1;
	}

	public void addDia(int iDia)
	{
		Dia = Dia + iDia;
	}

	public void minusDia(int iDia)
	{
		Dia = Dia - iDia;
	}

	public void addGold(int iGold)
	{
		Gold = Gold + iGold;
	}

	public int Lv
	{
		get{
			return getLevel(Exp);
		}
	}

	/// <summary>
	/// Total experience at which the current level ends; Lv 2 gives 400.
	/// </summary>
	public float NextExp
	{
		get{
			return getExp(Lv);
		}
	}

	/// <summary>
	/// Starts at 90 at level 1 and grows 30 percent per level: level 2 gives 117 and level 3 about
	/// 152.1.
	/// </summary>
	public float Hp
	{
		get{
			return 90f * Mathf.Pow(hpPow, Lv-1);
		}
	}

	/// <summary>
	/// Fraction of the five-life maximum; Life 3 gives 0.6. addLife can push Life past 5, which
	/// gives a value above 1.
	/// </summary>
	public float perLife
	{
		get{
			float fLife = Life;
			float fMaxLife = 5f;
			return fLife / fMaxLife;
		}
	}

	public bool isMaxLife
	{
		get{
			return (Life >= 5);
		}
	}

	public void refreshLife()
	{
		Life = 5;
	}

	public void addLife(int iLife)
	{
		Life = Life + iLife;
	}

	/// <summary>
	/// Returns the first level i, counting from 1, whose threshold 100 * 2^i exceeds the
	/// experience. Exp 0 gives 1 (200 &gt; 0). Exp 250 fails at 200 and passes at 400, giving 2.
	/// Because the argument is an int, the loop returns by i = 25 for any value, since 100 * 2^25
	/// exceeds int.MaxValue.
	/// </summary>
	int getLevel(int iExp)
	{
		int nMaxLevel = 900;

		for(int i=1 ; i<=nMaxLevel ; i++)
		{
			float lv = 100f * Mathf.Pow(expPow, i);
			if(lv > iExp)
			{
				return i;
			}
		}
		
		return nMaxLevel;
	}

	public float getExp(int iLv)
	{
		return 100f * Mathf.Pow(expPow, iLv);
	}

	/// <summary>
	/// Compares the derived level before and after the gain, so it returns true when the gain
	/// crosses one or more thresholds.
	/// </summary>
	public bool addExp(int iExp)
	{
		int before = Lv;
		Exp = Exp + iExp;
		int lv = Lv;

		if(before < lv)
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// Divides total experience, not the experience gained within the level, by the current level's
	/// threshold: Exp 250 at level 2 gives 250 / 400 = 0.625.
	/// </summary>
	public float expPer()
	{
		int lv = getLevel(Exp);
		return (int)Exp / getExp(lv);
	}

	public int getSelectChapter()
	{
		return selectChapter;
	}

	/// <summary>
	/// Lv is written, but load never reads it back, because the level is recomputed from Exp. Owned
	/// guns are stored through their own haveguninfo.save calls, not through this dictionary.
	/// </summary>
	public void save()
	{
		Dictionary<string, string> dicData = new Dictionary<string, string>();
		
		dicData["lv"] = Lv.ToString();
		dicData["exp"] = Exp.ToString();
		dicData["gold"] = Gold.ToString();
		dicData["slotcount"] = SlotCount.ToString();
		dicData["dia"] = Dia.ToString();
		dicData["life"] = Life.ToString();
		dicData["shield"] = shield.ToString();

		dicData["itembomb"] = itemBomb.ToString();
		dicData["itemheart"] = itemHeart.ToString();
		dicData["itemfreeze"] = itemFreeze.ToString();
		dicData["iteminfinity"] = itemInfinity.ToString();
		dicData["itemReloadFree"] = itemReloadFree.ToString();
		// Invariant culture keeps the text parseable by load's DateTime.Parse on any device
		// locale.
		dicData["hearttime"] = saveHeartTime.ToString(CultureInfo.InvariantCulture);

		dicData["getAchievementReward"] = string.Join(",", listGetAchievement.ToArray());
		dicData["cleareventstage"] = string.Join(",", listClearEventStage.ToArray());
		
		List<string> lstStation = new List<string>();
		dicData["station"] = string.Join(",", lstStation.ToArray());
		dicData["clearstage"] = ConstData.ToCommaString(listClearStage);
		
		dicData["havechapter"] = HaveChapter.ToString();
		
		dicData["playStage"] = playStage.ToString();
		dicData["totalkill"] = totalkill.ToString();
		dicData["totalheadshot"] = totalheadshot.ToString();

		dicData["tutorialstate"] = tutorialstate.ToString();

		for(int i=0 ; i<listHaveGun.Count ; i++)
		{
			listHaveGun[i].save();
		}

		List<int> lstGun = new List<int>();

		foreach(KeyValuePair<int, modelgun> pair in dicSelectGun)
		{
			lstGun.Add(pair.Value.id);
		}

		// Only gun ids are stored; loadGun rebuilds the slot keys from list position.
		dicData["selectgun"] = ConstData.ToCommaString(lstGun);

		ES2.Save(dicData, "data?encrypt=true&password=SAVE_PASSWORD");
	}

	/// <summary>
	/// Leaves untouched every field whose key is missing. A stored value that is not a valid
	/// integer makes int.Parse throw, and the keys after it are not loaded. Empty list strings are
	/// skipped, so the existing lists stay.
	/// </summary>
	public void load()
	{
		if(ES2.Exists("data?encrypt=true&password=SAVE_PASSWORD"))
		{
			Dictionary<string, string> dicData = ES2.LoadDictionary<string, string>("data?encrypt=true&password=SAVE_PASSWORD");

			if(dicData.ContainsKey("exp"))
			{
				Exp = int.Parse(dicData["exp"]);
			}

			if(dicData.ContainsKey("gold"))
			{
				Gold = int.Parse(dicData["gold"]);
			}

			if(dicData.ContainsKey("slotcount"))
			{
				SlotCount = int.Parse(dicData["slotcount"]);
			}

			if(dicData.ContainsKey("dia"))
			{
				Dia = int.Parse(dicData["dia"]);
			}

			if(dicData.ContainsKey("life"))
			{
				Life = int.Parse(dicData["life"]);
			}

			if(dicData.ContainsKey("shield"))
			{
				int nShield = int.Parse(dicData["shield"]);
				// A stored shield of zero or below is raised to 1, the starting value.
				if(nShield <= 0)
				{
					nShield = 1;
				}
				shield = nShield;
			}

			if(dicData.ContainsKey("itembomb"))
			{
				itemBomb = int.Parse(dicData["itembomb"]);
			}

			if(dicData.ContainsKey("itemheart"))
			{
				itemHeart = int.Parse(dicData["itemheart"]);
			}

			if(dicData.ContainsKey("itemfreeze"))
			{
				itemFreeze = int.Parse(dicData["itemfreeze"]);
			}

			if(dicData.ContainsKey("iteminfinity"))
			{
				itemInfinity = int.Parse(dicData["iteminfinity"]);
			}

			if(dicData.ContainsKey("itemReloadFree"))
			{
				itemReloadFree = int.Parse(dicData["itemReloadFree"]);
			}

			if(dicData.ContainsKey("hearttime"))
			{
				string strTime = dicData["hearttime"];
				saveHeartTime = DateTime.Parse(strTime, CultureInfo.InvariantCulture);
			}

			if(dicData.ContainsKey("getAchievementReward"))
			{
				string strSave = dicData["getAchievementReward"];
				if(string.IsNullOrEmpty(strSave) == false)
				{
					listGetAchievement = strSave.Split(',').ToList();
				}
			}
			
			if(dicData.ContainsKey("clearstage"))
			{
				string strSave = dicData["clearstage"];
				if(string.IsNullOrEmpty(strSave) == false)
				{
					listClearStage = strSave.CommaStringToIntList();
				}
			}

			if(dicData.ContainsKey("cleareventstage"))
			{
				string strSave = dicData["cleareventstage"];
				if(string.IsNullOrEmpty(strSave) == false)
				{
					listClearEventStage = strSave.Split(',').ToList();
				}
			}
			
			if(dicData.ContainsKey("havechapter"))
			{
				HaveChapter = int.Parse(dicData["havechapter"]);
			}
			
			if(dicData.ContainsKey("station"))
			{
				string strSave = dicData["station"];
				if(string.IsNullOrEmpty(strSave) == false)
				{
					List<string> lstStation = strSave.Split(',').ToList();
				}
			}
			
			if(dicData.ContainsKey("playStage"))
			{
				playStage = int.Parse(dicData["playStage"]);
			}

			if(dicData.ContainsKey("totalkill"))
			{
				totalkill = int.Parse(dicData["totalkill"]);
			}

			if(dicData.ContainsKey("totalheadshot"))
			{
				totalheadshot = int.Parse(dicData["totalheadshot"]);
			}

			if(dicData.ContainsKey("tutorialstate"))
			{
				tutorialstate = int.Parse(dicData["tutorialstate"]);
			}
		}
	}

	/// <summary>
	/// Appends to listHaveGun every gun in the game data that haveguninfo reports as owned, after
	/// loading its level and experience. If none is owned, it adds guns 0 and 1. Slots are refilled
	/// from the save's selectgun ids, or with guns 0 and 1 when that entry is absent or empty. If
	/// the save itself is absent, no slot is filled.
	/// </summary>
	public void loadGun()
	{
		ControlData ctData = Singleton<GameManager>.Instance.ctData;
		List<modelgun> lstGun = ctData.getGunList();
		for(int i=0 ; i<lstGun.Count ; i++)
		{
			haveguninfo sGun = new haveguninfo();
			sGun.id = lstGun[i].id;
			if(sGun.isHave() == true)
			{
				sGun.load();				
				listHaveGun.Add(sGun);
			}
		}

		if(listHaveGun.Count == 0)
		{
			haveguninfo sGun0 = new haveguninfo();
			sGun0.id = 0;
			sGun0.level = 1;
			sGun0.exp = 0;
			
			haveguninfo sGun1 = new haveguninfo();
			sGun1.id = 1;
			sGun1.level = 1;
			sGun1.exp = 0;

			listHaveGun.Add(sGun0);
			listHaveGun.Add(sGun1);
		}

		dicSelectGun.Clear();

		if(ES2.Exists("data?encrypt=true&password=SAVE_PASSWORD"))
		{
			Dictionary<string, string> dicData = ES2.LoadDictionary<string, string>("data?encrypt=true&password=SAVE_PASSWORD");

			if(dicData.ContainsKey("selectgun"))
			{
				string strSave = dicData["selectgun"];
				if(string.IsNullOrEmpty(strSave) == false)
				{
					List<int> lstSaveGun = strSave.CommaStringToIntList();
					for(int i=0 ; i<lstSaveGun.Count ; i++)
					{
						modelgun sSaveGun = ctData.getGun(lstSaveGun[i]);
						dicSelectGun.Add(i, sSaveGun);
					}
				}
				else
				{
					dicSelectGun.Add(0, ctData.getGun(0));
					dicSelectGun.Add(1, ctData.getGun(1));
				}
			}
			else
			{
				dicSelectGun.Add(0, ctData.getGun(0));
				dicSelectGun.Add(1, ctData.getGun(1));
			}
		}
	}

	/// <summary>
	/// Removes the save and each owned gun's stored data. initUser then rebuilds the starter
	/// profile, and save writes it, so the next load reads these defaults.
	/// </summary>
	public void delete()
	{
		ES2.Delete("data?encrypt=true&password=SAVE_PASSWORD");
		for(int i=0 ; i<listHaveGun.Count ; i++)
		{
			listHaveGun[i].delete();
		}
		initUser();
		save();
	}

	/// <summary>
	/// If the gun is already owned, the existing entry's exp goes up by one and no duplicate is
	/// added. A new gun starts at level 1 with exp 0, whatever the caller set.
	/// </summary>
	public void addHaveGun(haveguninfo sGun)
	{
		bool isHave = false;
		for(int i=0 ; i<listHaveGun.Count ; i++)
		{
			if(listHaveGun[i].id == sGun.id)
			{
				listHaveGun[i].exp++;
				isHave = true;
			}
		}

		if(isHave == false)
		{
			sGun.level = 1;
			sGun.exp = 0;
			listHaveGun.Add(sGun);
		}
	}

	/// <summary>
	/// Matches by name. When nothing matches, FirstOrDefault on the dictionary yields a pair whose
	/// Value is null, which the null test detects.
	/// </summary>
	public bool isContainSelect(modelgun sGun)
	{
		var result = dicSelectGun.FirstOrDefault(x => x.Value.name == sGun.name);
		if(result.Value != null)
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Matches by id and returns 0 when no slot holds the gun.
	/// </summary>
	public int getSelectKey(modelgun sGun)
	{
		var result = dicSelectGun.FirstOrDefault(x => x.Value.id == sGun.id);
		return result.Key;
	}

	public void addSelectGun(int iSlot, modelgun sGun)
	{
		dicSelectGun[iSlot] = sGun;
	}

	/// <summary>
	/// Swaps the guns in two slots. Both keys must already exist, or the indexer throws.
	/// </summary>
	public void changeSelectGun(int iSlot, int iPreChange)
	{
		modelgun sSelect = dicSelectGun[iSlot];
		modelgun sPreChangeGun = dicSelectGun[iPreChange];

		dicSelectGun[iPreChange] = sSelect;
		dicSelectGun[iSlot] = sPreChangeGun;
	}

	/// <summary>
	/// A gun that is not owned reports level 1.
	/// </summary>
	public int getHaveGunLv(modelgun sGun)
	{
		for(int i=0 ; i<listHaveGun.Count ; i++)
		{
			if(sGun.id == listHaveGun[i].id)
			{
				return listHaveGun[i].level;
			}
		}

		return 1;
	}

	public haveguninfo getHaveGun(modelgun sGun)
	{
		for(int i=0 ; i<listHaveGun.Count ; i++)
		{
			if(sGun.id == listHaveGun[i].id)
			{
				return listHaveGun[i];
			}
		}
		
		return null;
	}
	
	public int getTotalHaveGun()
	{
		return listHaveGun.Count;
	}

	/// <summary>
	/// Returns a clone, so callers can change the copy without altering the gun in the slot. A
	/// missing slot gives null.
	/// </summary>
	public modelgun getSelectGun(int iSlot)
	{
		if(dicSelectGun.ContainsKey(iSlot) == false)
		{
			return null;
		}

		return dicSelectGun[iSlot].Clone();
	}

	/// <summary>
	/// Chapters are 1-based, so chapter 1 reads index 0.
	/// </summary>
	int getClearStage(int iChapter)
	{
		return listClearStage[iChapter - 1];
	}
	
	/// <summary>
	/// Position within the current lap: with 10 stages and 23 clears it returns 3.
	/// </summary>
	public int getLastStage(int iChapter)
	{
		ControlData ctData = Singleton<GameManager>.Instance.ctData;
		int nTotalStage = ctData.getChapterTotalStage(iChapter);
		return getClearStage(iChapter) % nTotalStage;
	}

	public int getLastStage()
	{
		ControlData ctData = Singleton<GameManager>.Instance.ctData;
		int nTotalStage = ctData.getChapterTotalStage(selectChapter);
		return getClearStage(selectChapter) % nTotalStage;
	}

	public int selectStage
	{
		get
		{
			ControlData ctData = Singleton<GameManager>.Instance.ctData;
			int nTotalStage = ctData.getChapterTotalStage(selectChapter);
			// Wraps the stored value into the range 0 to the stage total: with 10 stages, 11 reads
			// as 0.
			return m_selectStage % (nTotalStage + 1);
		}

		// Clamps the value to between 1 and one more than selectChapter's cleared count, so
		// selectChapter must be set first. With 3 clears, setting 7 stores 4.
		set
		{
			m_selectStage = value;

			if(getClearStage(selectChapter) +1 < m_selectStage)
			{
				m_selectStage = getClearStage(selectChapter) +1;
			}

			if(m_selectStage <= 0)
			{
				m_selectStage = 1;
			}
		}
	}

	/// <summary>
	/// Number of full laps of the chapter: 23 clears over 10 stages gives 2.
	/// </summary>
	public int getStageClearCount()
	{
		ControlData ctData = Singleton<GameManager>.Instance.ctData;
		int nTotalStage = ctData.getChapterTotalStage(selectChapter);
		return getClearStage(selectChapter) / nTotalStage;
	}
	
	public int getStageClearCount(int iChapter)
	{
		ControlData ctData = Singleton<GameManager>.Instance.ctData;
		int nTotalStage = ctData.getChapterTotalStage(iChapter);
		return getClearStage(iChapter) / nTotalStage;
	}

	/// <summary>
	/// Two levels per completed lap, plus one: 2 laps gives 5.
	/// </summary>
	public int getStageLv()
	{
		return (getStageClearCount() * 2 + 1);
	}

	public int getChapterLv()
	{
		return (selectChapter * 2);
	}

	/// <summary>
	/// Fraction of the current lap cleared: 23 clears over 10 stages gives 0.3.
	/// </summary>
	public float getStagePer()
	{
		ControlData ctData = Singleton<GameManager>.Instance.ctData;
		int nTotalStage = ctData.getChapterTotalStage(selectChapter);
		int nClearPer = getClearStage(selectChapter) % nTotalStage;
		return (float)nClearPer / (float)nTotalStage;
	}

	public void addClearStage(int iChapter)
	{
		listClearStage[iChapter-1]++;
	}
	
	/// <summary>
	/// Playing past the last cleared position counts a new clear for the chapter and returns true.
	/// Replaying an earlier stage only advances the selection and returns false. With 3 cleared,
	/// stage 4 adds a clear, while stage 2 moves the selection to 3.
	/// </summary>
	public bool clearStage()
	{
		if(m_selectStage > getLastStage())
		{
			addClearStage(selectChapter);
			return true;
		}
		
		m_selectStage ++;
		return false;
	}

	/// <summary>
	/// A saveName that is already recorded is ignored, so each achievement is stored once.
	/// </summary>
	public void addAchievement(modelachievement refModel)
	{
		if(listGetAchievement.Contains(refModel.saveName) == false)
		{
			listGetAchievement.Add(refModel.saveName);
		}
	}
}
