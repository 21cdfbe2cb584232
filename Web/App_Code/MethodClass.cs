/*
 * Records a visit log through the business layer and checks the client address against the LockIP
 * value of the stored configuration. AddLog gathers request details, partly via
 * FunClass.GetGuestInfo, and drops the record silently on any failure. IPLock returns false only
 * when the client address equals one of the '|'-separated entries.
 */
using System;
using System.Web;
using RALVIBEX.Bll;

/// <summary>
///存放
/// </summary>
public class MethodClass
{
    /// <summary>
    /// 提交添加日志
    /// </summary>
    /// <param name="Remarks"></param>
    public static void AddLog(string Remarks)
    {
        try
        {
            t_GuestLogADD tGuestLog = new t_GuestLogADD();
            tGuestLog.Items.BrowserType = HttpContext.Current.Request.Browser.Browser + HttpContext.Current.Request.Browser.Version;
            tGuestLog.Items.Remarks = Remarks;
            tGuestLog.Items.ScriptPage = HttpContext.Current.Request.CurrentExecutionFilePath;
            tGuestLog.Items.SystemType = FunClass.GetGuestInfo.GetOSNameByUserAgent();
            tGuestLog.Items.UserIP = FunClass.GetGuestInfo.GetUserIP();
            // The MAC field is stored empty; GetCustomerMac is not called here.
            tGuestLog.Items.UserMac = "";
            tGuestLog.RunBusiness(true);
        }
        catch { }
    }

    /// <summary>
    /// IP地址设置限制
    /// </summary>
    /// <returns></returns>
    public static bool IPLock()
    {

        bool lockip = true;

        try
        {
            t_ConfigQuery t_ConfigQuery1 = new t_ConfigQuery();
            t_ConfigQuery1.RunBusiness();
            // With no configuration row, or on any error, the result stays true.
            if (t_ConfigQuery1.Items.Tables[0].Rows.Count > 0)
            {
                string sourcestring = t_ConfigQuery1.Items.Tables[0].Rows[0]["LockIP"].ToString();
                string[] strarray = sourcestring.Split("|".ToCharArray());
                for (int i = 0; i < strarray.Length; i++)
                {
                    // Entries are compared as exact trimmed strings, without the '*' wildcards
                    // that FunClass.LockIP allows.
                    if (HttpContext.Current.Request.UserHostAddress == strarray[i].ToString().Trim())
                    {
                        lockip = false;
                        break;
                    }
                }
            }
        }
        catch { }

        return lockip;
    }
    #region 动态网页名称
    /// <summary>
    /// 动态网页名称
    /// </summary>
    public static string Titles = "示例网络 - 专业ASP.NET网站开发";
    #endregion
}
