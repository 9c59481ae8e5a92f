using System.Windows.Forms;

namespace EDExplorationBuddy.ViewModels
{
    public class HudViewModel
    {
        private Form _hudWindow;

        /// <summary>
        /// Keeps one HUD window: an open one is brought forward, a closed one is made anew.
        /// </summary>
        public void ShowHudWindow()
        {
            if (_hudWindow == null || _hudWindow.IsDisposed)
            {
                _hudWindow = new Form { Text = "HUD", TopMost = true };
            }

            _hudWindow.Show();
            _hudWindow.Activate();
        }
    }
}
