/*
 * Manages success-case entries: it lists them with paging, shows an add or edit form, deletes
 * checked rows, and stores an uploaded image with a 150 by 150 thumbnail. Page_Load requires a
 * session identity and reads sn, action and page from the query. It hides both panels, and on the
 * first load shows the form (Panel1) for add and edit, or the list (Panel2) for mag and any other
 * non-empty action. bt_OK_Click picks Update when sn is present and Add otherwise. Both save an
 * accepted image under UploadFiles with a timestamp name, then write the author from the session
 * cookie along with the form fields.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using RALVIBEX.Bll;
using RALVIBEX.Dal;
using System.Drawing.Imaging;
using System.Drawing;
using System.Text.RegularExpressions;

public partial class SelriVio_Admin_Case : System.Web.UI.Page
{
    #region declarations
    /// <summary>
    /// Key taken from the query; its presence switches the confirm button from adding to updating.
    /// </summary>
    private string _sn = null;
    private string _action = "";
    /// <summary>
    /// Passed to the paging helper as the current page; it stays empty when the query has no page
    /// value.
    /// </summary>
    private string currPage = "";
    /// <summary>
    /// Identity cookie taken from the session; its username becomes the author of saved rows.
    /// </summary>
    HttpCookie cookies;
    #endregion
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Session["info"] != null)//保存身份验证
        {
            cookies = (HttpCookie)Session["info"];
        }
        else
        {
            Response.Redirect("Admin_Login.aspx");
        }
        //---------------------------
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
        // Both panels start hidden on every request; on postback or with no action they stay
        // hidden unless a handler shows one, as btn_Del_Click does.
        Panel1.Visible = false;
        Panel2.Visible = false;
        if (!IsPostBack && _action != "")
        {
            switch (_action)
            {
                case "add":
                    Panel1.Visible = true;
                    Panel2.Visible = false;
                    break;
                case "edit":
                    Panel1.Visible = true;
                    Panel2.Visible = false;
                    // BindOne also fills the file path fields that Update falls back on when no
                    // new image is sent.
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
    //类型数据绑定
    private void BindList()
    {
        try
        {
            t_SuccCaseQuery Bll = new t_SuccCaseQuery();
            Bll.connectionType = false;
            Bll.RunBusiness();
            if (Bll.Items.Tables[0].Rows.Count > 0)
            {
                // FunClass.BindPage gets the rows, the row count, 20 per page and the current
                // page, binds RepList, and returns the paging text for MyPage. The last argument
                // is the link prefix ending in page=.
                MyPage.Text = FunClass.BindPage(RepList, Bll.Items.Tables[0], Bll.Items.Tables[0].Rows.Count, 20, currPage, 0, "Admin_Case.aspx?action=mag&page=");
            }
            else
            {
                // With no rows, the repeater is still bound to the empty result so old items are
                // cleared, and a no-data note is shown.
                RepList.DataSource = Bll.Items;
                RepList.DataBind();
                MyPage.Text = "暂无数据！";
            }
        }
        catch
        {
            MyPage.Text = "<font color=red>数据库绑定失败！</font>";
        }
    }
    private void BindOne()
    {
        try
        {
            t_SuccCaseObj.FileterSn Filter = new t_SuccCaseObj.FileterSn();
            t_SuccCaseQuery Bll = new t_SuccCaseQuery();
            // The filter uses the query key; a missing or unknown key returns no rows and leads to
            // the alert that goes back to the list.
            Filter.Sn = _sn;
            Bll.Filter = Filter;
            Bll.connectionType = false;
            Bll.RunBusiness();
            if (Bll.Items.Tables[0].Rows.Count > 0)
            {
                customer.Text = Bll.Items.Tables[0].Rows[0]["customer"].ToString();
                tools.Text = Bll.Items.Tables[0].Rows[0]["tools"].ToString();
                url.Text = Bll.Items.Tables[0].Rows[0]["url"].ToString();
                // files and x_file keep the stored image and thumbnail paths, so an edit without
                // an upload preserves them.
                files.Text = Bll.Items.Tables[0].Rows[0]["FileUrl"].ToString();
                x_file.Text = Bll.Items.Tables[0].Rows[0]["X_FileUrl"].ToString();
            }
            else
            {
                FunClass.Alart.ShowAlart(HttpContext.Current, "成功案例不存在或已删除！", FunClass.Alart.AlartState.error, "Admin_Case.aspx?action=mag");
            }
        }
        catch
        {
            FunClass.Alart.ShowAlart(HttpContext.Current, "发生异常，删除失败！", FunClass.Alart.AlartState.error, "Admin_Case.aspx?action=mag");
        }
    }
    //添加
    private void Add()
    {
        try
        {
            string path_files = "UploadFiles";
            // The yyyyMMddHHmmss format gives a 14-digit name, so two uploads in the same second
            // map to the same path, and the File.Exists check below then turns the second one
            // away.
            String sNewFileName = System.DateTime.Now.ToString("yyyyMMddHHmmss");
            string files = "";
            string x_files = "";
            if (FileUpload1.HasFile)
            {
                // A file that fails IsImageUpload is passed over without a message; files and
                // x_files stay empty and the row is saved without an image.
                if (IsImageUpload())
                {
                    string filename = FileUpload1.PostedFile.FileName;
                    string[] str = filename.Split('.');
                    // The extension is the text after the last dot; e.g. "a.b.png" splits into a,
                    // b, png and gives png.
                    string FileExtension = str[str.Length - 1].ToString();
                    // files is the relative path stored in the row, with forward slashes, while
                    // path is the disk location resolved one folder above this page, so images sit
                    // in a sibling UploadFiles folder.
                    files = path_files + "/" + sNewFileName + "." + FileExtension;
                    string path = Server.MapPath("..\\" + path_files + "\\" + sNewFileName + "." + FileExtension);
                    // The thumbnail shares the name with an _X suffix, e.g. name.png and
                    // name_X.png.
                    x_files = path_files + "/" + sNewFileName + "_X." + FileExtension;
                    string path_x = Server.MapPath("..\\" + path_files + "\\" + sNewFileName + "_X." + FileExtension);
                    if (!System.IO.File.Exists(path))
                    {
                        try
                        {
                            // Saving comes first because MakeThumbnail reads the saved file back
                            // from disk.
                            FileUpload1.SaveAs(path);
                            //缩略图
                            MakeThumbnail(path, path_x, 150, 150, "Cut");
                        }
                        catch
                        {
                            FunClass.Alart.ShowAlart(HttpContext.Current, "发生异常，操作失败！", FunClass.Alart.AlartState.error, "Admin_Case.aspx?action=");
                        }
                    }
                    else
                    {
                        FunClass.Alart.ShowAlart(HttpContext.Current, "文件已经存在，请重命名后上传！", FunClass.Alart.AlartState.error, "Admin_Case.aspx?action=");
                    }
                }
            }

            t_SuccCaseADD Bll = new t_SuccCaseADD();
            //作者
            Bll.Items.author = cookies != null ? cookies.Values["username"].ToString() : "";
            Bll.Items.customer = customer.Text.Trim();
            // These stay empty when no accepted image came in, so a new row then has no image
            // paths.
            Bll.Items.FileUrl = files;
            Bll.Items.X_FileUrl = x_files;
            Bll.Items.tools = tools.Text.Trim();
            Bll.Items.url = url.Text.Trim();
            Bll.connectionType = false;
            Bll.RunBusiness(true);
            FunClass.Alart.ShowAlart(HttpContext.Current, "成功添加成功案例！", FunClass.Alart.AlartState.error, "Admin_Case.aspx?action=mag");
        }
        catch
        {
            FunClass.Alart.ShowAlart(HttpContext.Current, "发生异常，操作失败！", FunClass.Alart.AlartState.error, "Admin_Case.aspx?action=");
        }
    }
    //修改
    private void Update()
    {
        try
        {
            string path_files = "UploadFiles";
            // Upload handling repeats the steps in Add, so changes to naming, folder or thumbnail
            // size belong in both methods.
            String sNewFileName = System.DateTime.Now.ToString("yyyyMMddHHmmss");
            string files = "";
            string x_files = "";
            if (FileUpload1.HasFile)
            {
                if (IsImageUpload())
                {
                    string filename = FileUpload1.PostedFile.FileName;
                    string[] str = filename.Split('.');
                    string FileExtension = str[str.Length - 1].ToString();
                    files = path_files + "/" + sNewFileName + "." + FileExtension;
                    string path = Server.MapPath("..\\" + path_files + "\\" + sNewFileName + "." + FileExtension);
                    x_files = path_files + "/" + sNewFileName + "_X." + FileExtension;
                    string path_x = Server.MapPath("..\\" + path_files + "\\" + sNewFileName + "_X." + FileExtension);
                    if (!System.IO.File.Exists(path))
                    {
                        try
                        {
                            FileUpload1.SaveAs(path);
                            //缩略图
                            MakeThumbnail(path, path_x, 150, 150, "Cut");
                        }
                        catch
                        {
                            FunClass.Alart.ShowAlart(HttpContext.Current, "发生异常，操作失败！", FunClass.Alart.AlartState.error, "Admin_Case.aspx?action=");
                        }
                    }
                    else
                    {
                        FunClass.Alart.ShowAlart(HttpContext.Current, "文件已经存在，请重命名后上传！", FunClass.Alart.AlartState.error, "Admin_Case.aspx?action=");
                    }
                }
            }

            t_SuccCaseObj.FileterSn Filter = new t_SuccCaseObj.FileterSn();
            t_SuccCaseUpdate Bll = new t_SuccCaseUpdate();
            Filter.Sn = _sn;
            Bll.Filter = Filter;
            //作者
            Bll.Items.author = cookies != null ? cookies.Values["username"].ToString() : "";
            Bll.Items.customer = customer.Text.Trim();
            // An empty new path means no upload was accepted, so the stored path that BindOne put
            // in the form is kept.
            Bll.Items.FileUrl = files != "" ? files : this.files.Text.Trim();
            Bll.Items.X_FileUrl = x_files != "" ? x_files : x_file.Text.Trim();
            Bll.Items.tools = tools.Text.Trim();
            Bll.Items.url = url.Text.Trim();
            Bll.connectionType = false;
            Bll.RunBusiness(true);
            FunClass.Alart.ShowAlart(HttpContext.Current, "成功修改成功案例！", FunClass.Alart.AlartState.error, "Admin_Case.aspx?action=mag");
        }
        catch
        {
            FunClass.Alart.ShowAlart(HttpContext.Current, "发生异常，操作失败！", FunClass.Alart.AlartState.error, "Admin_Case.aspx?action=");
        }
    }
    //上传的文件须是图片：类型与扩展名都须是图片
    private bool IsImageUpload()
    {
        // ContentType is what the browser reports, so the file name's extension is checked too,
        // and both must match.
        string contenttype = FileUpload1.PostedFile.ContentType;
        // The pattern is anchored at the end and ignores case, so "A.JPG" passes and "a.png.txt"
        // fails.
        return (contenttype == "image/bmp" || contenttype == "image/gif" || contenttype == "image/pjpeg" || contenttype == "image/jpeg" || contenttype == "image/png")
            && Regex.IsMatch(FileUpload1.PostedFile.FileName, @"\.(bmp|gif|jpe?g|png)$", RegexOptions.IgnoreCase);
    }
    //删除指定的类型
    private void Del(string _str)
    {
        try
        {
            t_SuccCaseObj.FileterSn Filter = new t_SuccCaseObj.FileterSn();
            t_SuccCaseDel Bll = new t_SuccCaseDel();
            Filter.Sn = _str;
            Bll.Filter = Filter;
            Bll.connectionType = false;
            Bll.RunBusiness(true);
        }
        catch
        {
            // Rethrows so the caller's catch shows one alert for the whole delete.
            throw;//交由调用者提示
        }
    }

    #region 按钮事件
    protected void bt_OK_Click(object sender, EventArgs e)//确定
    {
        if (_sn != null && _sn != "")
        {
            Update();
        }
        else
        {
            Add();
        }
    }
    protected void btn_Del_Click(object sender, EventArgs e)//删除
    {
        try
        {
            string index = "";
            // Each repeater row holds an HtmlInputCheckBox with id Sn whose value is that row's
            // key.
            foreach (RepeaterItem ri in RepList.Items)
            {
                HtmlInputCheckBox sn = (HtmlInputCheckBox)ri.FindControl("Sn");
                if (sn != null && sn.Checked)//选中才可以删除
                {
                    index += sn.Value.ToString() + ",";
                }
            }
            string[] Code = index.Split(',');
            for (int k = 0; k < Code.Length; k++)
            {
                // A failing delete ends the loop, because Del rethrows; later keys are not deleted
                // and the list is not rebound.
                Del(Code[k].ToString());
            }
            // Rebinding and showing Panel2 are needed because Page_Load hid both panels on this
            // postback.
            BindList();
            Panel1.Visible = false;
            Panel2.Visible = true;
        }
        catch
        {
            FunClass.Alart.ShowAlart(HttpContext.Current, "发生异常，操作失败！", FunClass.Alart.AlartState.error, "Admin_Case.aspx");
        }
    }
    #endregion


    protected void RepList_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        if (e.CommandName != "")
        {
            // CommandName carries the row key, so any item command opens that case in edit mode.
            Response.Redirect("Admin_Case.aspx?action=edit&sn=" + e.CommandName);
        }

    }
    /// <summary>
    /// Draws the picture at Path_sypf, at its own size, into the bottom-right corner of the picture
    /// at Path and saves the result to Path_syp.
    /// </summary>
    protected void AddWaterPic(string Path, string Path_syp, string Path_sypf)
    {
        System.Drawing.Image image = System.Drawing.Image.FromFile(Path);
        System.Drawing.Image copyImage = System.Drawing.Image.FromFile(Path_sypf);
        Graphics g = Graphics.FromImage(image);
        g.DrawImage(copyImage,
        new Rectangle(image.Width - copyImage.Width, image.Height - copyImage.Height, copyImage.Width, copyImage.Height), 0, 0, copyImage.Width, copyImage.Height, GraphicsUnit.Pixel);

        // Image.FromFile keeps its source file locked until disposal, so the result is written to
        // a separate path.
        g.Dispose();
        copyImage.Dispose();
        image.Save(Path_syp);
        image.Dispose();
    }

    /// <summary>
    /// Writes a fixed line of green 10-point Verdana text, 14 pixels in from the top-left, onto the
    /// picture at Path and saves it to Path_sy.
    /// </summary>
    protected void AddWater(string Path, string Path_sy)
    {
        string addText = "www.sample-studio.example";
        System.Drawing.Image image = System.Drawing.Image.FromFile(Path);
        Graphics g = Graphics.FromImage(image);
        g.DrawImage(image, 0, 0, image.Width, image.Height);
        System.Drawing.Font f = new System.Drawing.Font("Verdana", 10);
        System.Drawing.Brush b = new System.Drawing.SolidBrush(System.Drawing.Color.Green);
        g.DrawString(addText, f, b, 14, 14);
        g.Dispose();
        image.Save(Path_sy);
        image.Dispose();
    }

    /// <summary>
    /// Builds a width by height JPEG thumbnail. HW stretches to the exact size; W keeps the width
    /// and derives the height; H keeps the height and derives the width; Cut crops the centre to
    /// the target ratio. Any other mode acts like HW.
    /// </summary>
    public static void MakeThumbnail(string originalImagePath, string thumbnailPath, int width, int height, string mode)
    {
        System.Drawing.Image originalImage = System.Drawing.Image.FromFile(originalImagePath);
        int towidth = width;
        int toheight = height;
        int x = 0;
        int y = 0;
        int ow = originalImage.Width;
        int oh = originalImage.Height;

        switch (mode)
        {
            case "HW"://指定高宽缩放（可能变形）
                break;
            case "W"://指定宽，高按比例
                // Integer arithmetic, e.g. 800x600 with width 150 gives 600*150/800 = 112.
                toheight = originalImage.Height * width / originalImage.Width;
                break;
            case "H"://指定高，宽按比例
                towidth = originalImage.Width * height / originalImage.Height;
                break;
            case "Cut"://指定高宽裁减（不变形）
                // Trace for 800x600 into 150x150: 1.333 is greater than 1, so the full height of
                // 600 is kept, ow = 600*150/150 = 600 and x = (800-600)/2 = 100, giving the centre
                // 600x600 square.
                if ((double)originalImage.Width / (double)originalImage.Height > (double)towidth / (double)toheight)
                {
                    //高以原图为准
                    oh = originalImage.Height;
                    ow = originalImage.Height * towidth / toheight;
                    y = 0;
                    x = (originalImage.Width - ow) / 2;
                }
                else
                {
                    //宽以原图为准
                    ow = originalImage.Width;
                    // Trace for a taller 600x900 into 150x150: ow = 600, oh = 600*150/150 = 600
                    // and y = (900-600)/2 = 150.
                    oh = originalImage.Width * height / towidth;
                    x = 0;
                    y = (originalImage.Height - oh) / 2;
                }
                break;
            default:
                break;
        }

        System.Drawing.Image bitmap = new System.Drawing.Bitmap(towidth, toheight);

        Graphics g = System.Drawing.Graphics.FromImage(bitmap);
        g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
        g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
        g.Clear(Color.Transparent);
        // The source rectangle x, y, ow, oh is scaled into the whole target, so with Cut only the
        // centred crop appears.
        g.DrawImage(originalImage, new Rectangle(0, 0, towidth, toheight), new Rectangle(x, y, ow, oh), GraphicsUnit.Pixel);

        try
        {
            // Saved as JPEG whatever extension thumbnailPath has, so a .png name can hold JPEG
            // data.
            bitmap.Save(thumbnailPath, ImageFormat.Jpeg);
        }
        catch (System.Exception e)
        {
            throw e;
        }
        finally
        {
            // Releases the source file lock and the drawing objects whether or not saving
            // succeeded.
            originalImage.Dispose();
            bitmap.Dispose();
            g.Dispose();
        }
    }
}
