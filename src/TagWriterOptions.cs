/// <summary>
/// How a lesson script is written, as the caller sets it: UI language, closing title, the rate
/// every wait is multiplied by (below 1 is short mode, where voices become a tick), automated
/// answers, the collocation cap (0 or less: none), no browse stops, floating items.
/// </summary>
public class TagWriterOptions
{
	/// <summary>
	/// Scripts started from the study-check screen; compared by reference.
	/// </summary>
	public static readonly TagWriterOptions FROM_STUDYCHECK = new TagWriterOptions();

	public bool korean = true;
	public string label;
	public float shortRate = 1f;
	public bool automation;
	public int maxConCnt;
	public bool withoutStop;
	public bool floating;
	private int seq = 0;

	public bool isKorean() { return korean; }

	public string getLabel() { return label; }

	public bool isShort() { return shortRate < 1f; }

	public float getShortRate() { return shortRate; }

	public bool IsAutomation() { return automation; }

	public int nextSeq() { return seq++; }

	public int getMaxConCnt() { return maxConCnt; }

	public bool isWithoutStop() { return withoutStop; }

	public bool IsFloating() { return floating; }
}
