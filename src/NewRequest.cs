using System.Xml;
using UnityEngine;

namespace DorlebexVoca.Manager
{
	/// <summary>
	/// Request envelope: &lt;request&gt;&lt;header&gt;…&lt;/header&gt;&lt;/request&gt;. The reply is
	/// &lt;response&gt; with a header (packet, error code and message) and the packet's own nodes.
	/// </summary>
	public class NewRequest
	{
		public NewHeader header;

		public NewRequest(NewHeader header)
		{
			this.header = header;
		}

		public string toXml()
		{
			SimpleXMLWriter writer = new SimpleXMLWriter();
			writer.StartTag("request");
			header.write(writer);
			writer.EndTagAll();
			return writer.ToString();
		}

		/// <summary>
		/// Fills the header from the reply. A reply for another packet replaces it with a plain
		/// NewHeader; an unreadable one with a NewHeader without ServiceError.
		/// </summary>
		public void fromXml(string xml)
		{
			SimpleXMLReader reader;
			try {
				reader = new SimpleXMLReader(xml);
			} catch (XmlException e) {
				Debug.LogError("NewRequest.fromXml " + e.Message);
				header = new NewHeader(null);
				return;
			}
			XmlNode headerNode = reader.getNode("header");
			string packet = reader.getString(headerNode, "packet");
			if (packet != header.getPacket()) {
				header = new NewHeader(packet);
			}
			header.read(reader, headerNode);
		}
	}
}
