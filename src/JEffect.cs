using UnityEngine;

/// <summary>
/// An effect running on a GameObject over frames. step() gets the ms since Init and says when the
/// effect is done; then the effect goes away and its listener is told.
/// </summary>
public abstract class JEffect : MonoBehaviour
{
	protected string effectName;
	private JEffectListener listener;
	private float elapsed;
	private bool finished;

	public JEffect withListener(JEffectListener listener)
	{
		this.listener = listener;
		return this;
	}

	public string getName() { return effectName; }

	public bool hasName(string name) { return effectName != null && effectName.Equals(name); }

	public bool isFinished() { return finished; }

	private void Update()
	{
		if (finished) return;
		elapsed += Time.deltaTime * 1000f;
		if (step(elapsed)) stop();
	}

	/** Moves the effect to ms after its start; true when it has ended. */
	protected abstract bool step(float ms);

	/** Ends the effect now and tells the listener. */
	public void stop()
	{
		if (finished) return;
		remove();
		if (listener != null) listener.onEffectStop(this, effectName);
	}

	/** Ends the effect without telling the listener. */
	public void remove()
	{
		finished = true;
		onStop();
		Destroy(this);
	}

	protected virtual void onStop() { }
}
