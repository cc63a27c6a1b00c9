/*
 * Trading settings, login results and session state. ConfigManager reads switches and captions
 * from appSettings once, when the class is first used. LoginEnum is the result of a login attempt.
 * SessionManager stores the signed-in LoggedinUser in the ASP.NET session under one key.
 */
using System.Configuration;
using System.Web;

namespace FT.TradingBL
{
    public static class ConfigManager
    {
        public static string XPLAZA_ACTIVE_STATUS = ConfigurationManager.AppSettings["XPLAZA_ACTIVE_STATUS"];
        public static string VK_ACTIVE_STATUS = ConfigurationManager.AppSettings["VK_ACTIVE_STATUS"];
        public static string FORGOT_PWD_URL = ConfigurationManager.AppSettings["FORGOT_PWD_URL"];
        public static string USERID_CAPTION = ConfigurationManager.AppSettings["USERID_CAPTION"];
        public static string PASSWORD_CAPTION = ConfigurationManager.AppSettings["PASSWORD_CAPTION"];
        public static string VK_CAPTION = ConfigurationManager.AppSettings["VK_CAPTION"];
        public static string REMEMBER_ID_CAPTION = ConfigurationManager.AppSettings["REMEMBER_ID_CAPTION"];
        public static string APP_MODE_CAPTION = ConfigurationManager.AppSettings["APP_MODE_CAPTION"];
        public static string LOGIN_BUTTON_CAPTION = ConfigurationManager.AppSettings["LOGIN_BUTTON_CAPTION"];
        public static string CLEAR_BUTTON_CAPTION = ConfigurationManager.AppSettings["CLEAR_BUTTON_CAPTION"];
    }

    /// <summary>
    /// The values 0 to 3 are turned into text by the login control and used as appSettings keys for
    /// the matching message.
    /// </summary>
    public enum LoginEnum
    {
        SUCCESS,
        INVALID_USER,
        PASSWORD_NEED_TO_CHANGE,
        ALREADY_LOGGEDIN
    }

    public class LoggedinUser
    {
        public string UserCode;
        public bool TradingLogin;
    }

    public static class SessionManager
    {
        public static LoggedinUser GetLoggedinUser
        {
            // Returns null until a user signs in during this session; any other type stored under
            // the key throws on the cast.
            get { return (LoggedinUser)HttpContext.Current.Session["LoggedinUser"]; }
            set { HttpContext.Current.Session["LoggedinUser"] = value; }
        }
    }
}
