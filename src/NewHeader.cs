using System.Collections.Generic;
using System.Xml;

namespace DorlebexVoca.Manager
{
	/// <summary>
	/// Header of a request packet: its packet id and named values. A reply fills ServiceError.
	/// </summary>
	public class NewHeader
	{
		private string packet;
		private List<KeyValuePair<string, string>> values = new List<KeyValuePair<string, string>>();

		public ServiceError ServiceError;

		public NewHeader(string packet)
		{
			this.packet = packet;
		}

		public string getPacket()
		{
			return packet;
		}

		/// <summary>Adds a value sent with the request; a null value is left out.</summary>
		protected void put(string name, string value)
		{
			if (value != null) values.Add(new KeyValuePair<string, string>(name, value));
		}

		public void write(SimpleXMLWriter writer)
		{
			writer.StartTag("header");
			writer.AppendTag("packet", packet);
			foreach (KeyValuePair<string, string> pair in values) {
				writer.AppendTagWithCDATA(pair.Key, pair.Value);
			}
			writer.EndTag();
		}

		/// <summary>Reads the reply's error node (code, message); none leaves ServiceError null.</summary>
		public virtual void read(SimpleXMLReader reader, XmlNode headerNode)
		{
			XmlNode error = reader.getSubNode(headerNode, "error");
			ServiceError = error == null ? null : new ServiceError(reader.getString(error, "code"), reader.getString(error, "message"));
		}
	}
}
