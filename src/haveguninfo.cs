/// <summary>
/// @class haveguninfo
/// @brief A gun the user owns; one save key per gun id.
/// </summary>
public class haveguninfo {
	public int id { get; set; }
	public int level { get; set; }
	public int exp { get; set; }
	public int lvUpgrade { get; set; }

	string saveKey { get { return "havegun" + id; } }

	public bool isHave() {
		return ES2.Exists(saveKey);
	}

	public void save() {
		ES2.Save(this, saveKey);
	}

	public void load() {
		haveguninfo sSave = ES2.Load<haveguninfo>(saveKey);
		level = sSave.level;
		exp = sSave.exp;
		lvUpgrade = sSave.lvUpgrade;
	}

	public void delete() {
		ES2.Delete(saveKey);
	}
}
