/*
 * Edits one of three text fields of a single "about us" record. The field is chosen by the action
 * query value: content, contact or pay. On the first load with a session identity, Page_Load sets
 * the heading text, then Bind copies the chosen column of the first row into the editor and that
 * row's key into Sn. On save, a non-empty Sn routes to Update filtered by that key and an empty
 * one to Add. Both pass the action on as the business object's _type and report the outcome with
 * an alert that returns to the same action.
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

public partial class SelriVio_Admin_AboutUS : System.Web.UI.Page
{
    /// <summary>
    /// Heading text for the chosen section; it stays empty for an unknown or missing action,
    /// because the switch default leaves it unchanged.
    /// </summary>
    public string _type = "";
    /// <summary>
    /// Read on every request, postbacks included, so the save handlers still know which field they
    /// write.
    /// </summary>
    private string _action = "";
    #region 页面加载
    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request.QueryString["action"] != null)
        {
            _action = Request.QueryString["action"].Trim().ToString();
        }
        if (!IsPostBack)
        {
            // The session holds the identity cookie object written at login; its presence alone
            // counts as being signed in here.
            HttpCookie myinfo = (HttpCookie)Session["info"];
            if (myinfo != null)//保存身份验证
            {
                // With no action nothing is bound, so the editor and Sn stay empty.
                if (_action != "")
                {
                    switch (_action)
                    {
                        case "content":
                            _type = "工作室简介管理";
                            break;
                        case "contact":
                            _type = "联系方式管理";
                            break;
                        case "pay":
                            _type = "支付方式管理";
                            break;
                        default:
                            break;
                    }
                    // Bind runs only on the first load and after _type is set, so a postback keeps
                    // what the user typed instead of reloading from the store.
                    Bind();
                }

            }
            else
            {
                Response.Redirect("Admin_Login.aspx");
            }
            
        }
        else if (Session["info"] == null)//回送同样验证身份
        {
            // The check repeats on postback because the session may expire between showing the
            // form and saving it.
            Response.Redirect("Admin_Login.aspx");
        }
    }
    /// <summary>
    /// Sn is filled by Bind from the stored row, so an existing record is updated and an empty
    /// table gets its first row added; e.g. Sn "7" calls Update("7").
    /// </summary>
    protected void bt_Save_Click(object sender, EventArgs e)//保存
    {
        if (Sn.Text.Trim() != "")
        {
            Update(Sn.Text.Trim());
        }
        else
        {
            Add();
        }
    }
    #endregion
    #region 数据绑定
    /// <summary>
    /// Column positions are fixed: 0 is the key, 1 content, 2 contact, 3 pay. Only the first row is
    /// read, so the table is treated as one record.
    /// </summary>
    private void Bind()
    {
        try
        {
            t_AboutUsQuery Bll = new t_AboutUsQuery();
            Bll.connectionType = false;
            Bll.RunBusiness();
            if (Bll.Items.Tables[0].Rows.Count > 0)
            {
                switch (_action)
                {
                    case "content":
                        txtContent.Value = Bll.Items.Tables[0].Rows[0][1].ToString();
                        break;
                    case "contact":
                        txtContent.Value = Bll.Items.Tables[0].Rows[0][2].ToString();
                        break;
                    case "pay":
                        txtContent.Value = Bll.Items.Tables[0].Rows[0][3].ToString();
                        break;
                    default:
                        break;
                }

                // Sn is set whatever the action, even an unknown one for which the editor stays
                // empty.
                Sn.Text = Bll.Items.Tables[0].Rows[0][0].ToString();
            }
        }
        catch
        {
            // Any failure in the query or in reading columns lands here, with a Back-state alert
            // instead of a redirect URL.
            FunClass.Alart.ShowAlart(HttpContext.Current, "发生异常，操作失败！", FunClass.Alart.AlartState.Back, "");
        }
    }
    #endregion
    //添加
    private void Add()
    {
        try
        {
            t_AboutUsADD Bll = new t_AboutUsADD();
            // Only the property matching the action receives the editor text; _type passes that
            // same action value to the business object.
            Bll._type = _action;
            switch (_action)
            {
                case "content":
                    Bll.Items.Content = txtContent.Value.ToString();
                    break;
                case "contact":
                    Bll.Items.Contact = txtContent.Value.ToString();
                    break;
                case "pay":
                    Bll.Items.Pay = txtContent.Value.ToString();
                    break;
                default:
                    break;
            }

            Bll.connectionType = false;
            // After a successful add, the alert points back to this page with the same action, so
            // the reload binds the new row and its key.
            Bll.RunBusiness(true);
            FunClass.Alart.ShowAlart(HttpContext.Current, "操作成功！", FunClass.Alart.AlartState.error, "Admin_AboutUS.aspx?action=" + _action);
        }
        catch
        {
            FunClass.Alart.ShowAlart(HttpContext.Current, "发生异常，操作失败！", FunClass.Alart.AlartState.error, "Admin_AboutUS.aspx?action=" + _action);
        }
    }
    //修改
    private void Update(string _str)
    {
        try
        {
            // The filter limits the update to the row whose key Bind placed in Sn.
            t_AboutUsObj.FileterSn Filter = new t_AboutUsObj.FileterSn();
            t_AboutUsUpdate Bll = new t_AboutUsUpdate();
            Filter.Sn = _str;
            Bll.Filter = Filter;
            Bll._type = _action;
            switch (_action)
            {
                case "content":
                    Bll.Items.Content = txtContent.Value.ToString();
                    break;
                case "contact":
                    Bll.Items.Contact = txtContent.Value.ToString();
                    break;
                case "pay":
                    Bll.Items.Pay = txtContent.Value.ToString();
                    break;
                default:
                    break;
            }
            Bll.connectionType = false;
            Bll.RunBusiness(true);
            FunClass.Alart.ShowAlart(HttpContext.Current, "操作成功！", FunClass.Alart.AlartState.error, "Admin_AboutUS.aspx?action=" + _action);
        }
        catch
        {
            FunClass.Alart.ShowAlart(HttpContext.Current, "发生异常，操作失败！", FunClass.Alart.AlartState.error, "Admin_AboutUS.aspx?action=" + _action);
        }
    }
}
