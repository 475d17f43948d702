/*
 * Holds a sound tag's URL list plus its delay, loop count, layer and the page to go to when
 * playback stops. URLs come from either constructor or from addUrl, and only addUrl skips nulls
 * and duplicates. The list is created lazily by makeUrls. Comparison, random choice and clone all
 * read the same list; clone copies it through addUrl and clones the delay, layer and stop page
 * objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Sound Tag
/// </summary>
public class TagSound : Tag
{
    public TagImage PairImage = null;

    /* loaded or not*/
    public bool Loaded = false;

    private List<string> urls;

    private Delay delay;

    /// <summary>
    /// Defaults to 1, and clone copies it even when unchanged.
    /// </summary>
    private int loopNum = 1;

    private NextPage stopNextPage;

    /// <summary>
    /// Keeps the caller's list itself, so later changes on either side are shared. A null list
    /// leaves urls null until addUrl creates one.
    /// </summary>
    public TagSound(List<string> urls)
    {
        this.urls = urls;
    }

    /// <summary>
    /// Adds every argument as given, including nulls and repeats. With no arguments the list is
    /// empty rather than null.
    /// </summary>
    public TagSound(params string[] urls)
    {
        makeUrls(urls.Length);
        foreach (string url in urls)
        {
            this.urls.Add(url);
        }
    }

    /// <summary>
    /// Creates the list only when it is missing. The length is an initial capacity, not a size.
    /// </summary>
    private List<string> makeUrls(int length)
    {
        if (this.urls == null)
        {
            this.urls = new List<string>(length);
        }
        return this.urls;
    }

    public TagSound addUrl(string url)
    {
        makeUrls(10);
        // Null and already-present URLs are ignored, so calling addUrl("a") twice leaves a single
        // "a".
        if (url != null && urls.IndexOf(url) < 0)
        {
            this.urls.Add(url);
        }

        return this;
    }

    public List<string> getUrls()
    {
        return urls;
    }

    public bool hasUrls()
    {
        return urls != null && urls.Count > 0;
    }

    public string getUrl(int idx)
    {
        if (urls == null || idx < 0 || idx >= urls.Count)
            return null;

        return urls[idx];
    }

    public string getUrlRandom()
    {
        if (urls == null || urls.Count == 0)
            return null;


        // Random.Range with int bounds excludes the maximum, so the index runs from 0 to Count -
        // 1.
        return urls[UnityEngine.Random.Range(0, urls.Count)];
    }

    public bool hasSameUrls(Tag tag)
    {
        if (!(tag is TagSound))
            return false;
        
        return hasSameUrls((TagSound)tag);
    }

    /// <summary>
    /// The comparison is order-sensitive: ["a","b"] and ["b","a"] differ. Two empty or null lists
    /// also count as different, and a null entry in this list makes the result false.
    /// </summary>
    public bool hasSameUrls(TagSound tagSound)
    {
        // judge to same urls
        if (tagSound == null || tagSound.urls == null || tagSound.urls.Count == 0
                || urls == null || urls.Count == 0)
        {
            return false;
        }
        else if (tagSound.urls.Count != this.urls.Count)
        {
            return false;
        }
        else
        {
            for (var i = 0; i < this.urls.Count; i++)
            {
                if (this.urls[i] == null ||
                        !this.urls[i].Equals(tagSound.urls[i]))
                {
                    return false;
                }
            }
        }

        return true;
    }

    public void setDelay(Delay delay)
    {
        this.delay = delay;
    }

    public void setDelay(int start, int end)
    {
        delay = new Delay(start, end);
    }

    public void setDelay(int start)
    {
        delay = new Delay(start);
    }

    public Delay getDelay()
    {
        return delay;
    }

    /// <summary>
    /// No delay reads as a start of 0. getDelayEnd does the same for the end.
    /// </summary>
    public int getDelayStart()
    {
        return delay == null ? 0 : delay.getStart();
    }

    public int getDelayEnd()
    {
        return delay == null ? 0 : delay.getEnd();
    }

    public void setLoopNum(int loopNum)
    {
        this.loopNum = loopNum;
    }

    public int getLoopNum() { return this.loopNum; }

    public void setStopNextPage(NextPage stopNextPage)
    {
        this.stopNextPage = stopNextPage;
    }

    public void setStopNextPage(string pageid, int delay)
    {
        setStopNextPage(new NextPage(pageid, delay));
    }

    public void setStopNextPage(string pageid, int delay, string targetGroup)
    {
        setStopNextPage(new NextPage(pageid, delay, targetGroup));
    }


    public NextPage getStopNextPage()
    {
        return this.stopNextPage;
    }

    public void setLayer(int layerNum)
    {
        setLayer(new Layer(layerNum));
    }

    /*
     * Fluent Interface
     */
    public TagSound withDelay(int start)
    {
        setDelay(new Delay(start));
        return this;
    }
    
    public TagSound withDelay(int start, int end)
    {
        setDelay(new Delay(start, end));
        return this;
    }

    public TagSound withDelay(Delay delay) 
    {
        setDelay(delay);
        return this;
    }

    public TagSound withLoopNum(int loopNum)
    {
        setLoopNum(loopNum);
        return this;
    }

    public TagSound withStopNextPage(NextPage stopNextPage)
    {
        setStopNextPage(stopNextPage);
        return this;
    }

    /// <summary>
    /// A stop page with a delay of 0.
    /// </summary>
    public TagSound withStopNextPage(string pageid)
    {
        setStopNextPage(pageid, 0);
        return this;
    }

    public TagSound withStopNextPage(string pageid, int delay)
    {
        setStopNextPage(pageid, delay);
        return this;
    }

    public TagSound withLayer(int layer)
    {
        setLayer(layer);
        return this;
    }
    
    public override string ToString()
    {
        return typeof(TagSound).Name + " [urls=" + string.Join(",", this.urls) + "]";
    }

    /// <summary>
    /// The copy is built through addUrl, so nulls and duplicates in the source are dropped.
    /// PairImage and Loaded are not copied.
    /// </summary>
    public override object clone()
    {
        TagSound copy = new TagSound();

        for (var i = 0; i < this.urls.Count; i++)
        {
            copy.addUrl(urls[i]);
        }

        if (ID != null)
        {
            copy.setID(ID);
        }

        if (bindID != null)
        {
            copy.setBindID(bindID);
        }

        // Delay, layer and stop page are passed through their own clone methods instead of being
        // shared by reference.
        if (delay != null)
        {
            copy.setDelay(delay.clone());
        }

        copy.setLoopNum(getLoopNum());

        if (layer != null)
        {
            copy.setLayer(layer.clone());
        }

        if (getStopNextPage() != null)
        {
            copy.setStopNextPage(stopNextPage.clone());
        }

        return copy;
    }

    /// <summary>
    /// The tag is valid once there is at least one URL, even a null one.
    /// </summary>
    public override bool isValid()
    {
        return urls != null && urls.Count > 0;
    }
}
