/*
 * Manages news items on one page whose mode comes from the action query value. add and edit show
 * the form panel; mag or any other non-empty value shows the list panel; with no action, both
 * panels stay hidden. The sn query value picks the item, and btn_OK_Click updates when sn is
 * present and inserts otherwise. The list offers per-row edit and delete plus a bulk delete of
 * checked rows. Source choices come from a separate sources query bound into ddlSource, with the
 * stored source preselected when editing.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using RALVIBEX.Bll;
using RALVIBEX.Dal;
using RALVIBEX.Entitys;
using RALVIBEX.Bll.Base;

/// <summary>
///描述：信息发布系统 Admin_Info 类
/// 最新动态管理
/// </summary>

public partial class SelriVio_Admin_Info : System.Web.UI.Page
{
    /// <summary>
    /// Item ID from the query string; null when absent, which btn_OK_Click treats the same as
    /// empty.
    /// </summary>
    private string _sn;
    /// <summary>
    /// Page mode from the query string; empty when absent.
    /// </summary>
    private string _action = "";
    private string currPage = "";

    #region Webform

    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["info"] == null)
        {
            Response.Redirect("Admin_Login.aspx");
        }
        if (Request.QueryString["sn"] != null)
        {
            _sn = Request.QueryString["sn"].Trim().ToString();
        }
        if (Request.QueryString["action"] != null)
        {
            _action = Request.QueryString["action"].Trim().ToString();
        }
        if (Request.QueryString["page"] != null)
        {
            currPage = Request.QueryString["page"].Trim().ToString();
        }
        // Both panels start hidden on every request, postbacks included, so each handler that
        // should show a panel must set it again.
        Panel1.Visible = false;
        Panel2.Visible = false;

        if (!IsPostBack)
        {
            // With no action on the first request, both panels stay hidden. Postbacks skip the
            // switch entirely.
            if (_action != "")
            {
                switch (_action)
                {
                    case "add":
                        Panel1.Visible = true;
                        Panel2.Visible = false;
                        // null means there is no stored source, so BindDDL inserts the placeholder
                        // item.
                        BindDDL(null);
                        break;
                    case "edit":
                        Panel1.Visible = true;
                        Panel2.Visible = false;
                        BindOne();
                        break;
                    case "mag":
                        Panel1.Visible = false;
                        Panel2.Visible = true;
                        BindList();
                        break;
                    default:
                        Panel1.Visible = false;
                        Panel2.Visible = true;
                        BindList();
                        break;
                }
            }
        }
    }

    protected void btn_OK_Click(object sender, EventArgs e)  //保存最新动态
    {
        // The edit form posts back to its own URL, which still carries sn, so saving it updates.
        // The add form's URL has no sn, so it inserts.
        if (_sn != null && _sn != "")
        {
            Update();
        }
        else
        {
            Add();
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
                    strTmp += Box1.Value.ToString() + ",";
                }
            }
            string[] delId = strTmp.Split(new char[] { ',' });
            for (int j = 0; j < delId.Length; j++)
                Del(delId[j].ToString());
            BindList();
            Panel1.Visible = false;
            Panel2.Visible = true;
        }
        catch
        {
            FunClass.Alart.ShowAlart(System.Web.HttpContext.Current, "发生异常，操作失败！", FunClass.Alart.AlartState.Error, "Admin_Info.aspx?action=mag");
        }
    }

    protected void RepList_ItemCommand(object source, System.Web.UI.WebControls.RepeaterCommandEventArgs e)
    {
        // This local _sn hides the field of the same name. The row's ID comes from its txtSn
        // label.
        string _sn = ((System.Web.UI.WebControls.Label)e.Item.FindControl("txtSn")).Text.ToString();
        switch (e.CommandName)
        {
            case "edit":
                Response.Redirect("Admin_Info.aspx?action=edit&sn=" + _sn);
                break;
            case "del":
                Del(_sn);
                // Page_Load hid both panels on this postback, so the list panel is shown again
                // after rebinding.
                BindList();
                Panel2.Visible = true;
                break;
        }

    }

    #endregion


    #region 自定义函数

    /// <summary>
    /// Lists every item with no filter. The pager links keep mag mode, and a missing page value
    /// reaches BindPage as empty text.
    /// </summary>
    private void BindList() //最新动态列表
    {
        try
        {
            t_InfoQueryView Biz = new t_InfoQueryView();
            Biz.connectionType = false;

            Biz.RunBusiness();

            if (Biz.Items.Tables[0].Rows.Count > 0)
            {
                MyPage.Text = FunClass.BindPage(RepList, Biz.Items.Tables[0], Biz.Items.Tables[0].Rows.Count, 20, currPage, 0, "Admin_Info.aspx?action=mag&page=");
            }
            else
            {
                RepList.DataSource = Biz.Items;
                RepList.DataBind();
                MyPage.Text = "暂无数据！";
            }
        }
        catch (Exception ex)
        {
            MyPage.Text = "发生异常，原因：<font color=red>" + ex.Message + "</font>";
        }
    }

    /// <summary>
    /// Loads the item named by _sn. When no row matches, the admin is alerted and sent back to the
    /// list.
    /// </summary>
    private void BindOne()
    {
        try
        {
            t_InfoObj.FileterSn FilterSn = new t_InfoObj.FileterSn();
            t_InfoQueryView Biz = new t_InfoQueryView();

            FilterSn.Sn = _sn;
            Biz.Filter = FilterSn;
            Biz.connectionType = false;
            Biz.RunBusiness();

            if (Biz.Items.Tables[0].Rows.Count > 0)
            {
                txttitle.Text = Biz.Items.Tables[0].Rows[0]["Title"].ToString();
                content.Value = Biz.Items.Tables[0].Rows[0]["Content"].ToString();
                // Passing the stored SourceID lets BindDDL preselect it. If that ID is not among
                // the sources, the placeholder is inserted instead.
                BindDDL(Biz.Items.Tables[0].Rows[0]["SourceID"].ToString());
            }
            else
            {
                FunClass.Alart.ShowAlart(System.Web.HttpContext.Current, "不存在或已删除！", FunClass.Alart.AlartState.Error, "Admin_Info.aspx?action=mag");
            }
        }
        catch
        {
            FunClass.Alart.ShowAlart(System.Web.HttpContext.Current, "发生异常，操作失败！", FunClass.Alart.AlartState.Error, "Admin_Info.aspx?action=mag");
        }
    }

    private void Add()  //添加最新动态
    {
        try
        {
            t_InfoADD Biz = new t_InfoADD();

            Biz.Items.Content = content.Value.Trim();
            Biz.Items.Click = 0;
            // ddlSource.Text is the selected value. The placeholder's value equals its text, so if
            // it is still selected, int.Parse throws and the catch reports failure instead of
            // saving.
            Biz.Items.Source = int.Parse(ddlSource.Text.ToString());
            Biz.Items.Title = txttitle.Text.Trim();
            Biz.Items.Times = DateTime.Now;

            Biz.connectionType = false;
            Biz.RunBusiness(true);

            FunClass.Alart.ShowAlart(System.Web.HttpContext.Current, "成功添加最新动态！", FunClass.Alart.AlartState.Error, "Admin_Info.aspx?action=mag");
        }
        catch
        {
            FunClass.Alart.ShowAlart(System.Web.HttpContext.Current, "发生异常，添加失败！", FunClass.Alart.AlartState.Error, "Admin_Info.aspx?action=mag");
        }
    }

    private void Update()   //修改最新动态
    {
        try
        {
            t_InfoObj.FileterSn FilterSn = new t_InfoObj.FileterSn();
            t_InfoUpdate Biz = new t_InfoUpdate();

            FilterSn.Sn = _sn;
            Biz.Filter = FilterSn;

            // Unlike Add, content is stored untrimmed, Click is not assigned, and Times is reset
            // to the current time on each edit.
            Biz.Items.Content = content.Value.ToString();
            Biz.Items.Source = int.Parse(ddlSource.Text.ToString());
            Biz.Items.Title = txttitle.Text.Trim();
            Biz.Items.Times = DateTime.Now;

            Biz.connectionType = false;
            Biz.RunBusiness(true);

            FunClass.Alart.ShowAlart(System.Web.HttpContext.Current, "成功修改最新动态！", FunClass.Alart.AlartState.Error, "Admin_Info.aspx?action=mag");
        }
        catch
        {
            FunClass.Alart.ShowAlart(System.Web.HttpContext.Current, "发生异常，添加失败！", FunClass.Alart.AlartState.Error, "Admin_Info.aspx?action=mag");
        }
    }

    /// <summary>
    /// Errors are swallowed, so callers never see a delete failure and go on to rebind the list
    /// regardless.
    /// </summary>
    private void Del(string _str)   //删除最新动态
    {
        try
        {
            t_InfoObj.FileterSn FilterSn = new t_InfoObj.FileterSn();
            t_InfoDel Biz = new t_InfoDel();

            FilterSn.Sn = _str;
            Biz.Filter = FilterSn;

            Biz.connectionType = false;
            Biz.RunBusiness(true);
        }
        catch { }
    }


    /// <summary>
    /// Rebinds the full source list on each call, with SourceID as the value and SourceTitle as the
    /// shown text. A null or unknown str leaves no match, so the placeholder goes first and becomes
    /// the default selection.
    /// </summary>
    private void BindDDL(string str)  //绑定来源
    {
        try
        {
            t_SourcesQuery biz = new RALVIBEX.Bll.t_SourcesQuery();
            biz.connectionType = false;
            biz.RunBusiness();

            ddlSource.DataSource = biz.Items;
            ddlSource.DataTextField = "SourceTitle";
            ddlSource.DataValueField = "SourceID";
            ddlSource.DataBind();            
            if (str != null && ddlSource.Items.FindByValue(str)!=null)
            {
                ddlSource.Items.FindByValue(str).Selected = true;
            }
            else
            {
                ddlSource.Items.Insert(0,new ListItem("请选择"));
            }
        }
        catch { }
    }

    #endregion

}
