/*
 * Builds a TagConfig from the ALERT, AUTO_PASS_PAGE, AUTO_PILE and DELETE properties. Each
 * optional part is applied only when its maker returns non-null, so absent properties leave
 * TagConfig's own settings untouched.
 */
using System.Collections.Generic;

public class TagConfigReader : TagReader
{

    public TagConfigReader(string root)
        : base(root)
    {
    }

    public override string getTagName()
    {
        return "CONFIG";
    }

    public override Tag loadTag()
    {
        TextTitle msgbox = makeTextTitle(getValue("ALERT"));
        AutoPassPage autoPassPage = makeAutoPassPage(getValue("AUTO_PASS_PAGE"));
        bool autoPile = getValueBoolean("AUTO_PILE");

        List<string> deleteList = getValueList("DELETE");

        TagConfig retval = new TagConfig();

        if (msgbox != null)
        {
            retval.setAlert(msgbox);
        }

        if (autoPassPage != null)
        {
            retval.setAutoPassPage(autoPassPage);
        }

        // A bool cannot be null, so AUTO_PILE is always written.
        retval.setAutoPile(autoPile);

        if (deleteList != null)
        {
            retval.setDeleteList(deleteList);
        }

        loaded = true;

        return retval;
    }
}
