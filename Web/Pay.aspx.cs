/*
 * Reads the same about-us record as the contact page through t_AboutUsQuery, but returns its
 * fourth column for the payment page. A fixed title is set on the first request.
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

public partial class Pay : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            Bind();
            this.Title = "Northwind Labs官方网站-付款方式";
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
            t_AboutUsQuery business = new t_AboutUsQuery();
            business.connectionType = true;
            business.RunBusiness();

            if (business.Items.Tables[0].Rows.Count > 0)
            {
                // Only the first row's column 3 is used; other rows and columns are ignored.
                strbInfo.Append(business.Items.Tables[0].Rows[0][3].ToString());
            }
            else
            {
                strbInfo.Append("暂无！");
            }
        }
        catch
        {
            // Any exception, not only a connection failure, yields this message.
            strbInfo.Append("数据库连接出错！");
        }

        return strbInfo.ToString();
    }
}
