/*
 * Generic services backed by web.config appSettings: a stack-trace switch, message text looked up
 * by code, and an error log that appends one entry per exception to App_Data/ErrorLog.txt.
 */
using System;
using System.Configuration;
using System.IO;
using System.Web;

namespace FT.GenericBL
{
    public static class GenericConfigManager
    {
        /// <summary>
        /// Read once, when the class is first used; later config edits need an application restart.
        /// </summary>
        public static string EXCEPTION_STACKTRACE_STATUS = ConfigurationManager.AppSettings["EXCEPTION_STACKTRACE_STATUS"];
    }

    public static class MsgManager
    {
        public static string GetMsgCodeValue(string strCode)
        {
            return ConfigurationManager.AppSettings[strCode];
        }
    }

    public static class ErrorLog
    {
        public static void WriteLog(string strPage, string strMethod, string strStackTraceStatus, Exception ex)
        {
            string strFolder = HttpContext.Current.Server.MapPath("~/App_Data");
            Directory.CreateDirectory(strFolder);
            // Each entry is the time, page, method and message on one line; only status "Y"
            // appends the stack trace on the next line.
            File.AppendAllText(Path.Combine(strFolder, "ErrorLog.txt"), DateTime.Now + " " + strPage + " " + strMethod + " " + ex.Message
                + (strStackTraceStatus == "Y" ? Environment.NewLine + ex.StackTrace : "") + Environment.NewLine);
        }
    }
}
