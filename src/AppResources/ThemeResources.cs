/*
 * Holds shared, process-wide state in public static fields: three phrases looked up from
 * ConstantPool.StringTable, a settings XmlDocument, a recent-items list and a set of drawing
 * colors. The static constructor fills in the phrases, the list and the colors the first time any
 * member is used. ConfigurationStatus and SettingsDocument keep their default values until other
 * code assigns them.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Xml;
namespace AppResources
{
	internal class ThemeResources
	{
		public static IntelligentPlanning.ConfigurationStatus ConfigurationStatus;
		public static string StringResourceOne;
		public static string StringResourceTwo;
		public static string StringResourceThree;
		public static XmlDocument SettingsDocument;
		public static List<string> RecentItems;
		public static Color PrimaryColor;
		public static Color SelectionColor;
		public static Color HoverColor;
		public static Color BackgroundColor;
		public static Color TextColor;
		public static Color MutedTextColor;
		public static Color AccentColor;
		public static Color BorderColor;
		public static Color ErrorColor;
		public static Color SuccessColor;
		public static Color HighlightColor;
		public static Color WarningColor;
		public static Color DangerColor;
		public static Color LinkColor;
		public static Color PassColor;
		public static Color PanelColor;
		/// <summary>
		/// Read from the application config during type initialization, before the constructor body
		/// runs. It is null if the key is missing.
		/// </summary>
		public static string ServiceAddress = System.Configuration.ConfigurationManager.AppSettings["ServiceAddress"];
		static ThemeResources()
		{
			StringResourceOne = ConstantPool.StringTable.GetPhrase(4796);
			StringResourceTwo = ConstantPool.StringTable.GetPhrase(71020);
			StringResourceThree = ConstantPool.StringTable.GetPhrase(71056);
			// Starts empty, so callers can add to it without a null check.
			RecentItems = new List<string>();
			PrimaryColor = Color.SteelBlue;
			SelectionColor = Color.FromArgb(194, 221, 253);
			HoverColor = Color.FromArgb(222, 232, 252);
			BackgroundColor = Color.White;
			TextColor = Color.Black;
			MutedTextColor = Color.DimGray;
			AccentColor = Color.SteelBlue;
			BorderColor = Color.DarkGray;
			ErrorColor = Color.IndianRed;
			SuccessColor = Color.DarkGreen;
			HighlightColor = Color.DarkTurquoise;
			WarningColor = Color.DarkOrange;
			DangerColor = Color.DarkRed;
			LinkColor = Color.Blue;
			PassColor = Color.DarkGreen;
			PanelColor = Color.Gainsboro;
		}
	}
}
