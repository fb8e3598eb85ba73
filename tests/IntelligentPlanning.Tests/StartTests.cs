using Xunit;

namespace IntelligentPlanning.Tests
{
	public class StartTests
	{
		[Fact]
		public void MainWindowOpensOnTheLoginPanel()
		{
			Assert.True(Driver.Ui(() => Driver.Window.Visible));
			Assert.Equal(ConstantPool.StringTable.GetPhrase(33228), Driver.Ui(() => Driver.Window.Text));
			// Right after Load: login panel shown, main panel hidden, log-in button ready.
			Assert.Equal(new[] { true, false, true }, Driver.StartState);
			foreach (string name in new[] { "startButton", "siteNameBox", "userNameBox", "passwordBox" })
				Assert.Same(Driver.AtStart["loginPanel"], Driver.AtStart[name].Parent);
			Assert.Equal(ConstantPool.StringTable.GetPhrase(22298), Driver.StartPlatform);
		}
	}
}
