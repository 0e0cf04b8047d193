using System.Windows;

namespace sfvip_player.Classes
{
    public delegate void AccountEventHandler(object sender, AccountEventArgs e);

    /// <summary>
    /// Routed event data that carries an account.
    /// </summary>
    public class AccountEventArgs : RoutedEventArgs
    {
        public AccountEventArgs(RoutedEvent routedEvent, Account account) : base(routedEvent)
        {
            Account = account;
        }

        public Account Account { get; }
    }
}
