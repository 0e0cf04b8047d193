using System.Threading.Tasks;
using System.Windows;
using sfvip_player.Pages.VideoPlayer;

namespace sfvip_player.Controls.MessageBox
{
    /// <summary>
    /// Buttons of a message box; the values are those of MessageBoxButton.
    /// </summary>
    public enum MsgBoxButtons
    {
        OK = 0,
        YesNoCancel = 3
    }

    /// <summary>
    /// Answers of a message box; the values are those of MessageBoxResult.
    /// </summary>
    public enum MsgBoxResult
    {
        OK = 1,
        Cancel = 2,
        Yes = 6,
        No = 7
    }

    public static class MessageBox
    {
        /// <summary>
        /// Shows WPF's message box over the player's window, or over the main window when player
        /// is null, and gives the user's answer.
        /// </summary>
        public static Task<MsgBoxResult> ShowAsync(LocalPlayer player, string text, string caption, MsgBoxButtons buttons = MsgBoxButtons.OK)
        {
            Window owner = player == null ? MainWindow.Instance : Window.GetWindow(player);
            MessageBoxResult result = System.Windows.MessageBox.Show(owner, text, caption, (MessageBoxButton)buttons);
            return Task.FromResult((MsgBoxResult)result);
        }
    }
}
