/// <summary>
/// Base of every script tag: its own id, the id it binds to and its drawing layer.
/// </summary>
public abstract class Tag
{
	protected string ID;
	protected string bindID;
	protected Layer layer;

	public void setID(string id)
	{
		this.ID = id;
	}

	public string getID()
	{
		return ID;
	}

	public void setBindID(string id)
	{
		this.bindID = id;
	}

	public string getBindID()
	{
		return bindID;
	}

	public void setLayer(Layer layer)
	{
		this.layer = layer;
	}

	public Layer getLayer()
	{
		return layer;
	}

	/** A copy of the tag; this base copy shares the objects its fields hold. */
	public virtual object clone()
	{
		return MemberwiseClone();
	}

	/** Tells whether the tag is worth writing and playing. */
	public abstract bool isValid();
}
