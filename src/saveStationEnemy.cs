/*
 * Saves one enemy entry as "name/lv/count" text, and loadString reads that same format back into
 * the three fields.
 */
using System;
using System.Linq;

public class saveStationEnemy
{
	public saveStationEnemy()
	{
	}

	public string name { get; set; }
	public int lv { get; set; }
	public int count { get; set; }

	public string toSaveString()
	{
		return name + "/" + lv.ToString() + "/" + count.ToString() ;
	}

	public void loadString(string strSave)
	{
		// At least three parts are expected, and int.Parse throws if the lv or count text is not
		// numeric.
		var strParse = strSave.Split('/').ToList();
		
		name = strParse[0];
		lv = int.Parse(strParse[1]);
		count = int.Parse(strParse[2]);
	}
}
