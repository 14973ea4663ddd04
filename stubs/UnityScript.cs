// Stand-in for the Unity engine (not the engine itself): the namespace that src/level2VytahEnter.cs
// imports, of which it uses nothing.
namespace UnityScript.Lang {
	public static class Placeholder {
	}
}
