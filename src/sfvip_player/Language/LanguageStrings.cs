namespace sfvip_player.Language
{
    /// <summary>
    /// Keys of the texts shown to the user; each key is also its English text.
    /// </summary>
    public static class LanguageStrings
    {
        public const string AddXtreamCodeDialogHeader = "Add playlist account";
        public const string EditXtreamCodeDialogHeader = "Edit playlist account";
        public const string NameCannotBeEmpty = "The name cannot be empty.";
        public const string PlaylistListingCannotBeEmpty = "The playlist location cannot be empty.";
        public const string SelectExternalPlaylistFile = "Select a playlist file";
        public const string PleaseChoosePosterFile = "Please choose a poster file";
        public const string ImageFile = "Image file";
        public const string Warning = "Warning";
    }
}
