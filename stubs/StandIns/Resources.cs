// Stand-in for the program's hidden image resources (IntelligentPlanning.Properties.Resources):
// every member is a blank image.
using System.Drawing;

namespace IntelligentPlanning.Properties
{
	public static class Resources
	{
		private static Image Blank(int width, int height)
		{
			return new Bitmap(width, height);
		}
		public static Image GetLogo() { return Blank(64, 64); }
		public static Image OptionSelectedImage() { return Blank(80, 24); }
		public static Image OptionNormalImage() { return Blank(80, 24); }
		public static object ActiveImage() { return Blank(120, 40); }
		public static object PendingImage() { return Blank(120, 40); }
		public static object IdleImage() { return Blank(120, 40); }
		public static object PressedImage() { return Blank(120, 40); }
		public static Image MqIS53a3x7() { return Blank(16, 16); }
		public static Image Qa3SZmmvYd() { return Blank(16, 16); }
		public static Image BT_User_Mouse_Off { get { return Blank(120, 40); } }
		public static Image category_on { get { return Blank(90, 30); } }
		public static Image category_off { get { return Blank(90, 30); } }
	}
}
