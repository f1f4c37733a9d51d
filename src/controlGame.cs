/*
 * Holds the player's state for a stage: health, shield, current wave and shot statistics.
 * setUserData fills health and shield to their maximums, and damage drains shield before health
 * and opens the result page once health reaches zero.
 */
using UnityEngine;
using System.Collections.Generic;

public class controlGame : baseGameObject 
{
	public waveinfo refCurWave { get; set; }
	public int numWave { get; set; }
	public float totalhp { get; set; }
	public float hp { get; set; }
	public float totalshield { get; set; }
	public float shield { get; set; }

	public bool isFreeze { get; set; }
	public float timeFreeze { get; set; }
	public int lv { get; set; }
	public bool isTutorial { get; set; }
	public bool isNoti { get; set; }
	public bool isHeadShot { get; set; }
	public int kill { get; set; }
	public int headshot { get; set; }
	public int headcombo { get; set; }
	public int totalonshot { get; set; }
	public int totalshot { get; set; }
	void Start()
	{	
		kill = 0;
		headshot = 0;
		headcombo = 0;
		totalonshot = 0;
		totalshot = 0;
	}
	public void setUserData()
	{
		modelshield sShield = m_sData.getShield((int)m_sUserInfo.shield);
		int shield = 0;
		if(null != sShield)
		{
			shield = sShield.def;
		}
		totalshield = shield;
		this.shield = totalshield;
		totalhp = m_sUserInfo.Hp;
		hp = totalhp;
	}
	public void setMission()
	{
		// If numWave is past the last mission, refCurWave keeps its previous value.
		if(numWave < m_sData.curChapterStage.mission.Count)
		{
			refCurWave = m_sData.curChapterStage.mission[numWave];
		}
	}
	public void addHpFull()
	{
		hp = totalhp;
	}
	public void damage(float fDamage)
	{
		bool isShield = false;
		if(refGameInfo.isTutorial)
		{
			fDamage = 0;
		}
		Singleton<SoundManager>.Instance.playAudioSource(refControlAsset.getAudioSource(sfxGame.playerdamage),false);
		m_sPlatform.Vibrate();
		if(isCanShield)
		{
			shield -= fDamage;
			isShield = true;
			// Overflow carries into health: shield 10 hit for 15 leaves shield at -5, so hp drops
			// by 5 and shield resets to 0.
			if(0 >= shield)
			{
				hp += shield;
				shield = 0;
			}
		}else
		{
			hp -= fDamage;
			// The low-health warning shows below 35 percent, for example under 35 when totalhp is
			// 100, and only on hits that the shield did not absorb.
			if(totalhp*0.35f > hp)
			{
				refPage.setWarningHp();
			}
		}
		
		if(0 >= hp)
		{
			hp = 0;
			refScnGame.isSuccess = false;
			if(false == refScnGame.isEnd)
			{
				refScnGame.addpage(enumPage.gameresult,null);
			}
			refScnGame.isEnd = true;
		}
		refPage.viewDamage(isShield)	;
		refPage.setHp();
	}
	public void onUpdate()
	{
		
	}
	public bool isCanShield
	{
		get
		{
			return (0 < shield);
		}
	}
	public List<modelstage> getEnemyList()
	{
		return m_sData.getStageData();
	}
}
