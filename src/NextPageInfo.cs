/*
 * Holds a fixed page target made of a page id, a next flag and a clear flag, with a validity check
 * and a printable form.
 */
using System;

public class NextPageInfo
{
    readonly string pageid;
    readonly bool isNext;
    readonly bool isClear;

    public NextPageInfo(NextPage nextPage, Boolean isNext) : this(nextPage.getPageid(), isNext)
    {
    }

    /// <summary>
    /// The clear flag defaults to false.
    /// </summary>
    public NextPageInfo(string pageid, Boolean isNext) : this(pageid, isNext, false)
    {
    }

    public NextPageInfo(string pageid, Boolean isNext, Boolean isClear)
    {
        this.pageid = pageid;
        this.isNext = isNext;
        this.isClear = isClear;
    }

    public string getPageID()
    {
        return pageid;
    }

    public Boolean IsNext()
    {
        return isNext;
    }

    public Boolean isValid()
    {
        // A null, empty or whitespace-only id is invalid, so "  " trims to "" and fails.
        return (pageid != null && !pageid.Trim().Equals(""));
    }

    public Boolean IsClear()
    {
        return isClear;
    }

    public override string ToString()
    {
        // The clear part appears only when it is true.
        return "pageID=" + pageid + ", isNext=" + isNext + (isClear ? ", isClear=" + isClear : "");
    }
}
