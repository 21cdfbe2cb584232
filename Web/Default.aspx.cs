/*
 * Builds the home page's case showcase as table-cell HTML from t_SuccCaseQuery. The first case
 * gets a large image cell spanning four rows, up to three more get small thumbnails, and a link
 * row to SuccCase.aspx closes the block. The title is set on every request, the markup only on the
 * first.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;

using RALVIBEX.Dal;
using RALVIBEX.Dal.Base;
using System.Data.SqlClient;

using RALVIBEX.Entitys;
using RALVIBEX.Bll;

public partial class _Default : System.Web.UI.Page
{

    protected void Page_Load(object sender, EventArgs e)
    {
        this.Title = MethodClass.Titles;
        if (!IsPostBack)
        {
            Bind();
        }
    }
    /// <summary>
    /// 绑定用户服务案例
    /// </summary>
    /// <returns></returns>
    public string Bind()
    {
        StringBuilder strbInfo = new StringBuilder();
        try
        {
            t_SuccCaseQuery business = new t_SuccCaseQuery();
            business.connectionType = true;
            business.RunBusiness();

            if (business.Items.Tables[0].Rows.Count > 0)
            {
                // Columns are read by position: 1 is the client name, 2 the tool, 3 the site
                // address, and 5 the image path, used both as the link target and as the thumbnail
                // source.
                int i = 0;
                for (i = 0; i < business.Items.Tables[0].Rows.Count; i++)
                {
                    if (i == 0)
                    {
                        strbInfo.Append("<td rowSpan=4><div class=thumb>");
                        strbInfo.Append("<a href=" + business.Items.Tables[0].Rows[i][5] + " rel=lightbox title=" + business.Items.Tables[0].Rows[i][1] + ">");
                        strbInfo.Append("<img height=200 src=" + business.Items.Tables[0].Rows[i][5] + " width=300 /></a><br><br>");
                        strbInfo.Append("<strong>" + business.Items.Tables[0].Rows[i][1] + "</strong><br><strong>Status:</strong> <span class=hijau>Online</span>&nbsp;&nbsp;&nbsp;<strong>Visit:</strong>");
                        strbInfo.Append("<a href=" + business.Items.Tables[0].Rows[i][3] + ">" + business.Items.Tables[0].Rows[i][3] + "</a></a></td>");
                    }
                    else
                    {
                        // The second case shares the large cell's row; each later one opens its own.
                        strbInfo.Append(i == 1 ? "<td>" : "<tr><td>");
                        strbInfo.Append("<div class=thumb>");
                        strbInfo.Append("<a href=" + business.Items.Tables[0].Rows[i][5] + " rel=lightbox><img class=floatLeft height=67 src=" + business.Items.Tables[0].Rows[i][5] + " width=100></a>");
                        strbInfo.Append("客户: <a href=\"#\">" + business.Items.Tables[0].Rows[i][1] + "</a> <br>工具: " + business.Items.Tables[0].Rows[i][2] + " <br>网址: <span class=hijau>" + business.Items.Tables[0].Rows[i][3] + "</span><br>");
                        strbInfo.Append("</div>");
                        strbInfo.Append("</td></tr>");
                    }
                    // Stopping after index 3 caps the block at four cases, matching the four rows
                    // the first cell spans; with six rows, indexes 0 to 3 are written and rows 4
                    // and 5 are skipped.
                    if (i == 3)
                    {
                        break;
                    }
                }
                // The link row is added whenever at least one case exists, even if fewer than four
                // were written.
                strbInfo.Append("<tr><td>");
                strbInfo.Append("<img alt=arrow src=Images/validate.jpg>更多 <span class=hijau>案例?</span> <a href=SuccCase.aspx>点击!</a> ");
                strbInfo.Append("</td></tr>");
            }
            else
            {
                strbInfo.Append("暂无!");
            }
        }
        catch
        {
            // Whatever was appended before the exception stays in the output, and this message is
            // added after it.
            strbInfo.Append("数据库连接出错!");
        }

        return strbInfo.ToString();
    }
}
