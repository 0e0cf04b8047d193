using sfvip_player.Enums;

namespace sfvip_player.Classes
{
    /// <summary>
    /// A saved playlist account.
    /// </summary>
    public class Account
    {
        public string Name { get; set; }

        /// <summary>
        /// Path of the poster image; empty means no poster.
        /// </summary>
        public string Poster { get; set; }

        /// <summary>
        /// Location of the playlist: a file path or an address.
        /// </summary>
        public string Address { get; set; }

        public string Mac { get; set; }

        public string Username { get; set; }

        public string Password { get; set; }

        public string SerialNumber { get; set; }

        public string DeviceID { get; set; }

        public string DeviceID2 { get; set; }

        public string Firmware { get; set; }

        public string StbModel { get; set; }

        public string TimeZone { get; set; }

        public string UserAgent { get; set; }

        public string PlayerUserAgent { get; set; }

        public string HttpProxy { get; set; }

        public UserAgentProperty RequestMethod { get; set; }
    }
}
