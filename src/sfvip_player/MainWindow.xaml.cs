/*
 * Shows the saved playlist accounts and lets the user add or edit one in a dialog hosted inside
 * the window. While the dialog is open, the list behind it is blurred. The OK handler either
 * appends the returned account or replaces the edited one, saves the settings at once, then closes
 * the dialog.
 */
using System.Windows;
using System.Windows.Media.Effects;
using sfvip_player.Classes;
using sfvip_player.Controls.OpenDialog;
using sfvip_player.Helpers;

namespace sfvip_player
{
    /// <summary>
    /// Lists the saved playlist accounts and opens the page that adds or edits one.
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// The account being edited, or null while one is added.
        /// </summary>
        private Account editedAccount;

        public MainWindow()
        {
            InitializeComponent();
            // Instance is set only after InitializeComponent, so SetBlurEffect and
            // MessageBox.ShowAsync can use the window's named parts through it.
            Instance = this;
            // The list is bound to the shared ObservableCollection itself, so Add and indexed
            // replacement in Dialog_OkClick refresh the list without rebinding.
            AccountsList.ItemsSource = ConfigMng.Accounts;
        }

        public static MainWindow Instance { get; private set; }

        /// <summary>
        /// Blurs the window's own content behind an open dialog.
        /// </summary>
        public static void SetBlurEffect()
        {
            Instance.AccountsPanel.Effect = new BlurEffect();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The task is discarded, so loading never waits for the update check.
            _ = UpdateChecker.CheckForUpdateAsync();
        }

        private void Add_Click(object sender, RoutedEventArgs e)
        {
            OpenDialog(null);
        }

        private void Edit_Click(object sender, RoutedEventArgs e)
        {
            if (AccountsList.SelectedItem is Account account)
            {
                OpenDialog(account);
            }
        }

        private void OpenDialog(Account account)
        {
            // Dialog_OkClick reads this field to choose between append (null) and replace.
            editedAccount = account;
            var dialog = new AddPlaylistAccountDialog(account, account != null);
            dialog.OkClick += Dialog_OkClick;
            dialog.CancelClick += (sender, e) => CloseDialog();
            DialogFrame.Content = dialog;
            DialogFrame.Visibility = Visibility.Visible;
            SetBlurEffect();
        }

        private void Dialog_OkClick(object sender, AccountEventArgs e)
        {
            if (editedAccount == null)
            {
                ConfigMng.Accounts.Add(e.Account);
            }
            else
            {
                // The returned object takes the edited account's slot, so the list keeps its
                // order.
                ConfigMng.Accounts[ConfigMng.Accounts.IndexOf(editedAccount)] = e.Account;
            }

            // Each OK writes the whole collection to disk.
            ConfigMng.SaveConfig();
            CloseDialog();
        }

        private void CloseDialog()
        {
            DialogFrame.Content = null;
            DialogFrame.Visibility = Visibility.Collapsed;
            // This undoes SetBlurEffect.
            AccountsPanel.Effect = null;
        }
    }
}
