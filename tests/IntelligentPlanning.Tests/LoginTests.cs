using System.Windows.Forms;
using Xunit;

namespace IntelligentPlanning.Tests
{
	public class LoginTests
	{
		[Fact]
		public void LogInShowsTheAccount()
		{
			Assert.True(Driver.LogIn("alice", "alice123"));
			Assert.True(Driver.WaitFor(() => Driver.Get<Control>("profitLabel").Text == "1000"));
		}
	}
}
