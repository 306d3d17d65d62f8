namespace AlnoVik
{
	/// <summary>
	/// A user of the server as the users tree lists it: its login (the tree's key), the login of the user above it
	/// ("" at the top) and the caption the tree shows (the login, or the name given to the root)
	/// </summary>
	public class UserItem
	{
		public UserItem()
		{
		}

		public UserItem(string name)
		{
			Name = name;
			Login = name;
		}

		public string Name { get; set; }

		public string Login { get; set; }

		public string ParentLogin { get; set; }

		/// <summary>The serials of the user's devices, as the editor last loaded them</summary>
		public int[] Serials { get; set; }

		/// <summary>Whether the tree's focus is on this user</summary>
		public bool Selected { get; set; }

		public override string ToString() => Name ?? Login;
	}
}
