/*
 * Shows the signed-in admin's key, name and role in Panel1 and offers sign-out. Panel1 is hidden
 * on each request and shown only on a first load with a session identity; otherwise a re-login
 * link is written. Sign-out removes the session identity and reloads this page.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class SelriVio_LeftTree : System.Web.UI.Page
{
    #region 成员声明
    public String _sn = "";
    public String _name = "";
    public String _purview = "";
    #endregion
    protected void Page_Load(object sender, EventArgs e)
    {
        Panel1.Visible = false;
        if (!IsPostBack)
        {
            HttpCookie myinfo = (HttpCookie)Session["info"];
            if (myinfo != null)//保存身份验证
            {
                Panel1.Visible = true;
                _sn = myinfo.Values["sn"].ToString();
                _name = myinfo.Values["username"].ToString();
                // Purview "1" gives the super-administrator label; any other value gives the
                // ordinary one.
                _purview = myinfo.Values["purview"].ToString() == "1" ? "超级管理员" : "普通管理员";
            }
            else
            {
                Response.Write("<font color=#ffffff>身份验证已过期!</font><br/>请重新 <a href=Admin_Login.aspx target=_top><font color=red>登 录</font></a>");
            }
        }
    }
    //按钮事件---------------------------------
    protected void lb_Out_Click(object sender, EventArgs e)
    {
        Session.Remove("info");
        // The reload finds no identity, so it writes the login link instead of the panel.
        Response.Redirect("LeftTree.aspx");
    }
}
