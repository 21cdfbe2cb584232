/*
 * Signs an administrator in. The first load turns away browsers that report no cookie support and
 * otherwise blanks the CheckCode session value. On submit, the typed code is compared with
 * CheckCode ignoring case, and the password is hashed with SHA1 through FunClass.Encrypt and
 * looked up with the user name. A match stores the account's row in an "info" cookie object kept
 * in the session, which the other admin pages check.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using RALVIBEX.Bll;
using RALVIBEX.Dal;

public partial class SelriVio_Admin_Login : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            if (!Request.Browser.Cookies)
            {
                FunClass.Alart.ShowAlart(HttpContext.Current, "您的浏览器设置已被禁用 Cookies，您必须设置浏览器允许使用 Cookies 选项后才能正常登录！", FunClass.Alart.AlartState.error, "Admin_Login.aspx");
            }
            else
            {
                Session["CheckCode"] = "";
            }
        }
    }
    protected void bt_OK_Click(object sender, System.Web.UI.ImageClickEventArgs e)
    {
        try
        {
            // A null CheckCode means the session was lost since the page loaded; this is reported
            // as disabled cookies because the session id normally travels in a cookie.
            if (Session["CheckCode"] == null)
            {
                FunClass.Alart.ShowAlart(HttpContext.Current, "您的浏览器设置已被禁用 Cookies，您必须设置浏览器允许使用 Cookies 选项后才能正常登录！", FunClass.Alart.AlartState.error, "Admin_Login.aspx");
            }
            else
            {
                // Passing true ignores case, so "aB3" matches "AB3".
                if (string.Compare(Session["CheckCode"].ToString(), code.Text.ToString().Trim(), true) != 0)
                {
                    FunClass.Alart.ShowAlart(HttpContext.Current, "对不起，验证码错误！", FunClass.Alart.AlartState.error, "Admin_Login.aspx");
                }
                else
                {
                    t_AdminObj.FileterLogin Filter = new t_AdminObj.FileterLogin();
                    t_AdminQuery Bll = new t_AdminQuery();
                    Filter.UserName = username.Text.Trim();
                    // Only the hash reaches the query, so the stored password column must hold the
                    // same SHA1 form.
                    Filter.Password = FunClass.Encrypt(password.Text.Trim(), "sha1");
                    Bll.Filter = Filter;
                    Bll.connectionType = false;
                    Bll.RunBusiness();
                    if (Bll.Items.Tables[0].Rows.Count > 0)
                    {
                        HttpCookie myinfo = new HttpCookie("info");
                        myinfo["sn"] = Bll.Items.Tables[0].Rows[0]["ID"].ToString();
                        myinfo["username"] = Bll.Items.Tables[0].Rows[0]["UserName"].ToString();
                        myinfo["password"] = Bll.Items.Tables[0].Rows[0]["PassWords"].ToString();
                        myinfo["purview"] = Bll.Items.Tables[0].Rows[0]["Purview"].ToString();
                        myinfo["maxup"] = Bll.Items.Tables[0].Rows[0]["UserMaxUp"].ToString();
                        // The cookie is never added to the response; it lives only as a session
                        // object.
                        Session["info"] = myinfo;//身份信息只存于服务器端
                        // Passing false stops Redirect from ending the request with
                        // ThreadAbortException inside this try, which would otherwise reach the
                        // failure alert.
                        Response.Redirect("index.htm", false);
                    }
                    else
                    {
                        FunClass.Alart.ShowAlart(HttpContext.Current, "账号或密码错误，登录失败！", FunClass.Alart.AlartState.error, "Admin_Login.aspx");
                    }
                }
            }
        }
        catch
        {
            FunClass.Alart.ShowAlart(HttpContext.Current, "发生错误，登录失败！", FunClass.Alart.AlartState.error, "Admin_Login.aspx");
        }
    }
}
