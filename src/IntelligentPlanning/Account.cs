namespace IntelligentPlanning
{
	public static class Account
	{
		/// <summary>
		/// Empty and false until a login sets them. CheckAccess reads LoginStatus.
		/// </summary>
		public static string ID = "";
		public static bool LoginStatus;
	}
}
