/// <summary>
/// On-screen keyboard that types into the login password box.
/// </summary>
public class VKUC : System.Web.UI.UserControl
{
}
