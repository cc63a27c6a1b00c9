// Stand-in for the broker's trading back-end that checks logins. It checks the id and password
// against stubs/users.txt (id,password,client code,Y when the password must be changed) and keeps
// the ids with a live login in memory for the life of the application.
using System.Collections.Generic;
using System.IO;
using System.Web;
using FT.TradingBL;

public static class TradingServer
{
    private static HashSet<string> objLiveUsers = new HashSet<string>();

    public static LoginEnum Login(string strUserId, string strPassword, bool blnForce, ref string strClientCode)
    {
        foreach (string strLine in File.ReadAllLines(HttpRuntime.AppDomainAppPath + "stubs/users.txt"))
        {
            string[] arrFields = strLine.Split(',');
            if (arrFields[0] != strUserId || arrFields[1] != strPassword)
                continue;
            if (arrFields[3] == "Y")
                return LoginEnum.PASSWORD_NEED_TO_CHANGE;
            lock (objLiveUsers)
            {
                if (!objLiveUsers.Add(strUserId) && !blnForce)
                    return LoginEnum.ALREADY_LOGGEDIN;
            }
            strClientCode = arrFields[2];
            return LoginEnum.SUCCESS;
        }
        return LoginEnum.INVALID_USER;
    }
}
