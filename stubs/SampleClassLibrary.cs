// Stand-in for SampleClassLibrary: nothing of it is used; the namespace only satisfies the usings.
// A namespace with no type does not reach another assembly, so it holds one empty internal class.
namespace SampleClassLibrary {
	internal static class placeholder { }
}
