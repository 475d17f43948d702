namespace Libs
{
	/// <summary>
	/// Vertical anchor of an item: the direction is -1 for TOP, 0 for MIDDLE, +1 for BOTTOM
	/// (tag and screen y grow downwards, as Util.SetLocalPosition takes them).
	/// </summary>
	public class Valign
	{
		public static readonly Valign TOP = new Valign("TOP", -1);
		public static readonly Valign MIDDLE = new Valign("MIDDLE", 0);
		public static readonly Valign BOTTOM = new Valign("BOTTOM", 1);

		private readonly string name;
		private readonly int direction;

		private Valign(string name, int direction)
		{
			this.name = name;
			this.direction = direction;
		}

		public string getName() { return name; }

		public int getDirection() { return direction; }

		/** The instance with that name (case-insensitive), or null. */
		public static Valign valueOf(string name)
		{
			foreach (Valign v in new Valign[] { TOP, MIDDLE, BOTTOM })
			{
				if (v.name.Equals(name, System.StringComparison.OrdinalIgnoreCase)) return v;
			}
			return null;
		}
	}
}
