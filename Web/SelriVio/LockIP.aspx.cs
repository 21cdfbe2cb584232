/*
 * After checking for an admin session, the button handler downloads a page from this same site
 * over HTTP. It saves the page's HTML as a new .htm file in the folder above this page, then
 * writes a link to that file. Page_Load also prints the mapped server path of ../Default.aspx on
 * every load.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.Util;
using System.Net;
using System.IO;
using System.Text;

/// <summary>
/// 将网页生成静态htm文件
/// </summary>

public partial class SelriVio_LockIP : System.Web.UI.Page
{

    protected void Page_Load(object sender, EventArgs e)
    {
        //验证是否登录
        if (Session["info"] == null)
        {
            Response.Redirect("Admin_Login.aspx");
        }
        Response.Write(Server.MapPath("../Default.aspx"));
    }

    protected void Button2_Click(object sender, EventArgs e)
    {
        Encoding encode = Encoding.GetEncoding("utf-8");
        StreamReader sr = null;
        StreamWriter sw = null;
        string postString = null;

        // The Uri constructor throws on text that is not an absolute URI.
        Uri uri = new Uri(txtUrl.Text.Trim());
        //只生成本站的网页
        if (uri.GetLeftPart(UriPartial.Authority) != Request.Url.GetLeftPart(UriPartial.Authority))
        {
            FunClass.Alart.ShowAlart(HttpContext.Current, "只能生成本站的网页！", FunClass.Alart.AlartState.Back, "");
            return;
        }
        WebRequest wReq = WebRequest.Create(uri);
        WebResponse wResp = wReq.GetResponse();
        sr = new StreamReader(wResp.GetResponseStream(), encode);
        try
        {
            sr = new StreamReader(wResp.GetResponseStream(), encode);
            // The page is decoded as UTF-8 whatever charset the response declares.
            postString = sr.ReadToEnd();
        }
        catch (Exception ex)
        {
            throw ex;
        }
        finally
        {
            sr.Close();
        }

        // The name has fourteen digits, from the year down to the second. Two saves in the same
        // second produce the same name, and append false overwrites the earlier file.
        string fileName = DateTime.Now.ToString("yyyyMMddHHmmss") + ".htm";
        try
        {
            sw = new StreamWriter(Server.MapPath("../") + fileName, false, encode);
            sw.Write(postString);
            sw.Flush();
        }
        catch (Exception ex)
        {
            throw ex;
        }
        finally
        {
            sw.Close();
            Response.Write("恭喜<a href=../" + fileName + " target=_blank>" + fileName + "</a>已经生成，保存在htm文件夹下！");
        }
    }
}
