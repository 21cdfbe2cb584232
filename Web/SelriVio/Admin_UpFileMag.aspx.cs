/*
 * Lists the files in the UploadFiles folder one level above this page as HTML table rows, and
 * deletes a file when its link is followed. On the first request, Page_Load first deletes the file
 * named by the url query value, then builds the rows into fileList. Each row's delete link carries
 * the file's URL-encoded full path back to this page. DelFile removes only paths that resolve
 * inside the upload folder.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Security.Principal;
using System.Security.Cryptography;
using System.IO;

/// <summary>
///描述：信息发布系统 Admin_UpFileMag 类
/// 上传文件的管理
/// </summary>

public partial class SelriVio_Admin_UpFileMag : System.Web.UI.Page
{
    /// <summary>
    /// Holds the table rows built by ReadDirectory on the first request; stays empty on postbacks.
    /// </summary>
    public string fileList = "";
    private string url = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        //验证是否登录
        if (Session["info"] == null)
        {
            Response.Redirect("Admin_Login.aspx");
        }
        // url is treated as a full server path, which is the form the delete links produce.
        if (Request.QueryString["url"] != null) url = Request.QueryString["url"].ToString().Trim();

        if (!IsPostBack)
        {
            if (url != "")
            {
                // Deleting before listing keeps the removed file out of this request's rows.
                DelFile(url);
            }
            fileList = ReadDirectory();
        }
    }

    //读取IO文件
    private string ReadDirectory()
    {
        System.Text.StringBuilder filesList = new System.Text.StringBuilder();
        long tasltol = 0;
        try
        {
            string filePath = Server.MapPath("../UploadFiles/");
            if (System.IO.Directory.Exists(filePath))
            {
                System.IO.DirectoryInfo dirInfo = new DirectoryInfo(filePath);
                System.IO.FileInfo[] files = dirInfo.GetFiles("*");

                //循环所有文件
                if (files.Length > 0)
                {
                    foreach (System.IO.FileInfo file in files)
                    {
                        filesList.Append("<tr onMouseOut=this.style.backgroundColor='' onMouseOver=this.style.backgroundColor='#BFDFFF'>");
                        filesList.Append("<td width=32% height=23 class=fl1><a href=../UploadFiles/" + file.Name + " target=_blank>" + file.Name + "</a></td>");
                        // Sizes are whole kilobytes by integer division: 1,500 bytes shows as 1 K,
                        // and anything under 1,024 bytes as 0 K.
                        filesList.Append("<td width=16% height=23 class=fl1>" + Convert.ToString((file.Length / 1024)) + " K</td>");
                        filesList.Append("<td width=21% align=center class=fl1>" + FunClass.GetFileInfomation.GetTypeName(file.FullName) + "</td>");
                        filesList.Append("<td width=22% align=center class=fl1>" + file.CreationTime + "</td>");
                        filesList.Append("<td width=9% align=center class=fl1><a href=Admin_UpFileMag.aspx?url=" + Server.UrlEncode(file.FullName) + ">删除</a></td>");
                        filesList.Append("</tr>");
                        // The total adds these truncated kilobytes, and lb_Taltol shows it divided
                        // by 1024, truncated again. For example, 700 K and 600 K sum to 1300,
                        // shown as 1.
                        tasltol += (file.Length / 1024);
                    }
                } 
            }            
            lb_Taltol.Text = Convert.ToString((tasltol / 1024));
        }
        catch (Exception ex)
        {
            // On failure, the exception text is appended after any rows already built.
            filesList.Append(ex.ToString());
        }        
        return filesList.ToString();
    }

    //删除文件
    private void DelFile(string url)
    {
        try
        {
            // The trailing separator makes the prefix test below match only paths inside the
            // folder. Without it, a sibling folder whose name begins with UploadFiles would also
            // pass.
            string baseDir = Path.GetFullPath(Server.MapPath("../UploadFiles/"));
            if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                baseDir += Path.DirectorySeparatorChar;
            }
            // GetFullPath resolves relative segments such as .. before the comparison.
            string fullPath = Path.GetFullPath(url);
            if (fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase) && System.IO.File.Exists(fullPath))
            {
                System.IO.File.Delete(fullPath);
                // Redirect with false does not end the request, so Page_Load still goes on to
                // build the list.
                Response.Redirect("Admin_UpFileMag.aspx", false);
            }
            else
            {
                FunClass.Alart.ShowAlart(System.Web.HttpContext.Current, "数据库备份文件不存在！\r\n路径：" + url, FunClass.Alart.AlartState.Error, "Admin_Data.aspx?action=mag");
            }
        }
        catch (Exception ex)
        {
            FunClass.Alart.ShowAlart(System.Web.HttpContext.Current, "无法删除数据库备份文件！错误：" + ex.Message, FunClass.Alart.AlartState.Error, "Admin_Data.aspx?action=mag");
        }
    }
}
