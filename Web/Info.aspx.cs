/*
 * Shows news either as a paged list or as a single article chosen by the sn query value, with the
 * page value giving the list position. A single article is read through t_InfoQueryView filtered
 * by Sn and rendered into lbInfo. Its stored click count is then raised through t_InfoUpdateClick.
 * Both query values are read on every request, while rendering and counting happen only on the
 * first.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using RALVIBEX.Bll.Base;
using RALVIBEX.Dal.Base;

using System.Text;

using RALVIBEX.Dal;
using RALVIBEX.Dal.Base;

using RALVIBEX.Entitys;
using RALVIBEX.Bll;

public partial class Info : System.Web.UI.Page
{
    /// <summary>
    /// Stays empty when the sn query value is missing, which selects the list view.
    /// </summary>
    private string strSn = "";//新闻编号
    private string currPage = "";//当前位置
    /// <summary>
    /// Set to 1 by BindOne when the article is found; ClickAddOne sends it as the increment.
    /// </summary>
    private int intClick = 0;//本次增加的点击量
    protected void Page_Load(object sender, EventArgs e)
    {
        this.Title = MethodClass.Titles;
        if (Request.QueryString["sn"] != null)
        {
            strSn = Request.QueryString["sn"].ToString().Trim();
        }
        if (Request.QueryString["page"] != null)
        {
            currPage = Request.QueryString["page"].ToString().Trim();//当前位置
        }
        if (!IsPostBack)
        {

            if (strSn != "")
            {
                // BindOne must run before ClickAddOne because it sets intClick, which ClickAddOne
                // then adds to the stored count.
                lbInfo.Text = BindOne();
                ClickAddOne();
            }
            else
            {
                lbInfo.Text = BindList();
            }
        }
    }

    /// <summary>
    /// 绑定新闻信息
    /// </summary>
    public string BindList()
    {
        StringBuilder strbInfo = new StringBuilder();
        try
        {
            t_InfoQueryView business = new t_InfoQueryView();

            business.connectionType = true;
            business.RunBusiness();

            if (business.Items.Tables[0].Rows.Count > 0)
            {
                //绑定新闻
                MyPage.Text = FunClass.BindPage(this.RepList, business.Items.Tables[0], business.Items.Tables[0].Rows.Count, 10, currPage, 0, "infoPage");
            }
            else
            {
                strbInfo.Append("暂无！");
            }
        }
        catch
        {
            strbInfo.Append("数据库连接出错！");
        }
        return strbInfo.ToString();
    }

    private string BindOne()
    {
        StringBuilder strbInfo = new StringBuilder();
        try
        {
            t_InfoObj.FileterSn fileter = new t_InfoObj.FileterSn();
            t_InfoQueryView business = new t_InfoQueryView();
            fileter.Sn = strSn;
            business.connectionType = true;
            business.Filter = fileter;
            business.RunBusiness();

            if (business.Items.Tables[0].Rows.Count > 0)
            {
                // Only an article that was read counts this visit: a stored Click of 41 is shown
                // as 41 and becomes 42. A failed read leaves intClick 0, so nothing is added.
                intClick = 1;
                // Title, Click, SourceTitle and Times are trimmed before display; Content below is
                // inserted as stored, markup included.
                strbInfo.Append("<div style=\"text-align:center;\"><h4>" + business.Items.Tables[0].Rows[0]["Title"].ToString().Trim() + "</h4></div>");
                strbInfo.Append("<div style=\"text-align:right;\">浏览: " + business.Items.Tables[0].Rows[0]["Click"].ToString().Trim() + "&nbsp;&nbsp;&nbsp;&nbsp;来源: " + business.Items.Tables[0].Rows[0]["SourceTitle"].ToString().Trim() + "&nbsp;&nbsp;&nbsp;&nbsp;发布时间: " + business.Items.Tables[0].Rows[0]["Times"].ToString().Trim() + "</div>");
                strbInfo.Append("<div style=\"clear:both;\"></div>");
                strbInfo.Append("<div>" + business.Items.Tables[0].Rows[0]["Content"].ToString() + "</div>");
            }
            else
            {
                // An unknown or deleted sn shows this message and leaves intClick at 0.
                strbInfo.Append("不存在或已删除！");
            }
        }
        catch
        {
            strbInfo.Append("数据库连接出错！");
        }
        return strbInfo.ToString();
    }


    /// <summary>
    /// 增加点击量
    /// </summary>
    private void ClickAddOne()
    {
        try
        {
            // Uses the same Sn filter as BindOne, so the update targets the article that was
            // shown.
            t_InfoObj.FileterSn fileter = new t_InfoObj.FileterSn();
            t_InfoUpdateClick business = new t_InfoUpdateClick();
            business.connectionType = true;

            fileter.Sn = strSn;
            business.Filter = fileter;
            // Adds the increment set in BindOne to the stored count in one statement. Any failure
            // is swallowed so the article still renders.
            business.Items.Click = intClick;
            business.RunBusiness(true);
        }
        catch
        { }
    }
}
