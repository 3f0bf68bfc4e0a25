using System.Net;

namespace Core.BL
{
    public static class Helpers
    {
        /// <summary>
        /// Turns HTML entities such as &amp;amp; into their characters; null stays null.
        /// </summary>
        public static string HtmlDecode(string text)
        {
            return WebUtility.HtmlDecode(text);
        }
    }
}
