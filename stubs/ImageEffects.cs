// Stand-in for the Standard Assets' camera image effects: behaviours that draw nothing.
namespace UnityStandardAssets.ImageEffects
{
	public class BloomOptimized : UnityEngine.Behaviour
	{
		public float intensity = 0.75f;
	}

	public class ColorCorrectionCurves : UnityEngine.Behaviour { }

	public class VignetteAndChromaticAberration : UnityEngine.Behaviour { }
}
