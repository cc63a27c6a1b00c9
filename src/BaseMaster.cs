/*
 * Master page base class with one shared, settable script-folder path.
 */
using System.Web.UI;

public class BaseMaster : MasterPage
{
    public static string JSFolder = "JS/";
}
