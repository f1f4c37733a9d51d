/// <summary>
/// Plain data record holding a name, a type string and a count.
/// </summary>
public class modelfree
{
	public modelfree()
	{
	}

	public string name { get; set; }
	public string type { get; set; }
	public int count { get; set; }
}
