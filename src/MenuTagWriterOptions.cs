/// <summary>
/// How a talk-set or shadowing script is written, as the caller sets it.
/// </summary>
public class MenuTagWriterOptions
{
	/// <summary>
	/// SILENT plays an effect sound before the sentence is heard; SPEAK plays it at the record
	/// prompt.
	/// </summary>
	public enum ShadowingSound
	{
		SILENT,
		SPEAK
	}

	public float shortRate = 1f;
	public bool noSound;
	public bool save;
	public bool saveAll;
	public int maxShadowingCnt = 3;
	public ShadowingSound shadowingSound = ShadowingSound.SILENT;

	public float getShortRate() { return shortRate; }

	public bool isNoSound() { return noSound; }

	public bool supportSave() { return save; }

	/// <summary>
	/// The last item's save also writes the combined file.
	/// </summary>
	public bool supportSaveAll() { return saveAll; }

	public int getMaxShadowingCnt() { return maxShadowingCnt; }

	public ShadowingSound getShadowingSound() { return shadowingSound; }
}
