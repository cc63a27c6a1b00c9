/*
 * Static helpers that read the current HTTP request: a user-agent test for phones and a check for
 * an application cache key.
 */
using System.Web;

namespace FT
{
    public static class Utility
    {
        public static bool IsMobileDevice()
        {
            // A request without a User-Agent header is tested as empty text, so the result is
            // false.
            string strAgent = HttpContext.Current.Request.UserAgent ?? "";
            return strAgent.Contains("Mobi") || strAgent.Contains("Android") || strAgent.Contains("iPhone");
        }
    }

    public static class CommonMethods
    {
        public static bool CacheCheck(string strKey)
        {
            return HttpContext.Current.Cache[strKey] != null;
        }
    }
}
