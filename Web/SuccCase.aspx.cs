/*
 * Shows all success cases from t_SuccCaseQuery in the RepList repeater, six per page. The page
 * number comes from the page query value, and the pager or a status message is written to MyPage.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using RALVIBEX.Dal;
using RALVIBEX.Dal.Base;

using RALVIBEX.Entitys;
using RALVIBEX.Bll;


public partial class SuccCase : System.Web.UI.Page
{
    /// <summary>
    /// Stays empty when no page value is given, leaving the choice of page to FunClass.BindPage.
    /// </summary>
    private string currPage = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request.QueryString["page"] != null)
        {
            currPage = Request.QueryString["page"].Trim().ToString();
        }
        if (!IsPostBack)
        {
            BindList();
            this.Title = MethodClass.Titles;
        }

    }
    private void BindList()
    {
        try
        {
            t_SuccCaseQuery business = new t_SuccCaseQuery();

            business.connectionType = true;
            business.RunBusiness();

            if (business.Items.Tables[0].Rows.Count > 0)
            {
                MyPage.Text = FunClass.BindPage(this.RepList, business.Items.Tables[0], business.Items.Tables[0].Rows.Count, 6, currPage, 0, "casePage");
            }
            else
            {
                MyPage.Text = "暂无!";
            }
        }
        catch
        {
            // Unlike the other pages here, status messages go straight into MyPage instead of into
            // a returned string.
            MyPage.Text = "数据库连接出错!";
        }
    }
}
