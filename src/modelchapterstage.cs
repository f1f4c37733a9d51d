/*
 * Holds one stage's settings and decodes its up to three packed mission codes into waveinfo
 * entries that carry mode, view and value.
 */
using System.Collections.Generic;

public class modelchapterstage
{
	public modelchapterstage()
	{
	}

	public int chapter { get; set; }
	public int stage { get; set; }
	public string map { get; set; }
	public int mission1 { get; set; }
	public int mission2 { get; set; }
	public int mission3 { get; set; }

	public List<waveinfo> mission
	{
		get{
			List<waveinfo> lstMission = new List<waveinfo>();

			int mode = 10000;
			int view = 1000;
			
			List<int> lstInt = new List<int>();
			// A code of zero or less marks an unused slot, so the list keeps slot order and may
			// hold zero to three missions.
			if(0 < mission1)
			{
				lstInt.Add( mission1 );
			}
			
			if(0 < mission2)
			{
				lstInt.Add( mission2 );
			}
			
			if(0 < mission3)
			{
				lstInt.Add( mission3 );
			}

			for(int i=0 ; i<lstInt.Count ; i++)
			{
				// For example, 12345 gives mode 1, remainder 2345, view 2 and value 345, which
				// makes it a kill mission.
				int nMode = lstInt[i] / mode;
				int nValue = lstInt[i] % mode;
				int nView = nValue / view;
				nValue %= view;

				
				waveinfo info = new waveinfo();
				if(nMode == 1)
				{
					info.mode = eStageMode.kill;
				}
				else
				{
					// Any mode digit other than 1 becomes a time mission.
					info.mode = eStageMode.time;
				}
				info.value = nValue;
				info.view = nView;
				lstMission.Add(info);
			}

			return lstMission;
		}
	}

	public int level { get; set; }
	public int bonusgold { get; set; }
	public int bonusexp { get; set; }
	public float enemydistance { get; set; }

	public string campos { get; set; }
	public float scale { get; set; }
	public float speed { get; set; }


	
}

public class waveinfo
{
	public waveinfo()
	{
	}
	
	public eStageMode mode { get; set; }
	public float value { get; set; }
	public int view { get; set; }
}
