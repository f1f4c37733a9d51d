/// <summary>
/// One shield-table row: a level and its def value.
/// </summary>
public class modelshield {
	public int lv { get; set; }
	public int def { get; set; }
}
