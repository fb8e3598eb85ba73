namespace Contacts
{
	/// <summary>
	/// Account figures of the signed-in user: nickname, balance (note) and total staked (amount).
	/// An empty note means the platform did not know the session.
	/// </summary>
	public class ContactInfo
	{
		private string user = "";
		private string nick;
		private string note;
		private string amount;

		public ContactInfo(string nick, string note, string amount)
		{
			this.nick = nick;
			this.note = note;
			this.amount = amount;
		}

		public void SetKind(string user)
		{
			this.user = user;
		}

		public string GetKind()
		{
			return nick != "" ? nick : user;
		}

		public string GetNote()
		{
			return note;
		}

		public string GetAmount()
		{
			return amount;
		}
	}
}
