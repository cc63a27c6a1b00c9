/*
 * Runs the login page. Page_Load sets captions from configuration and detects mobile clients. On
 * the first request only, it restores the client cookie and fills the custom HTML areas through
 * LoadLoginDivs, which caches file contents for twenty minutes. btnLogon_Click asks LoginUC1 to
 * authenticate and then routes by return code: to a mobile page, a script-opened payment window,
 * the change-password page, or the force-login panel. Every method logs its exceptions and
 * swallows them, so the page still renders.
 */
using System;

using System.IO;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using FT;
using FT.GenericBL;
using FT.TradingBL;

public class PGLoginMaster : BaseMaster
{
    protected HtmlHead Head1;
    protected UserControls_ServerDateTimeUC ServerDateTimeUC1;
    protected HtmlGenericControl CustArea1;
    protected HtmlGenericControl CustArea2;
    protected PGLoginUC LoginUC1;
    protected Button btnLogon;
    protected Button btnClear;
    protected HtmlGenericControl divLoginButtons;
    protected HyperLink ForgotPassword;
    protected HyperLink LoginFAQ;
    protected HtmlGenericControl divUserGuide;
    protected VKUC VKUC2;
    protected ValidationSummary LoginValidationSummary;
    protected Label lblLogonMsg;
    protected HtmlGenericControl CustArea3;
    protected HtmlGenericControl divLogin;
    protected Button btnYes;
    protected Button btnNo;
    protected HtmlGenericControl divForceLogin;
    protected HtmlGenericControl CustArea4;
    protected ContentPlaceHolder CP1;
    protected HtmlForm frmLogin;
    /// <summary>
    /// Set on every request in Page_Load and read later by btnLogon_Click in the same request.
    /// </summary>
    protected bool IsMobileRequest;

    protected System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)Context.Profile; }
    }
    protected ASP.global_asax ApplicationInstance
    {
        get { return (ASP.global_asax)Context.ApplicationInstance; }
    }

    /// <summary>
    /// Field initializers run each time a page instance is built, so these configuration and
    /// message values are read again on every request.
    /// </summary>
    private string strExchangePlaza = ConfigManager.XPLAZA_ACTIVE_STATUS;
    protected string strVirtualKeyboard = ConfigManager.VK_ACTIVE_STATUS;
    private string strForgotPwdUrl = ConfigManager.FORGOT_PWD_URL;
    private string strLoginFailureUrl = "LoginFailure.aspx";
    protected string strForceLogoutMsg = MsgManager.GetMsgCodeValue("FL1");

    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            //GLOBAL CAPTIONS AT RUNTIME CHANGES : Start
            LoginUC1.ClientIdCaption = ConfigManager.USERID_CAPTION;
            LoginUC1.passwordCaption = ConfigManager.PASSWORD_CAPTION;
            LoginUC1.useVKCaption = ConfigManager.VK_CAPTION;
            LoginUC1.rememberidCaption = ConfigManager.REMEMBER_ID_CAPTION;
            LoginUC1.appmodeCaption = ConfigManager.APP_MODE_CAPTION;
            btnLogon.Text = ConfigManager.LOGIN_BUTTON_CAPTION;
            btnClear.Text = ConfigManager.CLEAR_BUTTON_CAPTION;
            //GLOBAL CAPTIONS AT RUNTIME CHANGES : End

            LoginUC1.XplazaSwitch = strExchangePlaza;

            IsMobileRequest = Utility.IsMobileDevice();
            LoginUC1.IsMobileDevice = IsMobileRequest;
            LoginUC1.VirtualKeyboard = strVirtualKeyboard;

            // Mobile clients get the button and user-guide blocks forced visible with
            // display:block.
            if (IsMobileRequest)
            {
                LoginUC1.EnblDeblJSDiv();
                divLoginButtons.Style.Add("display", "block");
                divUserGuide.Style.Add("display", "block");
            }

            // The links, cookie restore and custom areas are set only on the first GET, not on
            // postbacks such as the logon click.
            if (!Page.IsPostBack)
            {
                //SET FORGOT PASSWORD URL : Start
                ForgotPassword.NavigateUrl = strForgotPwdUrl;
                LoginFAQ.NavigateUrl = strLoginFailureUrl;
                //SET FORGOT PASSWORD URL : End

                LoginUC1.GetClientCookie();

                //Load LoginPage UserDefined News,Reports,Views.
                if (IsMobileRequest == false)
                {
                    HtmlGenericControl grpdiv = null;
                    // Each area is looked up by ID and skipped if absent; CustArea2a and
                    // CustArea2b have no declared field, so FindControl is the only way they are
                    // reached.
                    if (FindControl("CustArea1") != null)
                    {
                        grpdiv = (HtmlGenericControl)FindControl("CustArea1");
                        grpdiv.InnerHtml = LoadLoginDivs("Files/ca1.htm", "CustArea1"); //Load first news file.
                    }
                    if (FindControl("CustArea2") != null)
                    {
                        grpdiv = (HtmlGenericControl)FindControl("CustArea2");
                        grpdiv.InnerHtml = LoadLoginDivs("Files/ca2.htm", "CustArea2"); //Load first report.
                    }
                    if (FindControl("CustArea2a") != null)
                    {
                        grpdiv = (HtmlGenericControl)FindControl("CustArea2a");
                        grpdiv.InnerHtml = LoadLoginDivs("Files/ca2a.htm", "CustArea2a"); //Load second report.
                    }
                    if (FindControl("CustArea2b") != null)
                    {
                        grpdiv = (HtmlGenericControl)FindControl("CustArea2b");
                        grpdiv.InnerHtml = LoadLoginDivs("Files/ca2b.htm", "CustArea2b"); //Load Third report.
                    }
                    if (FindControl("CustArea3") != null)
                    {
                        grpdiv = (HtmlGenericControl)FindControl("CustArea3");
                        grpdiv.InnerHtml = LoadLoginDivs("Files/ca3.htm", "CustArea3"); //Load second news file.
                    }
                    if (FindControl("CustArea4") != null)
                    {
                        grpdiv = (HtmlGenericControl)FindControl("CustArea4");
                        grpdiv.InnerHtml = LoadLoginDivs("Files/ca4.htm", "CustArea4"); //Load Forth report file.
                    }
                }
            }

            // The Message query value is HTML-encoded so it shows as literal text, and the label
            // is cleared when the value is absent or empty.
            if (!string.IsNullOrEmpty(Request.QueryString["Message"]))
            {
                lblLogonMsg.Text = HttpUtility.HtmlEncode(Request.QueryString["Message"]);
            }
            else
            {
                lblLogonMsg.Text = "";
            }
        }
        catch (Exception ex)
        {
            // Any failure above is logged and the page carries on with whatever was already set.
            ErrorLog.WriteLog("Login.aspx", "Page_Load", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }

    protected void btnLogon_Click(object sender, EventArgs e)
    {
        try
        {
            // These start empty because AuthenticateUser fills them through ref parameters; only
            // the code and message are read afterwards.
            string strRetCode = string.Empty; string strRetMsg = string.Empty;
            string strRetClientCode = string.Empty; string strRetUserId = string.Empty;

            //Do user authentication
            bool isAuthenticate = LoginUC1.AuthenticateUser(ref strRetCode, ref strRetMsg, ref strRetClientCode, ref strRetUserId);

            if (isAuthenticate)
            {
                // Page_Load runs before postback event handlers, so IsMobileRequest already holds
                // this request's value here.
                if (IsMobileRequest)
                {
                    // Passing true to Server.Transfer keeps the posted form and query string for
                    // the target page.
                    Server.Transfer("../LBS/NetNetM.aspx", true);
                }
                else
                {
                    // TradingLogin is cleared before the payment-gateway window is opened.
                    SessionManager.GetLoggedinUser.TradingLogin = false;

                    // Function.js is written first so that OpenWindow exists when the next script
                    // runs. The window name ends in the user code, so a user code of 1001 gives
                    // "hMain1001".
                    Response.Write("<script language=\"javascript\" src=\"" + BaseMaster.JSFolder + "Function.js\" type=\"text/javascript\"></script>");
                    Response.Write("<script>OpenWindow('PaymentGateway/SendData.aspx','hMain" + SessionManager.GetLoggedinUser.UserCode + "');</script>");
                }
            }
            else
            {
                //When  user need to change  the  password  with  compulsory.
                if (strRetCode.Equals(((int)LoginEnum.PASSWORD_NEED_TO_CHANGE).ToString()))
                {
                    // The message is URL-encoded because it is placed inside the query string.
                    Server.Transfer("ChangePassword.aspx?Message=" + Server.UrlEncode(strRetMsg), true);
                }
                else if (strRetCode.Equals(((int)LoginEnum.ALREADY_LOGGEDIN).ToString()))
                {
                    // Hides the login form and shows the force-login panel; an empty display value
                    // returns that div to its default display.
                    divLogin.Style.Add("display", "none");
                    divForceLogin.Style.Add("display", "");
                }
                else
                    lblLogonMsg.Text = strRetMsg;
            }
        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("Login.aspx", "btnLogon_Click", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }

    /// <summary>
    /// Load information & news container divisions from predefined path. If not exist returns empty string.
    /// </summary>
    /// <param name="strFilePath">Name of the file path conting message</param>
    /// <param name="strCacheName">Name of the cache key container</param>
    /// <returns>Returns content of the file as HTML formate</returns>
    protected string LoadLoginDivs(string strFilePath, string strCacheName)
    {
        StreamReader objStreamReader = null;
        string strData = "";
        try
        {
            // When CacheCheck reports no entry under the key, the file is read from disk and
            // cached; otherwise the cached copy is returned.
            if (!CommonMethods.CacheCheck(strCacheName))
            {
                string strPath = HttpContext.Current.Server.MapPath(strFilePath);
                // A missing file leaves the result empty and caches nothing, so every later call
                // checks the disk again.
                if (File.Exists(strPath))
                {
                    objStreamReader = new StreamReader(strPath);
                    strData = objStreamReader.ReadToEnd();
                    // The entry expires twenty minutes after it is stored, with no sliding
                    // renewal, so file edits show up within that window.
                    HttpContext.Current.Cache.Add(strCacheName, strData, null, DateTime.Now.AddMinutes(20), System.Web.Caching.Cache.NoSlidingExpiration,
                                                   System.Web.Caching.CacheItemPriority.Normal, null);
                }
            }
            else
            {
                strData = (string)HttpContext.Current.Cache[strCacheName];
            }
        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("Login.aspx", "LoadLoginDivs", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
        finally
        {
            // The finally block closes the reader even when reading or caching throws.
            if (objStreamReader != null)
            {
                objStreamReader.Close();
                objStreamReader.Dispose();
            }
        }
        // The result is the file or cached text, or an empty string when the file is missing or an
        // exception was logged.
        return strData;
    }
}
