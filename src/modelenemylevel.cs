/// <summary>
/// Plain data record pairing an enemy level with float on and off values.
/// </summary>
public class modelenemylevel
{
	public modelenemylevel()
	{
	}

	public int level { get; set; }
	public float on { get; set; }
	public float off { get; set; }

}
