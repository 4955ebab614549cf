// Stand-in for UnityScript's runtime helper UnityScript.Lang.UnityBuiltins: only parseFloat, as the scripts call it.
namespace UnityScript.Lang {
	public static class UnityBuiltins {
		public static float parseFloat(int value) => value;
		public static float parseFloat(float value) => value;
	}
}
