// Stand-in for the third-party ProceduralImage asset (rounded-corner UI images): the members TagImageObject uses. The
// modifiers only keep their radius; there is no rendering.
namespace UnityEngine.UI.ProceduralImage
{
	public class ProceduralImage : Image { }

	public abstract class ProceduralImageModifier : MonoBehaviour { }

	public class UniformModifier : ProceduralImageModifier
	{
		public float Radius { get; set; }
	}

	public class OnlyOneEdgeModifier : ProceduralImageModifier
	{
		public enum ProceduralImageEdge { Top }
		public float Radius { get; set; }
		public ProceduralImageEdge Side { get; set; }
	}

	public class FreeModifier : ProceduralImageModifier
	{
		public Vector4 Radius { get; set; }
	}
}
