/*
 * Command that, when executed, asks the HUD view model passed to its constructor to show the HUD
 * window.
 */
using EDExplorationBuddy.ViewModels;

namespace EDExplorationBuddy.Commands
{
    public class ShowHudWindowCommand : CommandBase
    {
        private readonly HudViewModel _hudViewModel;

        public ShowHudWindowCommand(HudViewModel hudViewModel)
        {
            _hudViewModel = hudViewModel;
        }

        /// <summary>
        /// The parameter is unused, and every call forwards to the same view model instance.
        /// </summary>
        public override void Execute(object parameter)
        {
            _hudViewModel.ShowHudWindow();
        }
    }
}
