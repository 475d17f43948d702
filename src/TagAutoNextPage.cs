/*
 * Holds a target page ID and a wait before moving, for a tag that moves to that page. withDelay
 * and withID change this instance in place and return it, so calls can be chained. clone copies
 * the page ID and the delay, plus the inherited ID and bindID when they are set.
 */
using System;

/**
 * 一定時間後に個別IDを指定してページへ移動するタグです。
 */
public class TagAutoNextPage : Tag
{

  private string pageid;

  /// <summary>
  /// Milliseconds to wait before moving; the one-argument constructor sets 0.
  /// </summary>
  private int delay;

  /** 移動する個別IDを指定してインスタンスを作成します。  */
  public TagAutoNextPage(string pageid) : this(pageid, 0)
  {
    
  }

  /** 移動する個別ID、および移動するまでの秒数を指定し、インスタンスを作成します。  */
  public TagAutoNextPage(string pageid, int delay)
  {
    this.pageid = pageid;
    this.delay = delay;
  }

  /** 移動するまでの待ち時間を変更します。 */
  public TagAutoNextPage withDelay(int delay)
  {
    this.delay = delay;
    return this;
  }

  /** 移動する個別IDを返します。*/
  public string getPageid()
  {
    return this.pageid;
  }

/** 移動するまでの待ち時間を返します。*/
public int getDelay()
  {
    return this.delay;
  }

  /** タグのIDを設定し、このインスタンスを返します。 */
  public TagAutoNextPage withID(string ID)
  {
    this.ID = ID;
    return this;
  }

  /**
	 * TagAutoNextPageオブジェクトを文字列表現に変換して返します。
	 */

  public override string ToString()
  {
    return "TagAutoNextPage [pageid=" + pageid + ", delay=" + delay + "]";
  }

  /** クローン (複製) を返します。 */
  public override Object clone()
  {
    TagAutoNextPage result = new TagAutoNextPage(this.pageid, this.delay);
    // ID and bindID are copied only when non-null, so unset values stay as the new instance
    // already has them.
    if (ID != null)
    {
      result.setID(this.ID);
    }
    if (bindID != null)
    {
      result.setBindID(this.bindID);
    }
    return result;
  }

  /// <summary>
  /// Validity depends only on pageid; any delay, including zero or a negative value, is accepted.
  /// </summary>
  public override Boolean isValid()
  {
    return pageid != null;
  }
}
