// Stand-in for the string helpers of the libmpv wrapper library, which no registry serves.

namespace libmpv.Extensions
{
    public static class StringExtensions
    {
        /// <summary>
        /// True when the string is null or has no characters.
        /// </summary>
        public static bool IsNullOrEmpty(this string value)
        {
            return string.IsNullOrEmpty(value);
        }
    }
}
