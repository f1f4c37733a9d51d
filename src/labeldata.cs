/// <summary>
/// Declares an empty class with no members at all.
/// </summary>
public class labeldata {
}
