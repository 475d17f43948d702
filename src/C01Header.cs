/*
 * Carries a purchase into a packet: each argument goes to put under its own lower-case key,
 * googleEmail as "email".
 */
namespace DorlebexVoca.Manager
{
	/// <summary>
	/// Purchase record packet "C01".
	/// </summary>
	public class C01Header : NewHeader
	{
		public C01Header(string purResult, string sku, string orderID, string googleEmail, string googleName) : base("C01")
		{
			put("purresult", purResult);
			put("sku", sku);
			put("orderid", orderID);
			put("email", googleEmail);
			put("name", googleName);
		}
	}
}
