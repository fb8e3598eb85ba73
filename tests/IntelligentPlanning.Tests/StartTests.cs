using System.Windows.Forms;
using Xunit;

namespace IntelligentPlanning.Tests
{
	public class StartTests
	{
		[Fact]
		public void MainWindowOpensOnTheLoginPanel()
		{
			Form window = Driver.Window;
			Assert.True(window.Visible);
			Assert.True(Driver.Get<Control>("loginPanel").Visible);
			Assert.False(Driver.Get<Control>("mainPanel").Visible);
			Assert.True(Driver.Get<Control>("startButton").Enabled);
			Assert.Equal(ConstantPool.StringTable.GetPhrase(22298), Driver.Get<Control>("siteNameBox").Text);
			Assert.Equal(ConstantPool.StringTable.GetPhrase(33228), window.Text);
		}
	}
}
