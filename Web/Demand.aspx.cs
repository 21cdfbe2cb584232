/*
 * Saves a visitor's request through t_DemandADD when the submit button is clicked. A short-lived
 * cookie named times refuses repeat submissions from the same browser for five minutes after a
 * success.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using RALVIBEX.Bll.Base;
using RALVIBEX.Bll;

public partial class Demand : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        this.Title = MethodClass.Titles;
    }
    protected void bt_OK_Click(object sender, EventArgs e)
    {
        // A browser that still holds the cookie is turned away and sent to Default.aspx without
        // touching the database.
        if (Request.Cookies["times"] == null)
        {
            try
            {

                t_DemandADD business = new t_DemandADD();
                business.Items.content = txtContent.Text.Trim();
                business.Items.email = email.Text.Trim();
                business.Items.ip = FunClass.GetGuestInfo.GetUserIP();
                business.Items.phone = phone.Text.Trim();
                // Every new request is stored with states 0.
                business.Items.states = 0;
                business.Items.username = username.Text.Trim();

                business.connectionType = true;
                business.RunBusiness(true);

                // The cookie is written only after the insert returns, so a failed insert leaves
                // the visitor free to try again at once.
                Response.Cookies["times"].Value = "NO";
                Response.Cookies["times"].Expires = DateTime.Now.AddMinutes(5.0);

                FunClass.Alart.ShowAlart(HttpContext.Current, "多谢您对Northwind Labs的支持，我们会尽快答复您！", FunClass.Alart.AlartState.Right, "Demand.aspx");
            }
            catch
            {
                FunClass.Alart.ShowAlart(HttpContext.Current, "提交发生错误！请重新操作", FunClass.Alart.AlartState.Error, "");
            }
        }
        else
        {
            FunClass.Alart.ShowAlart(HttpContext.Current, "提交太快了，休息下吧！", FunClass.Alart.AlartState.Right,"Default.aspx");
        }
    }
}
