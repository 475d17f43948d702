/*
 * Builds an XML document as text in memory, starting from the UTF-8 declaration. StartTag and
 * EndTag keep a stack of open element names, and its depth sets the tab indent. Elements with
 * attributes follow their own path: StartTagWithAttribute opens one, AppendAttribute adds
 * name="value" pairs, and EndTagWithAttribute closes it. Only one such element is open at a time;
 * its name is kept in tagWithAttribute. ToString returns the text built so far.
 */
using UnityEngine;
using System.Text;
using System.Collections.Generic;
using System.Security;


/// <summary>
/// 간단한 출력만 처리하는 XML Writer
/// </summary>
public class SimpleXMLWriter
{
	private const string newLine = "\r\n";
	private const string xmlTag = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>\r\n";
	private const char tab = '\t';
	
	private StringBuilder			stringBuilder;
	private string					indent;
	private string					tagWithAttribute;
	private Stack<string>			tagStack;
	
	
	
	public SimpleXMLWriter()
	{
		stringBuilder = new StringBuilder(xmlTag);
		indent = tagWithAttribute = "";
		tagStack = new Stack<string>();
	}
	
	/// <summary>
	/// 하위 태그를 가지고 있는 태그 시작
	/// </summary>
	public void StartTag(string tagName)
	{
		stringBuilder.Append(indent + "<" + tagName + ">\r\n");
		tagStack.Push(tagName);
		// Indent depth equals the number of open tags, so after two StartTag calls children get
		// two tabs.
		indent = new string(tab, tagStack.Count);
	}
	
	/// <summary>
	/// 하위 태그를 가지고 있는 태그를 끝낸다.
	/// </summary>
	public void EndTag()
	{
		if (tagStack.Count > 0) {
			// Computed before Pop so the closing tag lines up with its opening: with two open tags
			// it gets one tab.
			indent = new string(tab, tagStack.Count - 1);
			stringBuilder.Append(indent + "</" + tagStack.Pop() + ">\r\n");
		}
	}
	
	/// <summary>
	/// 태그 끝낸다. 닫는 태그에 도달하거나, 태그 명을 지정하면 지정 태그를 만날 때까지 계속 닫는다.
	/// </summary>
	public void EndTagAll(string tagName = null)
	{
		if (!string.IsNullOrEmpty(tagWithAttribute)) {
			EndTagWithAttribute();
		}
		
		while(tagStack.Count > 0) {
			indent = new string(tab, tagStack.Count - 1);
			string tag = tagStack.Pop();
			stringBuilder.Append(indent + "</" + tag + ">\r\n");
			// A null or unmatched tagName closes every open tag; a matching name stops after
			// closing that tag itself.
			if (tag == tagName) {
				break;
			}
		}
	}
	
	public void AppendTag(string tagName, object value)
	{
		// value must not be null; ToString is called on it directly, and the text is escaped.
		stringBuilder.Append(indent + "<" + tagName + ">" + SecurityElement.Escape(value.ToString()) + "</" + tagName + ">\r\n");
	}

	/// <summary>
	/// CDATA를 추가한다.
	/// </summary>
	public void AppendTagWithCDATA(string tagName, object value)
	{
		// The value goes inside CDATA unescaped.
		stringBuilder.Append(indent + "<" + tagName + "><![CDATA[" + value.ToString() + "]]></" + tagName + ">\r\n");
	}

	public void StartTagWithAttribute(string tagName)
	{
		if (!string.IsNullOrEmpty(tagWithAttribute)) {
			EndTagWithAttribute();
		}
		// The opening tag is left unterminated so attributes can follow; the stored name lets
		// EndTagWithAttribute write the matching close.
		stringBuilder.Append(indent + "<" + (tagWithAttribute = tagName));
	}
	
	public void AppendTagWithAttribute(string tagName, Dictionary<string, object> attributes, object value = null)
	{
		StartTagWithAttribute(tagName);
		foreach (KeyValuePair<string, object> pair in attributes) {
			AppendAttribute(pair.Key, pair.Value);
		}
		EndTagWithAttribute(value);
	}
	
	public void AppendTagWithAttribute(string tagName, string attributeName, object attributeValue, object value = null)
	{
		StartTagWithAttribute(tagName);
		// The three-argument AppendAttribute also closes the element, so no separate
		// EndTagWithAttribute call is needed.
		AppendAttribute(attributeName, attributeValue, value);
	}
	
	public void AppendAttribute(Dictionary<string, object> attributes)
	{
		foreach (KeyValuePair<string, object> pair in attributes) {
			AppendAttribute(pair.Key, pair.Value);
		}
	}
	
	public void AppendAttribute(string localName, object value)
	{
		stringBuilder.Append(" " + localName + "=\"" + SecurityElement.Escape(value.ToString()) + "\"");
	}
	
	public void AppendAttribute(string localName, object value, object tagValue)
	{
		AppendAttribute(localName, value);
		EndTagWithAttribute(tagValue);
	}
	
	public void EndTagWithAttribute(object value = null)
	{
		// A null value gives a self-closing tag such as <a x="1"/>; otherwise the result is <a
		// x="1">v</a>.
		stringBuilder.Append((value == null ? "/>" : ">" + SecurityElement.Escape(value.ToString()) + "</" + tagWithAttribute + ">") + newLine);
		// An empty name marks that no attribute element is open, so StartTagWithAttribute and
		// EndTagAll won't close it twice.
		tagWithAttribute = "";
	}

	public override string ToString() 
	{
		return stringBuilder.ToString();
	}
	
}
