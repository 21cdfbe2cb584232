/*
 * Sends one e-mail from the account stored in the site configuration. Query reads the sender
 * address and password through t_ConfigQuery, shows the address and a masked placeholder, and
 * keeps the password only in _passWord. On first load the recipient can be prefilled from the mail
 * query value. bt_OK_Click reruns Query, maps the radio buttons to a priority and calls Send,
 * which builds an HTML MailMessage with an optional attachment from FileUpload1 and sends it
 * through a default SmtpClient.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using RALVIBEX.Dal.Base;
using RALVIBEX.Bll;
using System.Net.Mail;

public partial class SelriVio_Admin_Mail : System.Web.UI.Page
{
    /// <summary>
    /// A new page object serves each request, so this field is empty on a postback until Query
    /// fills it again.
    /// </summary>
    private string _passWord = "";//邮箱密码，只留在服务器端
    protected void Page_Load(object sender, EventArgs e)
    {
        //验证是否登录
        if (Session["info"]==null)
        {
            Response.Redirect("Admin_Login.aspx");
        }
        //如果传递的url存在
        if (!this.IsPostBack && Request.QueryString["mail"] != null)
        {
            // Filled only on first load, so a postback keeps whatever the user typed.
            Email.Text = Request.QueryString["mail"].ToString();
        }
        if (!this.IsPostBack)
        {
           //绑定邮箱用户和密码
            Query();
        }
    }
    //确定发送==================================
    protected void bt_OK_Click(object sender, EventArgs e)
    {
        try
        {
            int _priority = 1;
            Query();//邮箱密码不发送到浏览器，发送时再读取
            bt_OK.Enabled = false;
            bt_OK.Text = "邮件发送中...";
            // An empty or malformed configured user name makes MailAddress throw, and the catch
            // shows the failure message.
            MailAddress MessageFrom = new MailAddress(lb_ServerUserName.Text.Trim());
            string MessageTo = Email.Text.Trim();//邮件地址
            string MessageSubject = Topic.Text.Trim();//邮件主题
            string MessageBody = Mailbody.Text.Trim();//邮件正文
            //邮件优先级
            _priority = RadioButton1.Checked ? 2 : 1;
            _priority = RadioButton3.Checked ? 0 : _priority;
            // The client file name becomes the attachment name; Send adds no attachment when it is
            // empty.
            if (Send(MessageFrom, _passWord, MessageTo, MessageSubject, MessageBody,_priority,FileUpload1.PostedFile.FileName.ToString()))
            {
                lb_Msg.Text = "发送邮件成功";
                Email.Text = "";
                Topic.Text = "";
                Mailbody.Text = "";
                Addressor.Text = "";
                Sendemail.Text = "";
                // After success the form is cleared and the normal-priority option is selected
                // again.
                RadioButton2.Checked = true;//默认为一般emai
            }
            else
            {
                lb_Msg.Text = "发送邮件失败";
            }
        }
        catch
        {
            lb_Msg.Text = "发送邮件失败";
        }
        bt_OK.Text = " 发 送 ";
        bt_OK.Enabled = true;
    }

    //绑定邮箱用户和密码
    private void Query()
    {
        try
        {
            t_ConfigQuery _query = new t_ConfigQuery();
            _query.connectionType = false;
            _query.RunBusiness();
            // Only the first configuration row is used.
            if (_query.Items.Tables[0].Rows.Count > 0)
            {
                lb_ServerUserName.Text = _query.Items.Tables[0].Rows[0]["MailServerUserName"].ToString();
                _passWord = _query.Items.Tables[0].Rows[0]["MailServerPassWord"].ToString();
                lb_ServerPassWord.Text = "******";
            }
            else
            {
                bt_OK.Enabled = false;//邮件服务器账号和密码为空
                lb_Msg.Text ="无法获取邮箱账号和密码！";
            }
        }
        catch
        {
            bt_OK.Enabled = false;//绑定有问题
            lb_Msg.Text = "无法获取邮箱账号和密码！";
        }
    }

    //发送邮件函数=============================
    /// <summary>
    /// 发送电子邮件
    /// </summary>
    /// <param name="MessageFrom">发件人</param>
    /// <param name="MessagePass">发件人密码</param>
    /// <param name="MessageTo">收件人</param>
    /// <param name="MessageSubject">标题</param>
    /// <param name="MessageBody">内容</param>
    /// <param name="priority">邮件优先级</param>
    /// <param name="fileurl">附件名（内容取自上传的文件）</param>
    /// <returns></returns>
    public bool Send(MailAddress MessageFrom, string MessagePass, string MessageTo, string MessageSubject, string MessageBody, int priority, string fileurl)
    {
        bool flag = false;
        try
        {
            //构造
            MailMessage message = new MailMessage();
            message.From = MessageFrom;
            // To.Add accepts several comma-separated addresses; an invalid one throws, and Send
            // returns false.
            message.To.Add(MessageTo);
            message.Subject = MessageSubject;
            message.Body = MessageBody;
            message.IsBodyHtml = true;//html文件
            // Values outside 0 to 2 leave the message's default priority.
            switch (priority)
            {
                case 0:
                    message.Priority = MailPriority.Low;
                    break;
                case 1:
                    message.Priority = MailPriority.Normal;
                    break;
                case 2:
                    message.Priority = MailPriority.High;
                    break;
                default:
                    break;
            }
            //检查是否存在附件
            if (fileurl != "")
                message.Attachments.Add(new System.Net.Mail.Attachment(FileUpload1.PostedFile.InputStream, fileurl));//添加附件
           // The parameterless SmtpClient takes its host and port from the application's mail
           // settings; the sender address string serves as the login name.
           SmtpClient client = new SmtpClient();
           client.Credentials = new System.Net.NetworkCredential(MessageFrom.ToString(), MessagePass);
           client.Send(message);
            flag = true;
        }
        catch
        {
            // Any failure, whether a bad address, the attachment or SMTP, ends here, and the
            // exception details are discarded.
            return false;//发送失败
        }
        //结束发送
        return flag;//发送成功
    }
}
