/*
 * Checks that ShowHudWindowCommand keeps at most one visible, top-most form titled HUD. The form
 * is reused when the command runs again, and a new one is made once it has been closed.
 * VisibleHudWindow fails unless exactly one such open, visible form exists.
 */
using EDExplorationBuddy.Commands;
using EDExplorationBuddy.ViewModels;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace EDExplorationBuddy.Tests
{
    public class HudWindowTests
    {
        private static Form VisibleHudWindow()
        {
            // Application.OpenForms lists only open forms, so a closed HUD drops out of this
            // search.
            return Assert.Single(Application.OpenForms.Cast<Form>(), f => f.Text == "HUD" && f.Visible);
        }

        [Fact]
        public void ExecutingTwiceLeavesOneHudWindowAndAClosedOneIsMadeAnew()
        {
            var showHudWindowCommand = new ShowHudWindowCommand(new HudViewModel());

            showHudWindowCommand.Execute(null);
            showHudWindowCommand.Execute(null);
            var hudWindow = VisibleHudWindow();
            Assert.True(hudWindow.TopMost);

            hudWindow.Close();
            showHudWindowCommand.Execute(null);
            // NotSame shows that a new form was built rather than the closed one being shown
            // again.
            Assert.NotSame(hudWindow, VisibleHudWindow());
            VisibleHudWindow().Close();
        }
    }
}
