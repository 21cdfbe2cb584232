/*
 * Loads the single site-configuration row into the form and writes it back. Page_Load sends
 * visitors with no Session["info"] to the login page, and on the first request Bind fills the text
 * boxes, radio pairs and mail list from the first row of the query result, putting its ID in the
 * Sn box. bt_OK_Click then calls Update, filtered by that ID, when Sn holds text, and calls Add
 * otherwise, so an empty table leads to an insert. Add and Update build the same field set from
 * the controls and show the same alert.
 */
using System;
using System.Web;
using System.Web.UI;
using RALVIBEX.Bll;
using RALVIBEX.Dal;
using RALVIBEX.Entitys;

/// <summary>
///描述：信息发布系统 Admin_Config 类
/// 网站设置
/// </summary>

public partial class SelriVio_Admin_Config : System.Web.UI.Page
{
    #region Webform

    /// <summary>
    /// Response.Redirect ends the request by default, so a visitor without a session never reaches
    /// Bind.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["info"] == null)
        {
            Response.Redirect("Admin_Login.aspx");
        }
        // Binding only on the first request keeps stored values from overwriting the admin's
        // posted edits before bt_OK_Click reads them.
        if (!IsPostBack)
        {
            Bind();
        }
    }

    protected void bt_OK_Click(object sender, EventArgs e)  //保存配置信息
    {
        // Bind copies the stored row's ID into Sn, so a non-blank value means a row exists and is
        // updated in place. A blank value means Bind found no row and a new one is added.
        if (Sn.Text.Trim() != "")
        {
            Update();
        }
        else
        {
            Add();
        }
    }

    protected void bt_Reset_Click(object sender, EventArgs e)  //返回
    {
        // Returns to the page that linked here, or to this page when the browser sent no referrer.
        string UrlReferrer = Request.UrlReferrer != null ? Request.UrlReferrer.ToString() : "Admin_Config.aspx";
        Response.Redirect(UrlReferrer);
    }

    #endregion

    #region 自定义函数

    /// <summary>
    /// Reads only row 0 of the first table. If the result is empty, Rows[0] throws and the empty
    /// catch leaves the controls as the markup rendered them. With Sn blank, bt_OK_Click then
    /// chooses Add.
    /// </summary>
    private void Bind()  //绑定配置信息
    {
        try
        {
            t_ConfigQuery biz = new t_ConfigQuery();
            biz.connectionType = false;
            biz.RunBusiness();

            Sn.Text = biz.Items.Tables[0].Rows[0]["ID"].ToString();
            SiteName.Text = biz.Items.Tables[0].Rows[0]["SiteName"].ToString();
            SiteKey.Text = biz.Items.Tables[0].Rows[0]["SiteKey"].ToString();
            SiteAbout.Text = biz.Items.Tables[0].Rows[0]["SiteAbout"].ToString();
            Close_Reason.Text = biz.Items.Tables[0].Rows[0]["Close_Reason"].ToString();
            Site_Profession.Text = biz.Items.Tables[0].Rows[0]["Site_Profession"].ToString();
            UpFileType.Text = biz.Items.Tables[0].Rows[0]["UpFileType"].ToString();
            MailServer.Text = biz.Items.Tables[0].Rows[0]["MailServer"].ToString();
            MailServerUserName.Text = biz.Items.Tables[0].Rows[0]["MailServerUserName"].ToString();
            MailServerPassWord.Text = biz.Items.Tables[0].Rows[0]["MailServerPassWord"].ToString();

            // Each boolean column sets a radio pair: _1 for true, _2 for false, and both are set
            // explicitly. bool.Parse needs "True" or "False", so a NULL column (ToString gives "")
            // throws into the catch. The fields assigned above stay filled; the ones below are
            // skipped.
            if (bool.Parse(biz.Items.Tables[0].Rows[0]["Web_Site"].ToString()))
            {
                Web_1.Checked = true;
                Web_2.Checked = false;
            }
            else
            {
                Web_1.Checked = false;
                Web_2.Checked = true;
            }
            if (bool.Parse(biz.Items.Tables[0].Rows[0]["EnableUploadFile"].ToString()))
            {
                Update_1.Checked = true;
                Update_2.Checked = false;
            }
            else
            {
                Update_1.Checked = false;
                Update_2.Checked = true;
            }            
            if (bool.Parse(biz.Items.Tables[0].Rows[0]["LinkType"].ToString()))
            {
                Link_1.Checked = true;
                Link_2.Checked = false;
            }
            else
            {
                Link_1.Checked = false;
                Link_2.Checked = true;
            }
            // A stored 0 selects the first list item and any other number selects the second. Add
            // and Update map back the same way: first item gives 0, otherwise 1.
            if (int.Parse(biz.Items.Tables[0].Rows[0]["MailObject"].ToString()) == 0)
            {
                MailObject.Items[0].Selected = true;
                MailObject.Items[1].Selected = false; 
            }
            else
            {
                MailObject.Items[0].Selected = false;
                MailObject.Items[1].Selected = true; 
            }
        }
        catch {  }
    }

    /// <summary>
    /// Inserts a config row from the current form values. Each radio pair is read only through its
    /// _1 button, since checked _1 means true and anything else means false.
    /// </summary>
    private void Add() //添加
    {
        try
        {
            t_ConfigADD biz = new t_ConfigADD();

            biz.Items.Close_Reason = Close_Reason.Text.Trim();
            biz.Items.EnableUploadFile=Update_1.Checked == true ? true : false;
            biz.Items.LinkType=Link_1.Checked == true ? true : false;
            biz.Items.MailObject = MailObject.Items[0].Selected == true ? 0 : 1;
            biz.Items.MailServer = MailServer.Text.Trim();
            biz.Items.MailServerPassWord = MailServerPassWord.Text.Trim();
            biz.Items.MailServerUserName = MailServerUserName.Text.Trim();
            biz.Items.Site_Profession = Site_Profession.Text.Trim();
            biz.Items.SiteAbout = SiteAbout.Text.Trim();
            biz.Items.SiteKey = SiteKey.Text.Trim();
            biz.Items.SiteName = SiteName.Text.Trim();
            biz.Items.UpFileType = UpFileType.Text.Trim();
            biz.Items.Web_Site=Web_1.Checked == true ? true : false;

            biz.connectionType = false;
            biz.RunBusiness(true);
            // Add and Update show the same message and target page, so the admin sees no
            // difference between an insert and an update.
            FunClass.Alart.ShowAlart(System.Web.HttpContext.Current, "成功修改网站配置信息！", FunClass.Alart.AlartState.Error, "Admin_Config.aspx");
        }
        catch
        {
            // Any exception from building or running the insert is reported with a generic failure
            // message, not rethrown.
            FunClass.Alart.ShowAlart(System.Web.HttpContext.Current, "发生异常，操作失败！", FunClass.Alart.AlartState.Error, "Admin_Config.aspx");
        }
    }
    /// <summary>
    /// Uses the same field mapping as Add, but restricted by a filter on the ID held in Sn, so only
    /// the row Bind loaded is targeted.
    /// </summary>
    private void Update()   //修改
    {
        try
        {
            t_ConfigObj.FileterSn FilterSn = new t_ConfigObj.FileterSn();
            t_ConfigUpdate biz = new t_ConfigUpdate();

            FilterSn.Sn = Sn.Text.Trim();
            biz.Filter = FilterSn;

            biz.Items.Close_Reason = Close_Reason.Text.Trim();
            biz.Items.EnableUploadFile = Update_1.Checked == true ? true : false;
            biz.Items.LinkType = Link_1.Checked == true ? true : false;
            biz.Items.MailObject = MailObject.Items[0].Selected==true?0:1;
            biz.Items.MailServer = MailServer.Text.Trim();
            biz.Items.MailServerPassWord = MailServerPassWord.Text.Trim();
            biz.Items.MailServerUserName = MailServerUserName.Text.Trim();
            biz.Items.Site_Profession = Site_Profession.Text.Trim();
            biz.Items.SiteAbout = SiteAbout.Text.Trim();
            biz.Items.SiteKey = SiteKey.Text.Trim();
            biz.Items.SiteName = SiteName.Text.Trim();
            biz.Items.UpFileType = UpFileType.Text.Trim();
            biz.Items.Web_Site = Web_1.Checked == true ? true : false;

            biz.connectionType = false;
            biz.RunBusiness(true);
            FunClass.Alart.ShowAlart(System.Web.HttpContext.Current, "成功修改网站配置信息！", FunClass.Alart.AlartState.Error, "Admin_Config.aspx");
        }
        catch
        {
            FunClass.Alart.ShowAlart(System.Web.HttpContext.Current, "发生异常，操作失败！", FunClass.Alart.AlartState.Error, "Admin_Config.aspx");
        }
    }

    #endregion

}
