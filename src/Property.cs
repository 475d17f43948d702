/*
 * A pair of name and value
 * Dorlebex script property has a name-value pair.
 */
public class Property
{

    private string name, value;

    public string getName()
    {
        return name;
    }

    public void setName(string name)
    {
        this.name = name;
    }

    public string getValue()
    {
        return value;
    }

    public void setValue(string value)
    {
        this.value = value;
    }

    public Property(string name, string value)
    {
        this.name = name;
        this.value = value;
    }

    /// <summary>
    /// Lowercase toString does not override object.ToString, so string conversion does not use this
    /// format.
    /// </summary>
    public string toString()
    {
        return name + "=" + value;
    }
}
