/*
 * Plain data holder with a name, a count, a string money field and an integer price.
 */
using UnityEngine;

public class modellife {
	public modellife () {
	}

	public string name {
		get;
		set;
	}

	public int count {
		get;
		set;
	}

	public string money {
		get;
		set;
	}

	public int price {
		get;
		set;
	}
}
