/*
 * Login control that reads the user id and password and checks them with TradingServer.Login. On
 * success it stores the user in the session and sets or clears a remember-id cookie. The page sets
 * the captions and the two switches, where "Y" shows the app-mode and keyboard panels, and calls
 * GetClientCookie to prefill the id. When a login is refused because the user is already signed
 * in, the credentials are kept in the session so that a later post from the page's btnYes retries
 * with force.
 */
using System;
using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using FT.GenericBL;
using FT.TradingBL;

/// <summary>
/// Login fields of the login screen: user id, password and their options.
/// </summary>
public class PGLoginUC : System.Web.UI.UserControl
{
    protected Label lblClientId;
    protected TextBox txtClientId;
    protected Label lblPassword;
    protected TextBox txtPassword;
    protected HtmlGenericControl divVKOption;
    protected Label lblVK;
    protected Label lblRememberId;
    protected CheckBox chkRememberId;
    protected HtmlGenericControl divAppMode;
    protected Label lblAppMode;

    public string ClientIdCaption { set { lblClientId.Text = value; } }
    public string passwordCaption { set { lblPassword.Text = value; } }
    public string useVKCaption { set { lblVK.Text = value; } }
    public string rememberidCaption { set { lblRememberId.Text = value; } }
    public string appmodeCaption { set { lblAppMode.Text = value; } }
    /// <summary>
    /// Any value other than "Y", including null, hides the panel.
    /// </summary>
    public string XplazaSwitch { set { divAppMode.Visible = value == "Y"; } }
    public string VirtualKeyboard { set { divVKOption.Visible = value == "Y"; } }
    public bool IsMobileDevice { get; set; }

    public void EnblDeblJSDiv()
    {
        divVKOption.Visible = false;
    }

    public void GetClientCookie()
    {
        HttpCookie objCookie = Request.Cookies["RememberId"];
        if (objCookie != null)
        {
            txtClientId.Text = objCookie.Value;
            chkRememberId.Checked = true;
        }
    }

    /// <summary>
    /// Returns true only on SUCCESS. The ref outputs hold the numeric result code, its configured
    /// message, the client code and the id that was tried, and they are set only when the server is
    /// called.
    /// </summary>
    public bool AuthenticateUser(ref string strRetCode, ref string strRetMsg, ref string strRetClientCode, ref string strRetUserId)
    {
        string[] arrLogin = { txtClientId.Text.Trim(), txtPassword.Text };
        bool blnForce = false;
        // btnYes of the force-login panel signs in the user kept when the last try was refused.
        if (Session["ForceLogin"] != null && Request.Form[NamingContainer.FindControl("btnYes").UniqueID] != null)
        {
            arrLogin = (string[])Session["ForceLogin"];
            blnForce = true;
        }
        else if (!Page.IsValid)
        {
            return false;
        }

        LoginEnum objResult = TradingServer.Login(arrLogin[0], arrLogin[1], blnForce, ref strRetClientCode);
        // For example, ALREADY_LOGGEDIN becomes "3", the appSettings key of its message.
        strRetCode = ((int)objResult).ToString();
        strRetMsg = MsgManager.GetMsgCodeValue(strRetCode);
        strRetUserId = arrLogin[0];
        // Every other result clears the kept credentials, so a forced retry is only possible right
        // after that refusal.
        Session["ForceLogin"] = objResult == LoginEnum.ALREADY_LOGGEDIN ? arrLogin : null;
        if (objResult != LoginEnum.SUCCESS)
        {
            return false;
        }

        LoggedinUser objUser = new LoggedinUser();
        objUser.UserCode = arrLogin[0];
        SessionManager.GetLoggedinUser = objUser;
        HttpCookie objCookie = new HttpCookie("RememberId", arrLogin[0]);
        // An expiry in the past makes the browser remove the cookie.
        objCookie.Expires = DateTime.Now.AddDays(chkRememberId.Checked ? 30 : -1);
        Response.Cookies.Add(objCookie);
        return true;
    }
}
