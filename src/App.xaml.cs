using System.Windows;

namespace sfvip_player
{
    public partial class App : Application
    {
    }
}
