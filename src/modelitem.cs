using UnityEngine;

public class modelitem {

	public modelitem(){
	}

	/// <summary>
	/// 商品名取得
	/// </summary>
	public string name {
		get;
		set;
	}

	/// <summary>
	/// 商品画像
	/// </summary>
	public string icon {
		get;
		set;
	}

	/// <summary>
	/// 数量
	/// </summary>
	public int count {
		get;
		set;
	}

	/// <summary>
	/// 書く種貨幣名.
	/// </summary>
	public string moneytype {
		get;
		set;
	}

	/// <summary>
	/// 値段
	/// </summary>
	public int money {
		get;
		set;
	}
}
