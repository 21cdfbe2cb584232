/*
 * Reads the about-us record through t_AboutUsQuery and returns its third column as text for the
 * contact page. The title comes from MethodClass.Titles and is set on the first request only.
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

using System.Text;

public partial class Contact : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            Bind();
            this.Title = MethodClass.Titles;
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
            // Only the first row is read; any further rows are ignored.
            t_AboutUsQuery business = new t_AboutUsQuery();
            business.connectionType = true;
            business.RunBusiness();

            if (business.Items.Tables[0].Rows.Count > 0)
            {
                strbInfo.Append(business.Items.Tables[0].Rows[0][2].ToString(
                ));
            }
            else
            {
                strbInfo.Append("暂无！");
            }
        }
        catch
        {
            // Any exception thrown while building or running the query, not only a connection
            // failure, produces this same message.
            strbInfo.Append("数据库连接出错！");
        }

        return strbInfo.ToString();
    }
}
