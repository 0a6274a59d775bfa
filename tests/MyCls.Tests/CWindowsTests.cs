/*
 * Checks that WTest shows a modal box whose only button is OK and returns once it is pressed: a
 * Forms timer ticks inside the box's message loop, records its buttons and clicks the first.
 */
using System.Linq;
using System.Windows.Forms;
using MyCls;
using Xunit;
namespace MyCls.Tests
{
	public class CWindowsTests
	{
		[Fact]
		public void WTest_ShowsAnOkOnlyBoxAndReturnsWhenOkIsPressed()
		{
			Button[] buttons = null;
			var timer = new Timer { Interval = 200 };
			timer.Tick += (s, e) =>
			{
				timer.Stop();
				buttons = Application.OpenForms[0].Controls.OfType<Button>().ToArray();
				buttons[0].PerformClick();
			};
			timer.Start();
			new CWindows().WTest("Hello from MyCls");
			Assert.Equal(new[] { "OK" }, buttons.Select(b => b.Text));
			// No form stays open afterwards.
			Assert.Empty(Application.OpenForms.Cast<Form>());
		}
	}
}
