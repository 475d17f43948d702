namespace Libs
{
	/// <summary>
	/// Horizontal and vertical anchor together; a missing part is CENTER or MIDDLE.
	/// </summary>
	public class Align
	{
		private Halign halign;
		private Valign valign;

		public Align(Halign halign, Valign valign)
		{
			this.halign = halign ?? Halign.CENTER;
			this.valign = valign ?? Valign.MIDDLE;
		}

		public Halign getHalign() { return halign; }

		public Valign getValign() { return valign; }
	}
}
