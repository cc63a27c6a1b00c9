/// <summary>
/// Shows the server's date and time.
/// </summary>
public class UserControls_ServerDateTimeUC : System.Web.UI.UserControl
{
}
