using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Text;
using libmpv.Json;
using sfvip_player.Classes;

namespace sfvip_player.Helpers
{
    /// <summary>
    /// The program's settings, kept as JSON in a file beside the program.
    /// </summary>
    public static class ConfigMng
    {
        private static readonly string ConfigPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config.json");

        /// <summary>
        /// The saved playlist accounts, read back at start.
        /// </summary>
        public static ObservableCollection<Account> Accounts { get; } = LoadAccounts();

        public static void SaveConfig()
        {
            byte[] data = Encoding.UTF8.GetBytes(JsonSerializer.SerializeObject(Accounts));
            using FileStream stream = ConfigPath.OpenWrite();
            stream.Write(data, 0, data.Length);
        }

        private static ObservableCollection<Account> LoadAccounts()
        {
            byte[] data = ConfigPath.ReadAllBytes();
            if (data == null)
            {
                return new ObservableCollection<Account>();
            }

            return JsonSerializer.DeserializeObject<ObservableCollection<Account>>(Encoding.UTF8.GetString(data));
        }
    }
}
