// Stand-in for the UnbiasedTime plug-in: the machine's own clock.
public class UnbiasedTime {
	public static UnbiasedTime Instance { get; } = new UnbiasedTime();

	public System.DateTime Now() { return System.DateTime.Now; }
}
