using System.Windows;

namespace sfvip_player.Language
{
    public static class LanguageManager
    {
        /// <summary>
        /// The text that the application's resources hold for the key, else the key itself.
        /// </summary>
        public static string GetLanguageValue(string key)
        {
            return Application.Current?.TryFindResource(key) as string ?? key;
        }
    }
}
