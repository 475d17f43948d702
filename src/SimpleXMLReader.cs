using UnityEngine;
using System.Xml;
using System.Collections.Generic;

/// <summary>
/// 간단한 출력만 처리하는 XML Reader
/// 하위 노드가 있는건 처리하지 못함
/// </summary>
public class SimpleXMLReader
{
	private XmlDocument		doc;
	
	/// <summary>
	/// A null string leaves an empty document, so every lookup returns an empty list or null.
	/// </summary>
	public SimpleXMLReader(string str)
	{
		Debug.Log ("SimpleXmlReader().. str=>\r\n"+str);
		doc = new XmlDocument();
		// External entities and DTDs are not fetched while parsing.
		doc.XmlResolver = null;
		if (str != null) {
			// Leading whitespace before the XML declaration would make LoadXml throw, hence the
			// Trim.
			doc.LoadXml(str.Trim());
		}
	}

	/// <summary>
	/// 최초로 한번만 호출한다.
	/// </summary>
	public XmlNodeList getNodeList(string tagname)
	{
		return doc.GetElementsByTagName(tagname);
	}

	/// <summary>
	/// 최초로 한번만 호출한다.
	/// </summary>
	public XmlNode getNode(string tagname)
	{
		XmlNodeList nodeList = getNodeList(tagname);
		if (nodeList == null || nodeList.Count <= 0) return null;
		return nodeList.Item(0);
	}

	/// <summary>
	/// 속성값 가져오기. String
	/// </summary>
	public string getAttributeString(XmlNode node, string attname)
	{
		// Throws if node is null.
		if (node.Attributes.Count > 0) {
			XmlNode item = node.Attributes.GetNamedItem(attname);
			if (item != null) {
				return item.Value;
			}
		}
		return null;
	}

	/// <summary>
	/// 속성값 가져오기. int
	/// </summary>
	public int? getAttributeInteger(XmlNode node, string attname)
	{
		string str = getAttributeString(node, attname);
		if (str == null) return null;
		int i;
		try {
			// Text that is not a number gives 0, not null, unlike getInteger; an overflowing value
			// still throws.
			i = int.Parse(str);
		} catch (System.FormatException) {
			return 0;
		}
		return i;
	}

	
	/// <summary>
	/// 속성값 가져오기. Boolean
	/// </summary>
	public bool? getAttributeBoolean(XmlNode node, string attname)
	{
		string str = getAttributeString(node, attname);
		if (str == null) return null;
		str = str.Trim().ToLower();
		// Only "true" in any case gives true; every other present value gives false.
		return str.Equals("true");
	}

	public XmlNodeList getNodeList(XmlNode node, string tagname)
	{
		if (node == null) return null;
		// A non-element node makes the cast null and the call throws.
		return (node as XmlElement).GetElementsByTagName(tagname);
	}
	
	/// <summary>
	/// 값 가져오기.
	/// </summary>
	public string getString(XmlNode node, string tagname)
	{
		if (node != null && node.NodeType == XmlNodeType.Element) {
			// Only the first matching descendant at any depth is used, and only its first child
			// node's value is returned; an element with no content gives null.
			XmlElement element = (node as XmlElement).GetElementsByTagName(tagname).Item(0) as XmlElement;
			if (element != null) {
				XmlNodeList childNodeList = element.ChildNodes;
				if (childNodeList != null) {
					XmlNode childNode = childNodeList.Item(0);
					if (childNode != null) {
						return childNode.Value;
					}
				}
			}
		}
		return null;
	}

	/// <summary>
	/// 자손 노드 리스트 가져오기
	/// </summary>
	public XmlNodeList getSubNodeList(XmlNode node, string tagname)
	{
		if (node == null) return null;
		return (node as XmlElement).GetElementsByTagName(tagname);
	}

	public XmlNodeList getSubNodeList(XmlNode node, string tagName, string subTagName)
	{
		XmlNode subNode = getSubNode(node, tagName);
		if (subNode == null) return null;
		return getSubNodeList(subNode, subTagName);
	}
	
	/// <summary>
	/// 자손 노드 가져오기
	/// </summary>
	public XmlNode getSubNode(XmlNode node, string tagname)
	{
		XmlNodeList nodeList = getSubNodeList(node, tagname);
		if (nodeList == null || nodeList.Count <= 0) return null;
		return nodeList.Item(0);
	}
	
	/// <summary>
	/// 값 가져오기. Int
	/// </summary>
	public int? getInteger(XmlNode node, string tagname)
	{
		string str = getString(node, tagname);
		if (str == null) return null;
		// A letter O is read as zero.
		if (str.Equals("O") || str.Equals("o")) return 0;		// O 는 allow 로 간주함.
		int i;
		try {
			// An overflowing number throws OverflowException, which is not caught here.
			i = int.Parse(str.Trim());
		} catch (System.FormatException) {
			return null;
		}
		return i;
	}

	/// <summary>
	/// 값 가져오기. Float
	/// </summary>
	public float? getFloat(XmlNode node, string tagname)
	{
		string str = getString(node, tagname);
		if (str == null) return null;
		if (str.Equals("O") || str.Equals("o")) return 0;		// O 는 allow 로 간주함.
		float f;
		try {
			// The server writes a dot as the decimal separator, whatever the device's culture.
			f = float.Parse(str.Trim(), System.Globalization.CultureInfo.InvariantCulture);
		} catch (System.FormatException) {
			return null;
		}
		return f;
	}
	
	/// <summary>
	/// 값 가져오기. Boolean
	/// </summary>
	public bool? getBoolean(XmlNode node, string tagname)
	{
		string str = getString(node, tagname);
		if (str == null) return null;
		str = str.Trim().ToLower();
		// "y" also counts as true, unlike getAttributeBoolean.
		return str.Equals("true") || str.Equals("y");		// y 는 인정.
	}

	/// <summary>
	/// 값 리스트 가져오기. String
	/// 하위 노드가 있을때, 리스트에 담는다.
	/// 값 리스트가 없을 경우. 리턴 Count 는 0 이다.
	/// 태그의 자식으로 들어있는 문자렬이 리스트가 된다. 
	/// </summary>
	public List<string> getStringList(XmlNode node, string tagname)
	{
		// Null for a missing or non-element node, but an empty list when no tag matches.
		if (node == null || node.NodeType != XmlNodeType.Element) return null;
		List<string> list = new List<string>();
		XmlNodeList nodeList = (node as XmlElement).GetElementsByTagName(tagname);
		for (int i=0; i<nodeList.Count; i++) {
			XmlElement element = nodeList.Item(i) as XmlElement;
			if (element != null) {
				XmlNodeList childNodeList = element.ChildNodes;
				if (childNodeList != null) {
					XmlNode childNode = childNodeList.Item(0);
					if (childNode != null) {
						// Matching elements with no content are skipped, so the list may be
						// shorter than the match count.
						list.Add(childNode.Value);
					}
				}
			}
		}
		return list;
	}

	/// <summary>
	/// 값 리스트 가져오기. String
	/// 하위 노드가 있을때, 리스트에 담는다.
	/// 값 리스트가 없을 경우. 리턴 Count 는 0 이다.
	/// 태그의 자식으로 들어있는 문자렬이 리스트가 된다. 
	/// </summary>
	public List<string> getSubStringList(XmlNode node, string tagName, string subTagName)
	{
		XmlNode subNode = getSubNode(node, tagName);
		if (subNode == null) return null;
		return getStringList(subNode, subTagName);
	}
	
}
