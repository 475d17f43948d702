namespace Libs
{
	/// <summary>
	/// Horizontal anchor of an item: the direction is -1 for LEFT, 0 for CENTER, +1 for RIGHT.
	/// </summary>
	public class Halign
	{
		public static readonly Halign LEFT = new Halign("LEFT", -1);
		public static readonly Halign CENTER = new Halign("CENTER", 0);
		public static readonly Halign RIGHT = new Halign("RIGHT", 1);

		private readonly string name;
		private readonly int direction;

		private Halign(string name, int direction)
		{
			this.name = name;
			this.direction = direction;
		}

		public string getName() { return name; }

		public int getDirection() { return direction; }

		/** The instance with that name (case-insensitive), or null. */
		public static Halign valueOf(string name)
		{
			foreach (Halign h in new Halign[] { LEFT, CENTER, RIGHT })
			{
				if (h.name.Equals(name, System.StringComparison.OrdinalIgnoreCase)) return h;
			}
			return null;
		}
	}
}
