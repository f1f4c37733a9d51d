/// <summary>
/// @class modelstage
/// @brief A row of a stage's wave table.
/// </summary>
public class modelstage {
	public string name { get; set; }
	public int wave { get; set; }
	public int cnt { get; set; }
	public float st { get; set; }
	public float et { get; set; }
	public string pos { get; set; }
	public float speed { get; set; }
	public float size { get; set; }
}
