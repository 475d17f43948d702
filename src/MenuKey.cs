/// <summary>
/// Holds a menu key string that is trimmed whenever it is set and, for menu types that have
/// YouTube, replaced by the ID that FnCmsCommon.parseYoutubeID takes from it.
/// </summary>
public class MenuKey
{
    private string value = null;

    public MenuKey(int? value) : this(value.ToString(), null) { }
    public MenuKey(string value) : this(value, null) { }
    public MenuKey(int? value, MenuType menuType) : this(value.HasValue ? value.Value.ToString() : null, menuType) { }
    public MenuKey(string value, MenuType menuType)
    {
        setValue(value, menuType);
    }

    public string getValue()
    {
        return this.value;
    }

    public void setValue(string value)
    {
        setValue(value, null);
    }

    public void setValue(string value, MenuType menuType)
    {
        // The null-conditional trim lets a null value pass through as a null key.
        this.value = cleanKey(value?.Trim(), menuType);
    }

    public string toString()
    {
        return this.value;
    }

    public static string cleanKey(string key, MenuType menuType)
    {
        // Without a menu type the key is only trimmed.
        if (key == null || menuType == null)
        {
            return key;
        }

        // YouTube menu types keep the parsed ID instead of the raw key.
        if (menuType.haveYoutube())
        {
            return FnCmsCommon.parseYoutubeID(key);
        }
        else
        {
            return key?.Trim();
        }
    }
}
