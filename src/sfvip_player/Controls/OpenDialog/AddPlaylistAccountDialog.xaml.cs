/*
 * Collects a playlist account's name, location, user agents, HTTP proxy and an optional poster,
 * and reports the outcome through two bubbling routed events. The constructor sets the header from
 * the edit flag, fills the fields from any given account and loads its poster on a background
 * task, handing the image back to the UI thread. OK checks the name and then the location, and
 * stops with a warning at the first empty one; otherwise it builds an Account and raises OkClick.
 * No and the close control raise CancelClick. PosterPath is the state shared by poster picking,
 * poster reset and the account that OK builds.
 */
#region

using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using libmpv.Extensions;
using libmpv.VistaDialog;
using sfvip_player.Classes;
using sfvip_player.Controls.MessageBox;
using sfvip_player.Enums;
using sfvip_player.Extensions;
using sfvip_player.Helpers;
using sfvip_player.Language;
using Page = System.Windows.Controls.Page;

#endregion

namespace sfvip_player.Controls.OpenDialog
{
    public partial class AddPlaylistAccountDialog : Page
    {
        #region Constructors

        /// <summary>
        /// The header depends only on isEdit, so an edit with a null account shows the edit header
        /// over fields left at their markup defaults.
        /// </summary>
        public AddPlaylistAccountDialog(Account account, bool isEdit)
        {
            InitializeComponent();

            // Each command wraps one of the public clear methods below, which empties a single
            // text box.
            NameBoxClearCommand = new RelayCommand(NameBoxClear);
            UserAgentBoxClearCommand = new RelayCommand(UserAgentBoxClear);
            PlayerUserAgentBoxClearCommand = new RelayCommand(PlayerUserAgentBoxClear);
            HttpProxyBoxClearCommand = new RelayCommand(HttpProxyBoxClear);

            if (isEdit)
            {
                TbHeader.Text = LanguageManager.GetLanguageValue(LanguageStrings.EditXtreamCodeDialogHeader);
            }
            else
            {
                TbHeader.Text = LanguageManager.GetLanguageValue(LanguageStrings.AddXtreamCodeDialogHeader);
            }

            if (account != null)
            {
                tbName.Text = account.Name;
                tbLocation.Text = account.Address;
                tbUserAgent.Text = account.UserAgent;
                tbPlayerUserAgent.Text = account.PlayerUserAgent;
                tbHttpProxy.Text = account.HttpProxy;

                // The poster path is kept even if its image later fails to load, so saving without
                // touching the poster keeps the original path.
                PosterPath = account.Poster;

                // The image loads off the UI thread. Controls are only touched inside the
                // dispatcher call. A null image leaves the placeholder viewbox visible, because
                // visibility only changes when an image arrived.
                if (PosterPath.Any()) Task.Run(async () =>
                {
                    var image = await BitmapExtensions.LoadImage(PosterPath);
                    DispatcherHelper.InvokeOnUI(() =>
                    {
                        PosterImage.Source = image;
                        if (image != null)
                        {
                            PosterImage.Visibility = Visibility.Visible;
                            ViewboxPoster.Visibility = Visibility.Hidden;
                        }
                    });
                });
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// An empty string means no custom poster. It is the initial value and what the default
        /// poster button restores.
        /// </summary>
        private string PosterPath { get; set; } = string.Empty;

        #endregion

        #region Commands

        public IRelayCommand NameBoxClearCommand { get; }


        public IRelayCommand UserAgentBoxClearCommand { get; }

        public IRelayCommand PlayerUserAgentBoxClearCommand { get; }

        public IRelayCommand HttpProxyBoxClearCommand { get; }

        #endregion

        #region Public Methods

        public void NameBoxClear()
        {
            tbName.Text = string.Empty;

        }

        public void UserAgentBoxClear()
        {

            tbUserAgent.Text = string.Empty;

        }

        public void PlayerUserAgentBoxClear()
        {
            tbPlayerUserAgent.Text = string.Empty;
        }

        public void HttpProxyBoxClear()
        {
            tbHttpProxy.Text = string.Empty;
        }

        #endregion

        #region RoutedEvent

        /// <summary>
        /// Both events bubble, so an ancestor element hosting this page can handle them. OkClick
        /// uses AccountEventHandler so its arguments carry the built account.
        /// </summary>
        public static readonly RoutedEvent CancelClickEvent = EventManager.RegisterRoutedEvent(
            "CancelClick", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(AddPlaylistAccountDialog));

        public static readonly RoutedEvent OkClickEvent = EventManager.RegisterRoutedEvent(
            "OkClick", RoutingStrategy.Bubble, typeof(AccountEventHandler), typeof(AddPlaylistAccountDialog));

        public event RoutedEventHandler CancelClick
        {
            add => AddHandler(CancelClickEvent, value);
            remove => RemoveHandler(CancelClickEvent, value);
        }

        public event AccountEventHandler OkClick
        {
            add => AddHandler(OkClickEvent, value);
            remove => RemoveHandler(OkClickEvent, value);
        }

        #endregion

        #region MouseUp

        private void Close_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            RaiseEvent(new RoutedEventArgs(CancelClickEvent, this));
        }

        /// <summary>
        /// Gives the page focus once its grid has loaded.
        /// </summary>
        private void Grid_Loaded(object sender, RoutedEventArgs e)
        {
            Focus();
        }

        private void ChooseButton_OnClick(object sender, RoutedEventArgs e)
        {
            var dialog = new VistaOpenFileDialog
            {
                Multiselect = false,
                Title = LanguageStrings.SelectExternalPlaylistFile,
                RestoreDirectory = true,
                Filter = "*.m3u|*.m3u*",
            };

            // Seeds the picker with the folder of the current location, for example
            // "C:\lists\tv.m3u" gives "C:\lists". Any exception from GetDirectoryName is swallowed
            // so the picker still opens.
            if (tbLocation.Text.Any()) try { dialog.FileName = Path.GetDirectoryName(tbLocation.Text); } catch { }

            // Only a confirmed choice replaces the location; cancelling leaves the text unchanged.
            if (dialog.ShowDialog(MainWindow.Instance) == true)
            {
                tbLocation.Text = dialog.FileName;
            }
        }

        private void Yes_Click(object sender, RoutedEventArgs e)
        {
            string warning = null;

            // The name is checked first, so when both fields are empty only the name warning
            // appears.
            if (tbName.Text.IsNullOrEmpty())
            {
                warning = LanguageManager.GetLanguageValue(LanguageStrings.NameCannotBeEmpty);
            }
            else if (tbLocation.Text.IsNullOrEmpty())
            {
                warning = LanguageManager.GetLanguageValue(LanguageStrings.PlaylistListingCannotBeEmpty);
            }


            if (!warning.IsNullOrEmpty())
            {
                // The warning is shown asynchronously at Send priority while the method returns at
                // once, so no OkClick is raised. The blur effect is reapplied after the message
                // box closes.
                DispatcherHelper.InvokeOnUI(async () =>
                {
                    await MessageBox.MessageBox.ShowAsync(null, warning, LanguageStrings.Warning);
                    MainWindow.SetBlurEffect();

                }, DispatcherPriority.Send);
                return;
            }

            // Device and credential fields are set to empty strings. The playlist only uses name,
            // poster, location, user agents and proxy, and the request method gets the default
            // user agent value.
            var account = new Account
            {
                Name = tbName.Text,
                Poster = PosterPath,
                Address = tbLocation.Text,
                Mac = string.Empty,
                Username = string.Empty,
                Password = string.Empty,
                SerialNumber = string.Empty,
                DeviceID = string.Empty,
                DeviceID2 = string.Empty,
                Firmware = string.Empty,
                StbModel = string.Empty,
                TimeZone = string.Empty,
                UserAgent = tbUserAgent.Text,
                PlayerUserAgent = tbPlayerUserAgent.Text,
                HttpProxy = tbHttpProxy.Text,
                RequestMethod = UserAgentProperty.DefaultUserAgent
            };
            RaiseEvent(new AccountEventArgs(OkClickEvent, account));
        }

        private void No_Click(object sender, RoutedEventArgs e)
        {
            RaiseEvent(new RoutedEventArgs(CancelClickEvent, this));
        }

        private void DefaultPosterButton_OnClick(object sender, RoutedEventArgs e)
        {
            // Clearing the path means the next OK saves no poster. The placeholder viewbox takes
            // the image's place.
            PosterPath = string.Empty;
            PosterImage.Source = null;
            PosterImage.Visibility = Visibility.Hidden;
            ViewboxPoster.Visibility = Visibility.Visible;
        }

        private void PosterButton_OnClick(object sender, RoutedEventArgs e)
        {
            var dialog = new VistaOpenFileDialog
            {
                Multiselect = false,
                Title = LanguageStrings.PleaseChoosePosterFile,
                RestoreDirectory = true,
                Filter = LanguageStrings.ImageFile + " (*.jpg;*.png;*.bmp)|*.jpg;*.png;*.bmp",
            };
            if (dialog.ShowDialog(MainWindow.Instance) == true)
            {
                // The path is stored before the image loads, so a file that fails to decode is
                // still saved as the poster.
                PosterPath = dialog.FileName;
                Task.Run(async () =>
                {
                    var image = await PosterPath.LoadImage();
                    DispatcherHelper.InvokeOnUI(() =>
                    {
                        PosterImage.Source = image;
                        // Unlike the constructor, a null result here hides the image again and
                        // brings back the placeholder.
                        if (PosterImage.Source != null)
                        {
                            PosterImage.Visibility = Visibility.Visible;
                            ViewboxPoster.Visibility = Visibility.Hidden;
                        }
                        else
                        {
                            PosterImage.Visibility = Visibility.Hidden;
                            ViewboxPoster.Visibility = Visibility.Visible;
                        }
                    });
                });
            }
        }
        #endregion

    }


}
