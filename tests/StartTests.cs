/*
 * Checks that starting the program creates every listed table, seeds TANK row 1, one ENTYPA row
 * with a negative PARAST_KIND and four MENUREF types, and enables button08.
 */
using com.bratanix;
using Xunit;

namespace tests
{
	public class StartTests
	{
		[Fact]
		public void StartBuildsTheDatabaseFromTheTableScript()
		{
			Main m = TestApp.Start();
			foreach (string t in new[] { "TANK", "CUSTOMERS", "INVOICES", "ENTYPA", "MENUREF", "DELIVERIES", "TBLUPDATES" })
				Assert.NotNull(TestApp.Scalar("SELECT COUNT(*) FROM " + t));
			Assert.Equal(1L, TestApp.Scalar("SELECT COUNT(*) FROM TANK WHERE ID=1"));
			Assert.Equal(1L, TestApp.Scalar("SELECT COUNT(*) FROM ENTYPA WHERE PARAST_KIND<0"));
			Assert.Equal(4L, TestApp.Scalar("SELECT COUNT(DISTINCT TYP) FROM MENUREF"));
			Assert.True(TestApp.Get<System.Windows.Forms.Button>(m, "button08").Enabled);
		}
	}
}
