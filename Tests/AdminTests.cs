/*
 * Admin sign-in, the menu frame and account management are tested over HTTP against the one
 * running site shared by the "site" collection. Each test drives its own Browser instances through
 * the admin forms, reads the pages it lands on and checks the rows in the Admin table through
 * mSite.Sql. Accounts made here stay in that shared database for the rest of the run, so each test
 * uses account names of its own.
 */
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// Admin sign-in, frame and accounts, through the started site.
/// </summary>
[Collection("site")]
public class AdminTests
{
	/// <summary>
	/// The collection fixture, shared with the other "site" tests, so its database also holds their
	/// rows.
	/// </summary>
	private readonly Site mSite;

	public AdminTests(Site site)
	{
		mSite = site;
	}

	/// <summary>
	/// The GET comes first because Post sends the form and hidden fields of the current page. The
	/// result is left in browser.Html for the caller to check. "说明" is the UserMaxUp text that the
	/// edit test later expects to see prefilled.
	/// </summary>
	private void AddAdmin(Browser browser, string name, string password, bool super)
	{
		browser.Get("SelriVio/Admin_Admin.aspx?action=add");
		browser.Post("add_UserName", name, "add_password", password, "add_UserMaxUp", "说明",
			"add_purview", super ? "add_super" : "add_comm", "bt_add_OK", "确定");
	}

	/// <summary>
	/// Signing in follows the redirect to index.htm, which frames the menu and the welcome page.
	/// </summary>
	[Fact]
	public void SeededAdministratorSignsInToTheFrame()
	{
		Browser browser = mSite.SignedIn();
		Assert.EndsWith("/SelriVio/index.htm", browser.Url.AbsolutePath);
		Assert.Contains("src=\"LeftTree.aspx\"", browser.Html);
		Assert.Contains("src=\"Admin_View.aspx\"", browser.Html);
		// the account (and its password hash) stays on the server, not in a cookie
		Assert.DoesNotContain(browser.Cookies.Values, v => v.Contains(mSite.Sql("SELECT PassWords FROM Admin WHERE UserName='admin'").ToString()));
	}

	/// <summary>
	/// The cookie spells out a plausible admin identity, yet every listed page still ends at the
	/// login page after the Browser follows the redirect.
	/// </summary>
	[Fact]
	public void AdminPagesRefuseAMadeUpInfoCookie()
	{
		Browser browser = new Browser(mSite);
		browser.Cookies["info"] = "sn=1&username=admin&purview=1";
		foreach (string page in new[] { "Admin_Admin.aspx?action=mag", "Admin_AboutUS.aspx?action=pay", "Admin_Config.aspx", "Admin_Demand.aspx",
			"Admin_Mail.aspx", "Admin_Info.aspx?action=mag", "Admin_Case.aspx?action=mag", "Admin_UpFileMag.aspx", "Admin_Data.aspx?action=mag", "LockIP.aspx" })
		{
			browser.Get("SelriVio/" + page);
			Assert.EndsWith("/SelriVio/Admin_Login.aspx", browser.Url.AbsolutePath);
		}
	}

	/// <summary>
	/// SignIn posts an empty code. With a wrong password the account error comes back; with the
	/// right password a non-empty wrong code gives the code error.
	/// </summary>
	[Fact]
	public void WrongPasswordOrCodeIsRefused()
	{
		Browser browser = new Browser(mSite);
		Assert.Contains("账号或密码错误", browser.SignIn("admin", "wrong"));
		browser.Get("SelriVio/Admin_Login.aspx");
		Assert.Contains("验证码错误", browser.Post("username", "admin", "password", "admin888", "code", "x", "bt_OK.x", "1", "bt_OK.y", "1"));
		Assert.EndsWith("/SelriVio/Admin_Login.aspx", browser.Url.AbsolutePath);
		// the expected code is the server's, not a cookie the browser sends
		browser.Cookies["CheckCode"] = "x";
		// The refused post left the login page in Html, so this repost carries that page's form
		// again, now with the cookie set.
		Assert.Contains("验证码错误", browser.Post("username", "admin", "password", "admin888", "code", "x", "bt_OK.x", "1", "bt_OK.y", "1"));
	}

	/// <summary>
	/// The menu labels the role after the name. Its links are HTML-encoded, so "&amp;" appears as
	/// "&amp;amp;". The edit-password link carries sn=1, the seeded admin's ID.
	/// </summary>
	[Fact]
	public void MenuGreetingAndSignOut()
	{
		Browser browser = mSite.SignedIn();
		string menu = browser.Get("SelriVio/LeftTree.aspx");
		Assert.Contains("admin（超级管理员）", menu);
		foreach (string link in new[] { "Admin_Admin.aspx?action=editpass&amp;sn=1", "Admin_AboutUS.aspx?action=pay", "Admin_Config.aspx",
			"Admin_Demand.aspx", "Admin_Info.aspx?action=mag", "Admin_Case.aspx?action=add", "Admin_UpFileMag.aspx",
			"Admin_Data.aspx?action=compact", "LockIP.aspx", "Admin_LockIP.aspx" })
			Assert.Contains("href=\"" + link + "\" target=\"main\"", menu);
		Assert.Contains("欢迎您，admin", browser.Get("SelriVio/Admin_View.aspx"));

		// The menu is loaded again because Html still holds the welcome page, and the sign-out
		// postback must go through the menu's form.
		browser.Get("SelriVio/LeftTree.aspx");
		Assert.Contains("身份验证已过期", browser.Post("__EVENTTARGET", "lb_Out", "__EVENTARGUMENT", ""));
		browser.Get("SelriVio/Admin_Admin.aspx?action=mag");
		Assert.EndsWith("/SelriVio/Admin_Login.aspx", browser.Url.AbsolutePath);
	}

	/// <summary>
	/// The second add uses the same name, so the failure text appears and the row count stays at 1.
	/// </summary>
	[Fact]
	public void AccountsAreAddedEditedAndDeleted()
	{
		Browser browser = mSite.SignedIn();
		AddAdmin(browser, "acct_one", "pw1", false);
		Assert.Contains("成功添加管理员", browser.Html);
		AddAdmin(browser, "acct_one", "pw2", false);
		Assert.Contains("操作失败", browser.Html);
		Assert.Equal(1L, mSite.Sql("SELECT COUNT(*) FROM Admin WHERE UserName='acct_one'"));
		string sn = mSite.Sql("SELECT ID FROM Admin WHERE UserName='acct_one'").ToString();

		browser.Get("SelriVio/Admin_Admin.aspx?action=editinfo&sn=" + sn);
		Assert.Contains("value=\"说明\"", browser.Html);
		Assert.Contains("成功修改管理员信息", browser.Post("edit_UserMaxUp", "新说明", "edit_Locked", "on", "edit_purview", "edit_super", "bt_info_OK", "确定"));
		// Posting the super option stores Purview 1, and the checkbox value "on" stores Locked 1;
		// SQLite's || joins the three values for a single comparison.
		Assert.Equal("1|1|新说明", mSite.Sql("SELECT Purview || '|' || Locked || '|' || UserMaxUp FROM Admin WHERE ID=@p0", sn));

		// the list's delete command, on the row that shows this account
		string list = browser.Get("SelriVio/Admin_Admin.aspx?action=mag&page=" + mSite.Sql("SELECT (COUNT(*) + 4) / 5 FROM Admin WHERE ID<=@p0", sn) + ".aspx");
		// The list page asked for is (count of IDs up to sn + 4) / 5, a ceiling at five rows a
		// page; for example 7 rows gives (7+4)/5 = 2. The regex finds this account's row and
		// captures its repeater control id.
		Match row = Regex.Match(list, "id=\"RepList_(ctl\\d+)_txtSn_\\d+\">" + sn + "<");
		Assert.True(row.Success);
		// The delete is a postback whose target is the row's lb_del control, named with "$"
		// between the repeater, row and control ids.
		browser.Post("__EVENTTARGET", "RepList$" + row.Groups[1].Value + "$lb_del", "__EVENTARGUMENT", "");
		Assert.Equal(0L, mSite.Sql("SELECT COUNT(*) FROM Admin WHERE ID=@p0", sn));
	}

	/// <summary>
	/// The new account signs in through its own Browser, so the menu it gets carries its own sn in
	/// the edit-password link.
	/// </summary>
	[Fact]
	public void ChangedPasswordSignsInAndTheOldOneNoLonger()
	{
		Browser browser = mSite.SignedIn();
		AddAdmin(browser, "acct_pass", "old", false);
		Browser own = new Browser(mSite);
		own.SignIn("acct_pass", "old");
		string sn = mSite.Sql("SELECT ID FROM Admin WHERE UserName='acct_pass'").ToString();
		Assert.Contains("editpass&amp;sn=" + sn + "\"", own.Get("SelriVio/LeftTree.aspx"));
		own.Get("SelriVio/Admin_Admin.aspx?action=editpass&sn=" + sn);
		Assert.Contains("成功修改管理员密码", own.Post("NewPassword", "new", "bt_pass_OK", "确定"));
		// A fresh Browser each time, so no cookie from an earlier sign-in takes part.
		Assert.Contains("账号或密码错误", new Browser(mSite).SignIn("acct_pass", "old"));
		Browser again = new Browser(mSite);
		again.SignIn("acct_pass", "new");
		Assert.EndsWith("/SelriVio/index.htm", again.Url.AbsolutePath);
	}

	/// <summary>
	/// The normal account is the newest one. Page 1000 lies past the end, and the list is still
	/// expected to show that account.
	/// </summary>
	[Fact]
	public void NormalAdministratorListsNormalAdministratorsOnly()
	{
		Browser browser = mSite.SignedIn();
		AddAdmin(browser, "acct_normal", "pw", false);
		Browser normal = new Browser(mSite);
		normal.SignIn("acct_normal", "pw");
		Assert.Contains("acct_normal（普通管理员）", normal.Get("SelriVio/LeftTree.aspx"));
		string list = normal.Get("SelriVio/Admin_Admin.aspx?action=mag&page=1000.aspx");
		Assert.Contains("acct_normal", list);
		Assert.DoesNotContain("超级管理员", list);

		// nor makes a super administrator, nor changes another account's password
		AddAdmin(normal, "acct_super", "pw", true);
		// The attempt to create a super administrator as a normal one is refused, and no row is
		// written.
		Assert.Contains("权限不足", normal.Html);
		Assert.Equal(0L, mSite.Sql("SELECT COUNT(*) FROM Admin WHERE UserName='acct_super'"));
		string sn = mSite.Sql("SELECT ID FROM Admin WHERE UserName='acct_normal'").ToString();
		normal.Get("SelriVio/Admin_Admin.aspx?action=editinfo&sn=" + sn);
		Assert.Contains("权限不足", normal.Post("edit_UserMaxUp", "x", "edit_purview", "edit_super", "bt_info_OK", "确定"));
		Assert.Equal(1L, mSite.Sql("SELECT COUNT(*) FROM Admin WHERE ID=@p0 AND Purview=0", sn));
		normal.Get("SelriVio/Admin_Admin.aspx?action=editpass&sn=1");
		Assert.Contains("权限不足", normal.Post("NewPassword", "taken", "bt_pass_OK", "确定"));
		Assert.EndsWith("/SelriVio/index.htm", mSite.SignedIn().Url.AbsolutePath);
	}

	/// <summary>
	/// Six added accounts plus the seeded one make at least seven rows, which is more than one page
	/// of five, so a page-2 link must exist.
	/// </summary>
	[Fact]
	public void AdminPagerLinkOpensItsPage()
	{
		Browser browser = mSite.SignedIn();
		for (int i = 0; i < 6; i++) AddAdmin(browser, "acct_page" + i, "pw", false);
		string first = browser.Get("SelriVio/Admin_Admin.aspx?action=mag");
		Assert.Contains("href=\"Admin_Admin.aspx?action=mag&page=2.aspx\"", first);
		Assert.Contains("第 <font color=\"#a6ce39\">2/", browser.Get("SelriVio/Admin_Admin.aspx?action=mag&page=2.aspx"));
	}
}
