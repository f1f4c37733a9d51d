/// <summary>
/// Holds one page's name with arrays of button strings and label data.
/// </summary>
public class modelpage {
	public string[] btn {
		get;
		set;
	}

	public labeldata[] label {
		get;
		set;
	}

	public string page {
		get;
		set;
	}

	public modelpage () {

	}
}
