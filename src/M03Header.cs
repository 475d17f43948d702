namespace DorlebexVoca.Manager
{
	/// <summary>
	/// Login packet "M03": a Google identity (email, name) or a group account (id, password).
	/// </summary>
	public class M03Header : UserHeader
	{
		public M03Header(string email, string name, string icon, string loginType) : base("M03")
		{
			put("email", email);
			put("name", name);
			put("icon", icon);
			put("logintype", loginType);
		}

		public M03Header(string id, string password, string nick, string icon, string loginType) : base("M03")
		{
			put("id", id);
			put("password", password);
			put("name", nick);
			put("icon", icon);
			put("logintype", loginType);
		}
	}
}
