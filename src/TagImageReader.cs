/*
 * Converts an IMAGE tag line and its properties into a TagImage. loadTag first reads every known
 * property through the base class's makers and getters. It then builds the tag from the root value
 * and applies each property only when present, so a missing property leaves the TagImage's own
 * setting untouched. The two public helpers look only at the CLICKABLE property.
 */
using System;
using System.Collections.Generic;

public class TagImageReader : TagReader
{

    public const string SPECIAL_RECORD = "$RECORD";
    public const string SPECIAL_RECORD_PLAY = "$RECORD_PLAY";

    public TagImageReader(string root)
        : base(root)
    {
    }

    /// <summary>
    /// Returns the sub-value at index 3 of CLICKABLE, that is, its fourth item.
    /// </summary>
    public string pickClickable_error()
    {
        return getValue("CLICKABLE", 3);
    }

    /// <summary>
    /// True only when that fourth item exists and is not empty.
    /// </summary>
    public bool isValidClickableError()
    {
        string errmsg = pickClickable_error();
        return errmsg != null && !errmsg.Equals("");
    }

    public override string getTagName()
    {
        return "IMAGE";
    }


    public override Tag loadTag()
    {
        string id = getValue("ID");
        string bindID = getValue("BIND_ID");
        // The root value goes through makeList to form the TagImage's value array.
        string[] value = makeList(getRoot());
        Libs.Align align = makeAlign(getValue("ALIGN"));
        float? angle = getValueFloat("ANGLE", DefaultInt.ZERO);
        int? border = getValueInt("BORDER", 0, DefaultInt.ZERO);
        NextPage clickPage = makeNextPage(getValue("CLICK_PAGE"));
        string[] clickMedias = makeList(getValue("CLICK_MEDIAS"));
        // CLICKABLE is read whole here as a Condition, and by index in pickClickable_error.
        Condition clickable = makeCondition(getValue("CLICKABLE"));
        List<SetVar> clickSetvar = makeClickSetvarList(getValueList("CLICK_SETVAR"));
        bool selected = getValueBoolean("SELECTED");
        Delay delay = makeDelay(getValue("DELAY"));
        Extension extension = makeExtension(getValue("EXTENSION"));
        string imageInputMode = getValue("INPUT_MODE");
        NextPage inputNextPage = makeNextPage(getValue("INPUT_NEXT_PAGE"));
        List<Effect> effectList = makeEffectList(getValueList("EFFECT"));
        Font font = makeFont(getValue("FONT"));
        List<Group> mediaGroup = makeGroupList(getValueList("GROUP"));
        Label label = makeLabel(getValue("LABEL"));
        Libs.Align labelAlign = makeAlign(getValue("LABEL_ALIGN"));
        Layer layer = makeLayer(getValue("LAYER"));
        NextPage imageNextPage = makeNextPage(getValue("MEDIA_NEXT_PAGE"));
        TextTitle msgbox = makeTextTitle(getValue("MSGBOX"));
        Position position = makePosition(getValue("POSITION"));

        TagImage tag = new TagImage(value);
        if (id != null) tag.setID(id);
        if (bindID != null) tag.setBindID(bindID);
        if (align != null) tag.setAlign(align);
        if (angle != null) tag.setAngle(angle);
        // Null is filtered out first, so the cast from int? cannot throw.
        if (border != null) tag.setBorder((int)border);
        if (clickPage != null) tag.setClickPage(clickPage);
        if (clickMedias != null) tag.setClickMedias(clickMedias);
        if (clickable != null) tag.setClickable(clickable);
        if (clickSetvar != null) tag.setClickSetVars(clickSetvar);
        // Only true is written. A SELECTED value of false, or no SELECTED at all, leaves
        // TagImage's default in place.
        if (selected) tag.setSelected(selected);
        if (delay != null) tag.setDelay(delay);
        if (extension != null) tag.setExtension(extension);
        if (imageInputMode != null) tag.setInputMode(imageInputMode);
        if (inputNextPage != null) tag.setInputNextPage(inputNextPage);
        if (effectList != null) tag.setEffectList(effectList);
        if (font != null) tag.setFont(font);
        // Groups are applied with withGroupList, the only fluent call in this list, and its return
        // value is discarded.
        if (mediaGroup != null) tag.withGroupList(mediaGroup);
        if (label != null) tag.setLabel(label);
        if (labelAlign != null) tag.setLabelAlign(labelAlign);
        if (layer != null) tag.setLayer(layer);
        if (imageNextPage != null) tag.setMediaNextPage(imageNextPage);
        if (msgbox != null) tag.setMsgbox(msgbox);
        if (position != null) tag.setPosition(position);


        // Marks the reader as consumed once the tag exists.
        loaded = true;

        return tag;
    }
}
