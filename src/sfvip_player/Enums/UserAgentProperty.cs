namespace sfvip_player.Enums
{
    /// <summary>
    /// Which user agent an account's requests send.
    /// </summary>
    public enum UserAgentProperty
    {
        DefaultUserAgent
    }
}
