/*
 * Extends NewHeader so that read, after the base header parse, keeps the reader and picks out the
 * user node and the couponinfo node list. The Get... helpers pass straight to that kept reader, so
 * they only work after read has run; before it the field is null and each helper throws.
 */
using System.Xml;

namespace DorlebexVoca.Manager
{
	/// <summary>
	/// Header whose reply carries a user node and coupon nodes, read through SimpleXMLReader.
	/// </summary>
	public class UserHeader : NewHeader
	{
		private SimpleXMLReader reader;

		public XmlNode UserNode;
		public XmlNodeList CouponNodeList;

		public UserHeader(string packet) : base(packet)
		{
		}

		public override void read(SimpleXMLReader reader, XmlNode headerNode)
		{
			base.read(reader, headerNode);
			this.reader = reader;
			UserNode = reader.getNode("user");
			CouponNodeList = reader.getNodeList("couponinfo");
		}

		public int? GetIntegerValue(XmlNode node, string tagname)
		{
			return reader.getInteger(node, tagname);
		}

		public string GetStringValue(XmlNode node, string tagname)
		{
			return reader.getString(node, tagname);
		}

		public bool? GetBooleanValue(XmlNode node, string tagname)
		{
			return reader.getBoolean(node, tagname);
		}

		public XmlNode GetChildNode(XmlNodeList list, int index)
		{
			// XmlNodeList.Item returns null for an index outside the list.
			return list.Item(index);
		}

		public XmlNode GetSubNode(XmlNode node, string tagname)
		{
			return reader.getSubNode(node, tagname);
		}
	}
}
