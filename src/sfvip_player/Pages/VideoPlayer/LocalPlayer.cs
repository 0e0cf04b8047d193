using System.Windows.Controls;

namespace sfvip_player.Pages.VideoPlayer
{
    /// <summary>
    /// The page that plays local media; only its type is used here.
    /// </summary>
    public class LocalPlayer : Page
    {
    }
}
