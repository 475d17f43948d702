/// <summary>
/// Told when an effect ends.
/// </summary>
public interface JEffectListener
{
	bool onEffectStop(JEffect effect, string command);
}
