/*
 * Manages administrator accounts. Page_Load reads the login cookie kept in Session["info"] and the
 * action, page and sn query values, then on first load shows one of four panels: add, change
 * password, edit info or list. The click handlers fill t_AdminADD, t_AdminUpdate or t_AdminDel
 * objects from form fields, run them with RunBusiness, and report the outcome through
 * FunClass.Alart.ShowAlart with a follow-up URL, usually the list view. Permission checks compare
 * the cookie's purview value with "1" and, for passwords, its sn value with the target sn.
 * BindList and BindOne read accounts through t_AdminQuery.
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
using RALVIBEX.Bll;

public partial class SelriVio_Admin_Admin : System.Web.UI.Page
{
    /// <summary>
    /// Target account number from the sn query value; it stays 0 when the value is missing, so
    /// handlers that use it then act on sn "0".
    /// </summary>
    private int _sn = 0;//编号，保存管理员码
    /// <summary>
    /// Login data for this request, read back from Session["info"]; its "purview" and "sn" values
    /// drive every permission check on this page.
    /// </summary>
    public HttpCookie cookies = null;//存储
    string _action = "";//管理员动作
    /// <summary>
    /// Raw page value from the query string, handed unchanged to FunClass.BindPage; empty when
    /// absent.
    /// </summary>
    string currPage = "";// 当前的页数
    //管理员
    protected void Page_Load(object sender, EventArgs e)
    {
        //判断是否已登录（身份信息存于服务器端Session）
        if (Session["info"] != null)
        {
            // Session["info"] must hold an HttpCookie, because any other object type makes this
            // cast throw InvalidCastException.
            cookies = (HttpCookie)Session["info"];
        }
        else
        {
            // Response.Redirect with one argument ends the response, so nothing below runs without
            // a login session.
            Response.Redirect("Admin_Login.aspx");
        }
        if (Request.QueryString["action"] != null)
        {
            _action = Request.QueryString["action"].Trim().ToString();
        }
        if (Request.QueryString["page"] != null)
        {
            currPage = Request.QueryString["page"].Trim().ToString();
        }
        if (Request.QueryString["sn"] != null)
        {
            // int.Parse throws FormatException for a non-numeric value such as sn=abc, and nothing
            // in Page_Load catches it; sn=7 gives 7.
            _sn = int.Parse(Request.QueryString["sn"].Trim());//转化整数
        }
        // All panels start hidden on every request, including postbacks; only a first load with a
        // known action turns one back on, so after a button click the handler's alert decides what
        // comes next.
        pan_add.Visible = false;
        pan_edit_pass.Visible = false;
        pan_eidt_info.Visible = false;
        pan_mag.Visible = false;
        //非页面回送
        if (!this.IsPostBack)
        {
            //cookies是否存在->存在
            if (cookies != null)
            {
                // An empty action shows no panel at all; an unknown non-empty action falls to
                // default, which shows the list panel without binding any rows.
                if (_action != "")
                {
                    switch (_action)
                    {
                        case "add":
                            pan_add.Visible = true;
                            pan_edit_pass.Visible = false;
                            pan_eidt_info.Visible = false;
                            pan_mag.Visible = false;
                            break;
                        case "editpass":
                            pan_add.Visible = false;
                            pan_edit_pass.Visible = true;
                            pan_eidt_info.Visible = false;
                            pan_mag.Visible = false;
                            break;
                        case "editinfo":
                            pan_add.Visible = false;
                            pan_edit_pass.Visible = false;
                            pan_eidt_info.Visible = true;
                            pan_mag.Visible = false;
                            // Fills the edit fields from the account named by sn; with no sn in
                            // the URL this looks up "0".
                            BindOne(_sn.ToString());
                            break;
                        case "mag":
                            pan_add.Visible = false;
                            pan_edit_pass.Visible = false;
                            pan_eidt_info.Visible = false;
                            pan_mag.Visible = true;
                            // Only this case fills the repeater; the default case shows the same
                            // panel but leaves it empty.
                            BindList();
                            break;
                        default:
                            pan_add.Visible = false;
                            pan_edit_pass.Visible = false;
                            pan_eidt_info.Visible = false;
                            pan_mag.Visible = true;
                            break;
                    }
                }
            }
            else
            {
                Response.Redirect("Admin_Login.aspx");
            }
        }
    }

    //点击确定(增加管理员信息)
    protected void bt_add_OK_Click(object sender, EventArgs e)
    {
        // Only a caller whose cookie purview is "1" may create a super admin; others can still add
        // ordinary accounts. If the cookie has no purview value, the indexer yields null, ToString
        // throws, and the catch shows the generic failure alert.
        try
        {
            //普通管理员不能添加超级管理员
            if (add_super.Checked && cookies["purview"].ToString() != "1")
            {
                FunClass.Alart.ShowAlart(HttpContext.Current, "权限不足，操作失败！", FunClass.Alart.AlartState.Blue, "Admin_Admin.aspx?action=mag");
                return;
            }
            //初始化
            t_AdminADD _admin = new t_AdminADD();
            //赋值
            _admin.Items.Locked = add_Locked.Checked;//锁定账户说明
            // FunClass.Encrypt with the "sha1" option is the same call bt_pass_OK_Click uses, so
            // both paths store passwords in the same form.
            _admin.Items.PassWords = FunClass.Encrypt(add_password.Text.Trim(), "sha1");//密码
            // Purview 1 marks a super admin and 0 an ordinary one; BindList filters on "0" and
            // BindOne treats "1" as super.
            _admin.Items.Purview = add_super.Checked ? 1 : 0;//超级管理员
            _admin.Items.UserMaxUp = add_UserMaxUp.Text.Trim();//描述信息
            _admin.Items.UserName = add_UserName.Text.Trim();//用户名
            //执行代码
            _admin.connectionType = false;
            _admin.RunBusiness(true);
            //弹出信息，跳转
            FunClass.Alart.ShowAlart(HttpContext.Current, "成功添加管理员！", FunClass.Alart.AlartState.Blue, "Admin_Admin.aspx?action=mag");
        }
        catch
        {
            // On failure the alert returns to the same action, so the user lands back on the form
            // they came from.
            FunClass.Alart.ShowAlart(HttpContext.Current, "发生异常，操作失败！", FunClass.Alart.AlartState.Blue, "Admin_Admin.aspx?action=" + _action);
        }
    }

    //修改管理员信息
    protected void bt_info_OK_Click(object sender, EventArgs e)
    {
        // Same rule as when adding: setting the super flag needs purview "1", and a missing
        // purview value ends in the catch.
        try
        {
            //普通管理员不能设为超级管理员
            if (edit_super.Checked && cookies["purview"].ToString() != "1")
            {
                FunClass.Alart.ShowAlart(HttpContext.Current, "权限不足，操作失败！", FunClass.Alart.AlartState.Blue, "Admin_Admin.aspx?action=mag");
                return;
            }
            //初始化
            t_AdminObj.FileterSn _filter = new t_AdminObj.FileterSn();
            t_AdminUpdate _admin = new t_AdminUpdate();
            //赋值
            _filter.Sn = _sn.ToString();
            _admin.Filter = _filter;
            // _type selects the kind of update for t_AdminUpdate: this handler sets Locked,
            // Purview and UserMaxUp with "info", while bt_pass_OK_Click sets only PassWords with
            // "pass".
            _admin._type = "info";//操作基条件
            _admin.Items.Locked = edit_Locked.Checked;//锁定账号
            _admin.Items.Purview = edit_super.Checked ? 1 : 0; //超级管理员
            _admin.Items.UserMaxUp = edit_UserMaxUp.Text.Trim();//描述说明
            //执行
            _admin.connectionType = false;
            _admin.RunBusiness(true);
            //显示操作成功
            FunClass.Alart.ShowAlart(HttpContext.Current, "成功修改管理员信息！", FunClass.Alart.AlartState.Blue, "Admin_Admin.aspx?action=mag");

        }
        catch
        {
            FunClass.Alart.ShowAlart(HttpContext.Current, "发生异常，操作失败！", FunClass.Alart.AlartState.Blue, "Admin_Admin.aspx?action=" + _action);
        }
    }

    //修改密码
    protected void bt_pass_OK_Click(object sender, EventArgs e)
    {
        // Allowed when the caller changes their own account or has purview "1". Example: cookie sn
        // "3" with purview "0" may change sn=3 but is refused for sn=5; with purview "1" both
        // pass.
        try
        {
            //只有本人或超级管理员才能修改密码
            if (_sn.ToString() != cookies["sn"].ToString() && cookies["purview"].ToString() != "1")
            {
                FunClass.Alart.ShowAlart(HttpContext.Current, "权限不足，操作失败！", FunClass.Alart.AlartState.Blue, "Admin_Admin.aspx?action=mag");
                return;
            }
            //初始化
            t_AdminObj.FileterSn _filter = new t_AdminObj.FileterSn();
            t_AdminUpdate _admin = new t_AdminUpdate();
            //赋值
            _filter.Sn = _sn.ToString();
            _admin.Filter = _filter;
            _admin._type = "pass";//操作基条件
            _admin.Items.PassWords = FunClass.Encrypt(NewPassword.Text.Trim(), "sha1");//密码
            //执行
            _admin.connectionType = false;
            _admin.RunBusiness(true);
            //显示操作成功
            FunClass.Alart.ShowAlart(HttpContext.Current, "成功修改管理员密码！", FunClass.Alart.AlartState.Blue, "Admin_Admin.aspx?action=mag");

        }
        catch
        {
            FunClass.Alart.ShowAlart(HttpContext.Current, "发生异常，操作失败！", FunClass.Alart.AlartState.Blue, "Admin_Admin.aspx?action=" + _action);
        }
    }

    //操作
    protected void RepList_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        // Each repeater row needs a Label with ID txtSn holding the account number; without it
        // FindControl gives null and reading Text throws.
        string sn = ((Label)e.Item.FindControl("txtSn")).Text.ToString();
        switch (e.CommandName)
        {
            // Editing goes through a redirect, so Page_Load reloads with action=editinfo and this
            // sn, and BindOne fills the form.
            case "edit":
                //编辑
                Response.Redirect("Admin_Admin.aspx?action=editinfo&sn=" + sn);
                break;
            // Del redirects back to the list itself; command names other than edit and del do
            // nothing.
            case "del":
                //删除
                this.Del(sn);
                break;
        }
    }
    //执行返回
    protected void bt_info_Reset_Click(object sender, EventArgs e)
    {
        // The three cancel buttons all return to the list view without saving anything.
        Response.Redirect("Admin_Admin.aspx?action=mag");

    }
    protected void bt_add_Reset_Click(object sender, EventArgs e)
    {
        Response.Redirect("Admin_Admin.aspx?action=mag");
    }
    protected void bt_pass_Reset_Click(object sender, EventArgs e)
    {
        Response.Redirect("Admin_Admin.aspx?action=mag");
    }



    //绑定列表
    private void BindList()
    {
        try
        {
            //初始化
            t_AdminObj.FileterPurview _filter = new t_AdminObj.FileterPurview();
            t_AdminQuery _admin = new t_AdminQuery();
            //为赋值默认为0
            if (cookies["purview"].ToString() != "1")
            {
                // Non-super callers get a Purview "0" filter and so see only ordinary accounts; a
                // super admin runs the query with no filter set.
                _filter.Purview = "0";
                _admin.Filter = _filter;
            }
            _admin.connectionType = false;
            _admin.RunBusiness();
            //记录数大于0
            if (_admin.Items.Tables[0].Rows.Count > 0)
            {
                // BindPage gets the repeater, the whole result table, its row count, the raw page
                // value and a link prefix ending in page=; its returned text becomes the pager.
                MyPage.Text = FunClass.BindPage(RepList, _admin.Items.Tables[0], _admin.Items.Tables[0].Rows.Count, 5, currPage, 0, "Admin_Admin.aspx?action=mag&page=");
            }
            else
            {
                MyPage.Text = "暂无数据！";
            }
        }
        catch
        {
            // Any failure in the query or the binding replaces the pager text with an error
            // message instead of redirecting.
            MyPage.Text = "<font color=red>数据库绑定失败！</font>";
        }

    }

    //绑定单条记录
    private void BindOne(string _str)
    {
        try
        {
            //初始化
            t_AdminObj.FileterSn _filter = new t_AdminObj.FileterSn();
            t_AdminQuery _admin = new t_AdminQuery();
            //赋值
            _filter.Sn = _str;
            _admin.Filter = _filter;
            _admin.connectionType = false;
            // When no row matches, the alert points to the page with no action, which on load
            // shows no panel.
            _admin.RunBusiness();
            //记录数大于0
            if (_admin.Items.Tables[0].Rows.Count > 0)
            {
                edit_UserMaxUp.Text = _admin.Items.Tables[0].Rows[0]["UserMaxUp"].ToString();//描述说明
                // bool.Parse accepts only "True" or "False" in any letter case, so any other
                // stored text throws and the catch shows the generic alert.
                edit_Locked.Checked = bool.Parse(_admin.Items.Tables[0].Rows[0]["Locked"].ToString()) ? true : false;//锁定账户说明
                // Purview "1" checks the super button and any other value checks the ordinary one,
                // matching what the add and edit handlers write.
                if (_admin.Items.Tables[0].Rows[0]["Purview"].ToString() == "1")
                {
                    edit_super.Checked = true;//管理员权限
                }
                else
                {
                    edit_comm.Checked = true;//普通权限
                }
            }
            else
            {
                //该管理员不存在
                FunClass.Alart.ShowAlart(HttpContext.Current, "该管理员不存在或已删除！", FunClass.Alart.AlartState.Blue, "Admin_Admin.aspx");
            }
        }
        catch
        {
            FunClass.Alart.ShowAlart(HttpContext.Current, "发生异常，操作失败！", FunClass.Alart.AlartState.Blue, "Admin_Admin.aspx?action=mag");
        }

    }

    //删除账户
    private void Del(string _str)
    {
        try
        {
            //初始化
            t_AdminObj.FileterSn _filter = new t_AdminObj.FileterSn();
            t_AdminDel _admin = new t_AdminDel();
            //赋值
            _filter.Sn = _str;
            _admin.Filter = _filter;
            //执行
            _admin.connectionType = false;
            // The redirect that follows passes false, so no ThreadAbortException is raised inside
            // the try; otherwise the catch would show the delete-failed alert after a successful
            // delete.
            _admin.RunBusiness(true);
            //跳转
            Response.Redirect("Admin_Admin.aspx?action=mag", false);
        }
        catch
        {
            FunClass.Alart.ShowAlart(HttpContext.Current, "发生异常，删除失败！", FunClass.Alart.AlartState.Blue, "Admin_Admin.aspx?action=mag");
        }
    }
}
