/*
 * Describes one event stage and reads or writes its cleared state in the current user's
 * listClearEventStage, keyed by the chapter string followed by the stage string. isReady unlocks
 * stage id 0 at once, and any other stage only after the previous id in the same chapter is
 * cleared.
 */
using System;
using System.Linq;

public class modeleventstage
{
	public modeleventstage()
	{
	}

	public string chapter { get; set; }
	public int stageid { get; set; }
	public string stage { get; set; }
	public string map { get; set; }
	public int filenum { get; set; }
	public int userlv { get; set; }
	public int lv { get; set; }
	public int life { get; set; }

	public bool isClear
	{
		get{
			ControlUserInfo ctUser = Singleton<GameManager>.Instance.getUser();
			if(ctUser.listClearEventStage.Contains(chapter + stage))
			{
				return true;
			}
			
			return false;
		}
	}

	/// <summary>
	/// Adds the key only once, so repeat clears leave the list unchanged.
	/// </summary>
	public void addClear()
	{
		ControlUserInfo ctUser = Singleton<GameManager>.Instance.getUser();
		if( ctUser.listClearEventStage.Contains(chapter + stage) == false)
		{
			ctUser.listClearEventStage.Add(chapter + stage);
		}
	}

	public bool isReady
	{
		get{
			if(stageid == 0)
			{
				return true;
			}

			ControlData ctData = Singleton<GameManager>.Instance.ctData;
			var lstData = ctData.getEventStage(chapter);
			for(int i=0 ; i<lstData.Count ; i++)
			{
				if(lstData[i].stageid == stageid -1)
				{
					if(lstData[i].isClear == true)
					{
						return true;
					}
				}
			}

			return false;
		}
	}
}
