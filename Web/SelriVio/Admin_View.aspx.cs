/*
 * Exposes the session's identity cookie as a public field for the page markup; without a session
 * it stays null and no redirect happens.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class SelriVio_Admin_View : System.Web.UI.Page
{
    public HttpCookie cookies;
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["info"] != null)//保存身份验证
        {
            cookies = (HttpCookie)Session["info"];
        }
    }
}
