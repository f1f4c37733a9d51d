/*
 * Describes one achievement tier and measures the current user's progress toward it, with the user
 * record read from GameManager on every access. curValue and percent each pick the user counter
 * that matches name, and percent divides that counter by the target value. isCanGet combines
 * percent with isGetReward, which looks up saveName in the user's list of claimed achievements.
 * toName builds the display text from localized content and the target.
 */
using System;

public class modelachievement
{
	public modelachievement()
	{
	}

	public eAchievement name { get; set; }
	public string icon { get; set; }
	public string content { get; set; }
	public int lv { get; set; }

	public int value { get; set; }
	public string bonustype { get; set; }
	public int bonusvalue { get; set; }

	public string toName()
	{
		// The localized text for content, looked up in the "achievement" category, is used as a
		// format string, and the target value fills its first placeholder.
		string strName = string.Format(Language.Get(content, "achievement"), value);
		return strName;
	}

	public int curValue
	{
		get{
			int nCur= 0;
			ControlUserInfo ctUser = Singleton<GameManager>.Instance.getUser();
			// These are independent checks rather than else-if; a name that matches none of them
			// leaves 0.
			if(name == eAchievement.kill)
			{
				nCur = ctUser.totalkill;
			}
			
			if(name == eAchievement.headshot)
			{
				nCur = ctUser.totalheadshot;
			}
			
			if(name == eAchievement.level)
			{
				nCur = ctUser.Lv;
			}
			
			if(name == eAchievement.finishfullhp)
			{
				nCur = ctUser.clearFullHp;
			}
			
			if(name == eAchievement.heart)
			{
				nCur = ctUser.itemHeart;
			}
			
			if(name == eAchievement.freeze)
			{
				nCur = ctUser.useItemFreeze;
			}
			
			if(name == eAchievement.bomb)
			{
				nCur = ctUser.useItemBomb;
			}
			
			if(name == eAchievement.havegun)
			{
				nCur = ctUser.getTotalHaveGun();
			}

			return nCur;
		}
	}

	public float percent
	{
		get{
			float per = 0f;
			ControlUserInfo ctUser = Singleton<GameManager>.Instance.getUser();
			
			if(name == eAchievement.kill)
			{
				// Progress is the counter over the target; for example, 30 kills against a value
				// of 100 gives 0.3.
				per = (float)ctUser.totalkill / (float)value;
			}
			
			if(name == eAchievement.headshot)
			{
				per = (float)ctUser.totalheadshot / (float)value;
			}
			
			if(name == eAchievement.level)
			{
				per = (float)ctUser.Lv / (float)value;
			}
			
			if(name == eAchievement.finishfullhp)
			{
				per = (float)ctUser.clearFullHp / (float)value;
			}
			
			if(name == eAchievement.heart)
			{
				per = (float)ctUser.itemHeart / (float)value;
			}
			
			if(name == eAchievement.freeze)
			{
				per = (float)ctUser.useItemFreeze / (float)value;
			}
			
			if(name == eAchievement.bomb)
			{
				per = (float)ctUser.useItemBomb / (float)value;
			}
			
			if(name == eAchievement.havegun)
			{
				per = (float)ctUser.getTotalHaveGun() / (float)value;
			}

			// Overshoot is capped, so 150 against 100 reports 1 instead of 1.5.
			if(per > 1f)
			{
				per = 1f;
			}

			return per;
		}
	}

	public bool isCanGet
	{
		get{
			// An achievement that has already been claimed is never reported as claimable again,
			// even at full progress.
			if(isGetReward())
			{
				return false;
			}
			
			if(percent >= 1f)
			{
				
				return true;
			}
			
			return false;
		}
	}

	public bool isGetReward()
	{
		ControlUserInfo ctUser = Singleton<GameManager>.Instance.getUser();
		if( ctUser.listGetAchievement.Contains( saveName ) )
		{
			return true;
		}
		
		return false;
	}

	public string saveName
	{
		get{
			// The key joins the kind and the target, so tiers of the same kind stay separate; kill
			// with value 100 gives "kill100".
			return name.ToString() + value.ToString();
		}
	}


}
