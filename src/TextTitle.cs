/*
 * Pairs a body text with an optional title. The one-argument constructor leaves the title null,
 * and clone builds a new instance from the same two string references.
 */
using System;

/**
 * テキストとタイトルを表します。
 */
public class TextTitle
{
  
  private string text;

  /** 本文テキストを取得します。 */
  public string getText()
  {
    return text;
  }

   /** 本文テキストを設定します。 */
  public void setText(string text)
  {
    this.text = text;
  }

  private string title;

  /** タイトルテキストを取得します。 */
  public string getTitle()
  {
    return title;
  }

  /** タイトルテキストを設定します。 */
  public void setTitle(string title)
  {
    this.title = title;
  }

  /** 本文テキストを指定してインスタンスを作成します。 */
  public TextTitle(string text): this(text, null)
  {

  }

  /** 本文テキスト、およびタイトルテキストを指定してインスタンスを作成します。 */
  public TextTitle(string text, string title)
  {
    this.text = text;
    this.title = title;
  }

  /** 妥当な値を持つならば *true* を返します。 */
  public Boolean isValid()
  {
    // Only the text is required; a null title still counts as valid.
    return text != null;
  }

  /**
	 * TextTitleオブジェクトを文字列表現に変換して返します。
	 */
  public override string ToString()
  {
    // A null field shows as empty here, because C# string concatenation treats null as an empty
    // string.
    return "TextTitle [text=" + text + ", title=" + title + "]";
  }

  /** クローン (複製) を返します。 */
  public TextTitle clone()
  {
    return new TextTitle(this.text, this.title);
  }
}
