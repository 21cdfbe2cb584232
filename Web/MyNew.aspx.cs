/*
 * Lists short news items from t_MyNewQuery as HTML lines. Each line shows the item's date as
 * yyyy-MM-dd followed by its text, and a fixed page title is set on the first request.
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

using RALVIBEX.Entitys;
using RALVIBEX.Bll;

public partial class MyNew : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            Bind();
            this.Title = "Northwind Labs - 专业ASP.NET网站开发";
        }

    }
    /// <summary>
    /// 绑定信息
    /// </summary>
    public string Bind()
    {
        StringBuilder strbInfo = new StringBuilder();
        try
        {
            t_MyNewQuery business = new t_MyNewQuery();
            business.connectionType = true;
            business.RunBusiness();

            if (business.Items.Tables[0].Rows.Count > 0)
            {
                for (int i = 0; i < business.Items.Tables[0].Rows.Count; i++)
                {
                    // Column 2 must parse with DateTime.Parse under the server's culture, and only
                    // its date part is shown; column 0 supplies the text.
                    strbInfo.Append("<div style='line-height:20px;'>[<font color=#8ecc12>" + DateTime.Parse(business.Items.Tables[0].Rows[i][2].ToString()).ToString("yyyy-MM-dd") + "</font>]&nbsp;&nbsp;&nbsp;" + business.Items.Tables[0].Rows[i][0].ToString() + "</div><br/>");

                }
            }
            else
            {
                strbInfo.Append("暂无！");
            }
        }
        catch
        {
            // If a date fails to parse partway through, the lines already built remain and this
            // message is appended after them.
            strbInfo.Append("数据库连接出错！");
        }

        return strbInfo.ToString();
    }
}
