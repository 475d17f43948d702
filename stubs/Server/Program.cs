// Stand-in for the app's server: answers the XML packets the client posts (NewRequest: <request><header><packet>…).
// M03 logs in a Google identity (by email; a new email gets a new useridx, kept while the program runs) or a group account
// (id and password checked); C01 records a purchase, always answered as not paid. Accounts come from accounts.xml.
// Listens on VOCA_SERVER_URL (default http://127.0.0.1:8765/).
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml.Linq;

static class Program
{
	static XElement accounts;

	static void Main()
	{
		accounts = XElement.Load(Path.Combine(AppContext.BaseDirectory, "accounts.xml"));
		string url = Environment.GetEnvironmentVariable("VOCA_SERVER_URL") ?? "http://127.0.0.1:8765";
		HttpListener listener = new HttpListener();
		listener.Prefixes.Add(url.TrimEnd('/') + "/");
		listener.Start();
		Console.WriteLine("Server stand-in listening on " + url);
		while (true) {
			HttpListenerContext context = listener.GetContext();
			string body = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
			XElement reply;
			try {
				reply = answer(XElement.Parse(body).Element("header"));
			} catch (Exception e) {
				reply = response(null, "900", "Bad request: " + e.Message);
			}
			byte[] bytes = Encoding.UTF8.GetBytes(reply.ToString());
			context.Response.ContentType = "text/xml; charset=utf-8";
			context.Response.OutputStream.Write(bytes, 0, bytes.Length);
			context.Response.Close();
		}
	}

	static XElement answer(XElement header)
	{
		string packet = (string)header.Element("packet");
		if (packet == "C01") return response(packet, "402", "Not paid: the purchase " + (string)header.Element("orderid") + " was not verified.");
		if (packet != "M03") return response(packet, "900", "Unknown packet " + packet + ".");
		string id = (string)header.Element("id");
		XElement account;
		if (id != null) {
			account = accounts.Elements("group").FirstOrDefault(g => (string)g.Attribute("id") == id);
			if (account == null) return response(packet, "202", "No such id: " + id + ".");
			if ((string)account.Attribute("password") != (string)header.Element("password")) return response(packet, "301", "Wrong password.");
		} else {
			string email = (string)header.Element("email");
			account = accounts.Elements("user").FirstOrDefault(u => (string)u.Attribute("email") == email);
			if (account == null) {
				int useridx = accounts.Elements().Max(a => (int)a.Attribute("useridx")) + 1;
				account = new XElement("user", new XAttribute("email", email), new XAttribute("useridx", useridx),
					new XAttribute("name", (string)header.Element("name") ?? ""), new XAttribute("icon", (string)header.Element("icon") ?? ""),
					new XAttribute("is_teacher", "false"), new XAttribute("ssid", ""));
				accounts.Add(account);
			}
		}
		XElement reply = response(packet, "100", "OK");
		reply.Add(new XElement("user", new[] { "useridx", "name", "icon", "is_teacher", "ssid" }.Select(n => new XElement(n, (string)account.Attribute(n)))));
		// Left days count from today to the coupon's end date.
		reply.Add(new XElement("coupons", account.Elements("coupon").Select(c => new XElement("couponinfo",
			new XElement("coupon_cover_range", (string)c.Attribute("range")),
			new XElement("coupon", new XElement("cpn_name", (string)c.Attribute("name")), new XElement("cpn_enddate", (string)c.Attribute("enddate")),
				new XElement("cpn_leftdat", (DateTime.Parse((string)c.Attribute("enddate")) - DateTime.Today).Days))))));
		return reply;
	}

	static XElement response(string packet, string code, string message)
	{
		return new XElement("response", new XElement("header", new XElement("packet", packet),
			new XElement("error", new XElement("code", code), new XElement("message", message))));
	}
}
