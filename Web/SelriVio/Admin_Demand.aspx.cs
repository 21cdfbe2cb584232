/*
 * Lists member messages for an admin, optionally filtered by username. The admin can delete
 * checked messages, or mark one message and jump to a mail form. Page_Load reads page and name
 * from the query string into fields, and Bind reuses both for the query and for the pager links,
 * so paging keeps the filter. A row command flags its message through Update before redirecting;
 * bulk delete calls Del for each checked box, then rebinds.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using RALVIBEX.Bll;
using RALVIBEX.Bll.Base;
using RALVIBEX.Dal;
using RALVIBEX.Entitys;

/// <summary>
///描述：会员Demand系统 Admin_Demand 类
/// 会员留言的管理
/// </summary>

public partial class SelriVio_Admin_Demand : System.Web.UI.Page
{
    /// <summary>
    /// Current page number as text from the query string, passed to FunClass.BindPage; empty when
    /// absent.
    /// </summary>
    private string currPage = "";
    /// <summary>
    /// Username filter from the query string; empty means no filter.
    /// </summary>
    private string username = "";

    #region Webform
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["info"] == null)
        {
            Response.Redirect("Admin_Login.aspx");
        }
        if (Request.QueryString["page"] != null)
        {
            currPage = Request.QueryString["page"].Trim().ToString();
        }
        if (Request.QueryString["name"] != null)
        {
            username = Request.QueryString["name"].Trim().ToString();
        }
        if (!IsPostBack)
        {
            Bind(username);
        }
    }

    protected void bt_Search_Click(object sender, EventArgs e)  //搜索信息
    {
        // Rebinds with the typed keyword but does not store it in username. Pager links built by
        // Bind carry the keyword, while a later bulk delete rebinds with the query-string name.
        Bind(keyword.Text.Trim());
    }

    protected void RepList_ItemCommand(object source, RepeaterCommandEventArgs e)  //管理操作
    {
        System.Web.UI.HtmlControls.HtmlInputCheckBox chb = (System.Web.UI.HtmlControls.HtmlInputCheckBox)e.Item.FindControl("Sn");

        // The command name is passed on as the mail query value. A row whose checkbox value is
        // empty is not updated but still redirects.
        if (e.CommandName != "")
        {
            if (chb.Value.ToString() != "")
            {
                Update(chb.Value.ToString());
            }
            Response.Redirect("Admin_Mail.aspx?mail=" + e.CommandName);
        }
    }

    protected void bt_Del_Click(object sender, EventArgs e)  //批量删除
    {
        try
        {
            string strTmp = "";
            foreach (System.Web.UI.WebControls.RepeaterItem ri in RepList.Items)
            {
                System.Web.UI.HtmlControls.HtmlInputCheckBox Box1 = (System.Web.UI.HtmlControls.HtmlInputCheckBox)ri.FindControl("Sn");

                if (Box1 != null && Box1.Checked == true)
                {
                    // Checked IDs are joined with a trailing comma. For example, IDs 3 and 7 give
                    // "3,7,", which splits into "3", "7" and "", and each part is passed to Del.
                    strTmp += Box1.Value.ToString() + ",";
                }
            }
            string[] delId = strTmp.Split(new char[] { ',' });
            for (int j = 0; j < delId.Length; j++)
                Del(delId[j].ToString());
            Bind(username);
        }
        catch
        {
            FunClass.Alart.ShowAlart(System.Web.HttpContext.Current, "发生异常，操作失败！", FunClass.Alart.AlartState.Error, "Admin_Demand.aspx");
        }
    }

    #endregion

    #region 自定义函数
    private void Bind(string name)  //绑定留言列表
    {
        try
        {
            t_DemandObj.Fileterusername FilterName = new t_DemandObj.Fileterusername();
            t_DemandQuery Biz = new t_DemandQuery();
            // An empty name leaves Filter unset, so the query has no username filter.
            if (name != "")
            {
                FilterName.username = name;
                Biz.Filter = FilterName;
            }
            Biz.connectionType = false;
            Biz.RunBusiness();

            if (Biz.Items.Tables[0].Rows.Count > 0)
            {
                MyPage.Text = FunClass.BindPage(RepList, Biz.Items.Tables[0], Biz.Items.Tables[0].Rows.Count, 5, currPage, 0, "Admin_Demand.aspx?name=" + name + "&page=");
            }
            else
            {
                // Binding the empty result clears rows from an earlier bind before the no-data
                // text is shown.
                RepList.DataSource = Biz.Items;
                RepList.DataBind();
                MyPage.Text = "暂无数据！";
            }
        }
        catch
        {
            MyPage.Text = "<font color=red>数据库绑定失败！</font>";
        }
    }

    private void Update(string _str)  //修改管理操作
    {
        try
        {
            t_DemandObj.FileterSn FilterSn = new t_DemandObj.FileterSn();
            t_DemandUpdate Biz = new t_DemandUpdate();

            FilterSn.Sn = _str;
            Biz.Filter = FilterSn;
            // Only states is assigned, to 1, for the row whose ID matches _str. Errors are
            // ignored, so the caller redirects either way.
            Biz.Items.states = 1;

            Biz.connectionType = false;
            Biz.RunBusiness(true);
        }
        catch { }
    }

    private void Del(string _str)  //删除留言
    {
        try
        {
            t_DemandObj.FileterSn FilterSn = new t_DemandObj.FileterSn();
            t_DemandDel Biz = new t_DemandDel();

            FilterSn.Sn = _str;
            Biz.Filter = FilterSn;

            Biz.connectionType = false;
            Biz.RunBusiness(true);
        }
        catch { throw; }//交由调用者提示
    }

    #endregion

}
