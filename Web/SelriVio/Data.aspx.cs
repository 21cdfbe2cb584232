/*
 * Maintains the site's Access database file and its backup copies. Page_Load sends visitors
 * without a login session to the login page and reads the action and url query values. On first
 * load it shows one of four panels (backup, restore, compact, manage) or deletes a backup file.
 * The button handlers turn names typed into text boxes into paths under DataBackup, check with
 * IsInFolder that the result stays inside that folder, then copy files between there and
 * ../App_Data/MyData.mdb, or compact that file in place through JRO. The manage view renders the
 * backup files as HTML table rows into fileList, and outcomes are reported through
 * FunClass.Alart.ShowAlart.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using ADOX;
using JRO;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;

public partial class SelriVio_Admin_Data : System.Web.UI.Page
{
    /// <summary>
    /// 文件信息类型
    /// </summary>
    public enum GetFileInfoFlags
    {
        /// <summary>
        /// Values for GetFileInfo's uFlags argument; GetTypeName passes only SHGFI_TYPENAME, so
        /// only szTypeName is requested.
        /// </summary>
        SHGFI_ICON = 0x100,                      // get icon
        SHGFI_DISPLAYNAME = 0x200,               // get display name
        SHGFI_TYPENAME = 0x400,                  // get type name
        SHGFI_ATTRIBUTES = 0x800,                // get attributes
        SHGFI_ICONLOCATION = 0x1000,             // get icon location
        SHGFI_EXETYPE = 0x2000,                  // return exe type
        SHGFI_SYSICONINDEX = 0x4000,             // get system icon index
        SHGFI_LINKOVERLAY = 0x8000,              // put a link overlay on icon
        SHGFI_SELECTED = 0x10000,                // show icon in selected state
        SHGFI_ATTR_SPECIFIED = 0x20000,          // get only specified attributes
        SHGFI_LARGEICON = 0x0,                   // get large icon
        SHGFI_SMALLICON = 0x1,                   // get small icon
        SHGFI_OPENICON = 0x2,                    // get open icon
        SHGFI_SHELLICONSIZE = 0x4,               // get shell size icon
        SHGFI_PIDL = 0x8,                        // pszPath is a pidl
        SHGFI_USEFILEATTRIBUTES = 0x10,          // use passed dwFileAttribute
        SHGFI_ADDOVERLAYS = 0x000000020,         // apply the appropriate overlays
        SHGFI_OVERLAYINDEX = 0x000000040,        // Get the index of the overlay in the upper 8 bits of the iIcon
    }
    /// <summary>
    /// 文件属性类型
    /// </summary>
    public enum FileAttributeFlags : int
    {
        /// <summary>
        /// Values for GetFileInfo's dwFileAttributes argument; GetTypeName passes
        /// FILE_ATTRIBUTE_NORMAL.
        /// </summary>
        FILE_ATTRIBUTE_READONLY = 0x00000001,
        FILE_ATTRIBUTE_HIDDEN = 0x00000002,
        FILE_ATTRIBUTE_SYSTEM = 0x00000004,
        FILE_ATTRIBUTE_DIRECTORY = 0x00000010,
        FILE_ATTRIBUTE_ARCHIVE = 0x00000020,
        FILE_ATTRIBUTE_DEVICE = 0x00000040,
        FILE_ATTRIBUTE_NORMAL = 0x00000080,
        FILE_ATTRIBUTE_TEMPORARY = 0x00000100,
        FILE_ATTRIBUTE_SPARSE_FILE = 0x00000200,
        FILE_ATTRIBUTE_REPARSE_POINT = 0x00000400,
        FILE_ATTRIBUTE_COMPRESSED = 0x00000800,
        FILE_ATTRIBUTE_OFFLINE = 0x00001000,
        FILE_ATTRIBUTE_NOT_CONTENT_INDEXED = 0x00002000,
        FILE_ATTRIBUTE_ENCRYPTED = 0x00004000
    }
    /// <summary>
    /// 文件类型
    /// </summary>
    public struct FileInfomation
    {
        /// <summary>
        /// 图标句柄
        /// </summary>
        public IntPtr hIcon;// : OUT OPTIONAL : THE HANDLE TO THE ICON, CALLER IS RESPONSIBLE TO FREE
        /// <summary>
        /// 图标文件的图标列表中的索引
        /// </summary>
        public int iIcon;// : OUT : INDEX TO THE ICON IMAGE WITHIN THE SYSTEM IMAGE LIST 
        /// <summary>
        /// 文件属性
        /// </summary>
        public int dwAttributes;
        /// <summary>
        /// 文件名/图标文件名
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string szDisplayName;// : OUT : DISPLAY NAME (OR PATH)
        /// <summary>
        /// 文件类型
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
        public string szTypeName;
    };
    /// <summary>
    /// 文件信息
    /// </summary>
    /// <param name="pszPath">文件路径</param>
    /// <param name="dwFileAttributes">文件属性</param>
    /// <param name="psfi">文件信息</param>
    /// <param name="cbFileInfo">缓冲区大小</param>
    /// <param name="uFlags">文件类型</param>
    /// <returns>文件类型的名称</returns>
    [DllImport("shell32.dll", EntryPoint = "SHGetFileInfo")]
    public static extern int GetFileInfo(string pszPath, int dwFileAttributes, ref FileInfomation psfi, int cbFileInfo, int uFlags);

    //文件操作============================================
    string _action = "";//判断动作
    //当前文件夹下文件夹列表层字符串
    public string fileList = "";
    /// <summary>
    /// Raw url query value naming a backup file for DelFile, which deletes it only if it exists and
    /// lies under DataBackup.
    /// </summary>
    private string fileUrl = "";
    //数据库操作==========================================
    protected void Page_Load(object sender, EventArgs e)
    {
        //验证是否登录
        if (Session["info"] == null)
        {
            // One-argument Redirect ends the response, so nothing below runs without a session.
            Response.Redirect("Admin_Login.aspx");
        }
        //文件操作============================
        if (Request.QueryString["action"] != null)
        {
            _action = Request.QueryString["action"].ToString().Trim();
        }
        if (Request.QueryString["url"] != null)
        {
            fileUrl = Request.QueryString["url"].ToString().Trim();
        }
        //数据库操作==========================
        //隐藏所有面板
        panBackUp.Visible = false;
        // Panels are hidden on every request; a postback shows none of them, and the button
        // handlers answer through alerts instead.
        panCompact.Visible = false;
        panMag.Visible = false;
        panRestore.Visible = false;

        if (!this.IsPostBack)
        {
            switch (_action)
            {
                case "backup":
                    panBackUp.Visible = true;//显示备份数据库Panel
                    // Suggests a backup name built from the current local time in yyyyMMddHHmmss
                    // form, which the user may change; btn_BackUp_Click appends .mdb to it.
                    bkDBname.Text = System.DateTime.Now.ToString("yyyyMMddHHmmss");
                    break;
                case "restore":
                    panRestore.Visible = true;//显示还原DatBase
                    break;
                case "compact":
                    panCompact.Visible = true;//显示压缩数据库
                    break;
                //文件操作======================
                case "del":
                    // Deletion runs on a plain request carrying action=del and url, the form of
                    // the links ReadDirectory writes; DelFile then redirects or alerts, so no
                    // panel is needed.
                    DelFile(fileUrl);
                    break;
                //管理数据库====================
                case "mag":
                    panMag.Visible = true;//显示管理面板
                    // ReadDirectory returns table rows for the DataBackup folder, or an empty
                    // string when that folder is missing.
                    fileList = ReadDirectory(Server.MapPath("../Images/"));
                    break;
                //管理数据库====================
                default:
                    // Any other action, including none, shows the manage panel but leaves fileList
                    // empty.
                    panMag.Visible = true;//显示管理面板
                    break;
            }
        }
    }

    //数据库操作============================================
    //备份数据库
    protected void btn_BackUp_Click(object sender, EventArgs e)
    {
        try
        {
            // The typed name becomes DataBackup/<name>.mdb. A name such as ..\x resolves to x.mdb
            // in the parent folder, so IsInFolder returns false and the throw sends it to the
            // catch below.
            string _target = Server.MapPath("DataBackup/" + bkDBname.Text.Trim() + ".mdb");
            if (!IsInFolder(_target, Server.MapPath("DataBackup/")))
            {
                throw (new Exception("备份文件名无效"));
            }
            // File.Copy is called with overwrite true, so an existing backup with the same name is
            // replaced.
            this.Backup(Server.MapPath("../App_Data/MyData.mdb"), _target);
            FunClass.Alart.ShowAlart(HttpContext.Current, "成功备份数据库！", FunClass.Alart.AlartState.Blue, "Admin_Data.aspx?action=mag");
        }
        catch (Exception err)
        {
            // The exception message is shown to the user, and the alert returns to the backup
            // panel.
            FunClass.Alart.ShowAlart(HttpContext.Current, "无法备份数据库！错误：" + err.Message, FunClass.Alart.AlartState.Blue, "Admin_Data.aspx?action=backup");
        }
    }
    //压缩数据库
    protected void btn_Compact_Click(object sender, EventArgs e)
    {
        //压缩数据库
        try
        {
            // Compacts the live database in place; Compact throws if the file is missing, and the
            // alert shows that message.
            this.Compact(Server.MapPath("../App_Data/MyData.mdb"));
            FunClass.Alart.ShowAlart(HttpContext.Current, "成功压缩数据库！", FunClass.Alart.AlartState.Blue, "Admin_Data.aspx?action=mag");
        }
        catch (Exception err)
        {
            FunClass.Alart.ShowAlart(HttpContext.Current, "无法压缩数据库！错误：" + err.Message, FunClass.Alart.AlartState.Blue, "Admin_Data.aspx?action=compact");
        }
    }
    //还原数据库
    protected void btn_Restore_Click(object sender, EventArgs e)
    {
        try
        {
            // Unlike backup, no extension is appended here, so the typed name must include .mdb or
            // whatever the file is called.
            string _source = Server.MapPath("DataBackup/" + backname.Text.Trim());
            if (!IsInFolder(_source, Server.MapPath("DataBackup/")))
            {
                throw (new Exception("备份数据库不存在"));
            }
            // Recover replaces MyData.mdb with the chosen backup; a file that passes IsInFolder
            // but does not exist is rejected by Recover's own check.
            this.Recover(_source, Server.MapPath("../App_Data/MyData.mdb"));
            FunClass.Alart.ShowAlart(HttpContext.Current, "成功还原数据库！", FunClass.Alart.AlartState.Blue, "Admin_Data.aspx?action=mag");
        }
        catch (Exception err)
        {
            FunClass.Alart.ShowAlart(HttpContext.Current, "无法还原数据库！错误：" + err.Message, FunClass.Alart.AlartState.Blue, "Admin_Data.aspx?action=restore");
        }
    }

    //创建数据库
    public void Create(string mdbPath)
    {
        //检测原Access数据库文件是否存在，如果存在则返回true
        if (File.Exists(mdbPath))
        {
            // An existing file at mdbPath stops creation before ADOX is touched, so Create never
            // overwrites.
            throw (new Exception("目标数据库已存在,无法创建")); //原Access文件存在则弹出消息
        }
        // ADOX Catalog.Create takes an OLE DB connection string, so the path is wrapped in a Jet
        // 4.0 provider string.
        mdbPath = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + mdbPath;//建立数据库连接
        //此对象可用来新建和修改Access数据库文件
        ADOX.CatalogClass resultRALVIBEX = new ADOX.CatalogClass();
        resultRALVIBEX.Create(mdbPath);//创建数据库
    }

    //压缩数据库
    public void Compact(string mdbPath)
    {
        if (File.Exists(mdbPath))
        {
            string mdbName;
            // The temporary name joins the local year, month, day, hour, minute and second as
            // plain numbers with no zero padding, then adds .bak.
            mdbName = System.DateTime.Now.Year.ToString();
            mdbName += System.DateTime.Now.Month.ToString();
            mdbName += System.DateTime.Now.Day.ToString();
            mdbName += System.DateTime.Now.Hour.ToString();
            mdbName += System.DateTime.Now.Minute.ToString();
            mdbName += System.DateTime.Now.Second.ToString() + ".bak";
            // Everything up to and including the last backslash of mdbPath is kept, so the
            // temporary file sits next to the database; with no backslash, LastIndexOf gives -1
            // and the name stays relative to the working directory.
            mdbName = mdbPath.Substring(0, mdbPath.LastIndexOf("\\") + 1) + mdbName;
            //以上的代码就是生成一个新的名字。
            string newMdb = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + mdbName;//新的access
            string resMdb = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + mdbPath;//旧的access
            // CompactDatabase writes the compacted copy to a separate file, so the code compacts
            // into the temporary name, copies that back over the original, then removes it.
            JRO.JetEngineClass Jr = new JetEngineClass();
            // 压缩数据库
            Jr.CompactDatabase(resMdb, newMdb);
            // 用压缩后的数据库覆盖源数据库，并删除临时文件
            File.Copy(mdbName, mdbPath, true);
            // If the File.Copy just above throws, this delete never runs and the temporary .bak
            // file stays in the folder.
            File.Delete(mdbName);
        }
        else
        {
            throw (new Exception("目标数据库不存在,无法压缩"));
        }
    }
    //备份数据库
    public void Backup(string mdb1, string mdb2)//mdb1原始备份数据库,mdb2现备份数据库
    {
        //判断数据库1是否存在,如果不存在则弹出提示
        if (!File.Exists(mdb1))
        {
            throw (new Exception("源数据库不存在"));//原Access文件不存在则弹出错误
        }
        else//存在则继续执行复制数据库文件
        {
            try
            {
                File.Copy(mdb1, mdb2, true);//直接复制文件
            }
            catch (IOException e)
            {
                // Only IOException is rewrapped, and its full ToString text, stack trace included,
                // becomes the message the caller's alert shows; other exceptions such as
                // UnauthorizedAccessException pass through unchanged.
                throw (new Exception(e.ToString()));//弹出错误提示信息
            }
        }
    }
    //恢复数据库
    public void Recover(string mdb1, string mdb2)//mdb1备份数据库，mdb2为现数据库
    {
        // mdb1 is the backup and mdb2 the live database; the copy overwrites the live file.
        if (!System.IO.File.Exists(mdb1))//检查备份数据库是否存在,不存在则弹出提示
        {
            throw (new Exception("备份数据库不存在"));
        }
        //备份数据库存在则继续执行恢复数据命令
        else
        {
            //直接复制文件
            try
            {
                File.Copy(mdb1, mdb2, true);
            }
            catch (IOException e)
            {
                // Same rewrapping as in Backup: IOException text becomes the message, and other
                // exception types propagate unchanged.
                throw (new Exception(e.ToString()));//弹出错误提示信息
            }
        }
    }

    //文件操作============================================
    //读取文件夹下，文件list
    private string ReadDirectory(string path)
    {
        StringBuilder _str = new StringBuilder();
        try
        {
            // Rows are always read from the DataBackup folder beside this page, and a missing
            // folder gives an empty string rather than an error.
            string _filePath = Server.MapPath("DataBackup/");
            if (Directory.Exists(_filePath) == false)//目录
                return "";
            //方法2:直接用DirectoryInfo数组
            DirectoryInfo TheFolder = new DirectoryInfo(_filePath);
            //遍历文件夹
            FileInfo[] fileInfo = TheFolder.GetFiles("*");
            if (fileInfo.Length > 0)
            {
                foreach (FileInfo NextFolder in fileInfo)
                {
                    _str.Append("<tr onMouseOut=this.style.backgroundColor='' onMouseOver=this.style.backgroundColor='#BFDFFF'>");
                    _str.Append("<td width=32% height=23 class=fl1><a href=" + NextFolder.FullName + ">" + NextFolder.Name + "</a></td>");
                    // Size in whole kilobytes by integer division: 1500 bytes shows "1 K" and 500
                    // bytes shows "0 K".
                    _str.Append("<td width=16% height=23 class=fl1>" + Convert.ToString(NextFolder.Length / 1024) + " K</td>");
                    // The type text comes from FunClass.GetFileInfomation.GetTypeName, not from
                    // this class's own GetTypeName.
                    _str.Append("<td width=21% align=center class=fl1>" + FunClass.GetFileInfomation.GetTypeName(NextFolder.FullName) + "</td>");
                    _str.Append("<td width=22% align=center class=fl1>" + NextFolder.CreationTime + "</td>");
                    // The delete link carries the URL-encoded full path; Request.QueryString
                    // decodes it, Page_Load stores it in fileUrl and passes it to DelFile.
                    _str.Append("<td width=9% align=center class=fl1><a href=Admin_Data.aspx?action=del&url=" + Server.UrlEncode(NextFolder.FullName) + ">删除</a></td>");
                    _str.Append("</tr>");
                }
            }
        }
        catch (Exception e)
        {
            // On failure the exception text is returned in place of rows and becomes the content
            // of fileList.
            _str.Append(e.ToString());
        }
        return _str.ToString();
    }

    //删除文件
    private void DelFile(string url)
    {
        try
        {
            // Both conditions must hold: the file exists and its full path lies under DataBackup;
            // any other url gets the not-found alert.
            if (File.Exists(url) && IsInFolder(url, Server.MapPath("DataBackup/")))
            {
                // The redirect after the delete passes false, so it raises no ThreadAbortException
                // that the catch would turn into a failure alert.
                File.Delete(url);
                //跳转
                Response.Redirect("Admin_Data.aspx?action=mag", false);
            }
            else
            {
                //删除数据库不存在
                FunClass.Alart.ShowAlart(HttpContext.Current, "数据库备份文件不存在！\r\n路径：" + url, FunClass.Alart.AlartState.Blue, "Admin_Data.aspx?action=mag");
            }
        }
        catch (Exception err)
        {
            FunClass.Alart.ShowAlart(HttpContext.Current, "无法删除数据库备份文件！错误：" + err.Message, FunClass.Alart.AlartState.Blue, "Admin_Data.aspx?action=mag");
        }
    }

    //判断路径是否位于指定文件夹内
    private static bool IsInFolder(string path, string folder)
    {
        // Path.GetFullPath resolves . and .. segments, so both sides are compared in their final
        // form; invalid path characters make it throw, and the calling handler's catch reports
        // that.
        string _full = Path.GetFullPath(path);
        string _root = Path.GetFullPath(folder);
        // Adding the separator keeps siblings out: without it, ...\DataBackup2\x.mdb would start
        // with ...\DataBackup and pass.
        if (!_root.EndsWith(Path.DirectorySeparatorChar.ToString()))
        {
            _root += Path.DirectorySeparatorChar;
        }
        // The comparison ignores letter case. A path equal to the folder itself, with no trailing
        // separator, returns false.
        return _full.StartsWith(_root, StringComparison.OrdinalIgnoreCase);
    }

    //文件类型
    private string GetTypeName(string fileName)
    {
        // Asks SHGetFileInfo only for the type name, passing FILE_ATTRIBUTE_NORMAL and the struct
        // size from Marshal.SizeOf; the result is whatever the shell wrote into szTypeName.
        FileInfomation pIinfo = new FileInfomation();
        GetFileInfo(fileName, (int)FileAttributeFlags.FILE_ATTRIBUTE_NORMAL, ref pIinfo, Marshal.SizeOf(pIinfo), (int)GetFileInfoFlags.SHGFI_TYPENAME);
        return pIinfo.szTypeName;
    }
}
