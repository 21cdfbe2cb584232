/*
 * Drives the signed-in admin pages through a browser helper, then checks their effect with direct
 * SQL and in the rendered HTML. Each test instance gets a short random key that marks the rows it
 * creates, so tests sharing the "site" collection find only their own rows. Item finds a repeater
 * row by the Sn value of its checkbox. Its result is the control prefix used to post checkboxes
 * and link-button events back to the page.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// The admin content pages: texts, settings, requests, news and cases, signed in.
/// </summary>
[Collection("site")]
public class AdminContentTests
{
	private readonly Site mSite;
	private readonly Browser mBrowser;
	/// <summary>
	/// "N" format gives 32 hex digits without dashes, and the first 8 serve as the marker.
	/// </summary>
	private readonly string mKey = Guid.NewGuid().ToString("N").Substring(0, 8);

	public AdminContentTests(Site site)
	{
		mSite = site;
		mBrowser = site.SignedIn();
	}

	private long Count(string sql, params object[] values)
	{
		// Convert.ToInt64 accepts whatever numeric type the scalar comes back as.
		return Convert.ToInt64(mSite.Sql(sql, values));
	}

	/// <summary>The repeater item (RepList$ctlNN) whose checkbox Sn holds the given value.</summary>
	private string Item(object sn)
	{
		// Group 1 is the name prefix. For example, a checkbox named RepList$ctl03$Sn with value 42
		// gives RepList$ctl03 for Item(42). With no match the result is an empty string.
		return Regex.Match(mBrowser.Html, "name=\"(RepList\\$ctl\\d+)\\$Sn\"[^>]*value=\"" + sn + "\"").Groups[1].Value;
	}

	[Fact]
	public void AboutUsSavesEachTextIntoTheOneRow()
	{
		string contact = "<p>tel " + mKey + "</p>", pay = "<b>bank " + mKey + "</b>";
		mBrowser.Get("SelriVio/Admin_AboutUS.aspx?action=contact");
		mBrowser.Post("txtContent", contact, "bt_Save", "保 存");
		mBrowser.Get("SelriVio/Admin_AboutUS.aspx?action=pay");
		mBrowser.Post("txtContent", pay, "bt_Save", "保 存");
		// Both texts must sit in the same single row, so each save wrote one column of one row.
		Assert.Equal(1L, Count("SELECT COUNT(*) FROM AboutUs WHERE Contact=@p0 AND Pay=@p1", contact, pay));
		// The editor shows the text HTML-encoded in its field, while the public pages below show
		// it raw.
		Assert.Contains(System.Net.WebUtility.HtmlEncode(contact), mBrowser.Get("SelriVio/Admin_AboutUS.aspx?action=contact"));
		Assert.Contains(contact, mBrowser.Get("Contact_us.aspx"));
		Assert.Contains(pay, mBrowser.Get("Pay.aspx"));
		// signed out, its postback saves nothing
		mBrowser.Get("SelriVio/Admin_AboutUS.aspx?action=pay");
		// The form is already loaded, so only the sign-in is lost before the postback.
		mBrowser.Cookies.Clear();
		mBrowser.Post("txtContent", "lost", "bt_Save", "保 存");
		Assert.Equal(1L, Count("SELECT COUNT(*) FROM AboutUs WHERE Pay=@p0", pay));
	}

	private void SaveConfig(string name, bool yes)
	{
		mBrowser.Get("SelriVio/Admin_Config.aspx");
		// Each radio and MailObject value depends on yes, so the second call has to change every
		// one of them.
		mBrowser.Post("SiteName", name, "SiteKey", "key", "SiteAbout", "about", "Close_Reason", "closed", "Site_Profession", "web",
			"UpFileType", "gif", "MailServer", "127.0.0.1", "MailServerUserName", "mu", "MailServerPassWord", "mp",
			"Web", yes ? "Web_1" : "Web_2", "Update", yes ? "Update_2" : "Update_1", "Link", yes ? "Link_1" : "Link_2",
			"MailObject", yes ? "0" : "1", "bt_OK", "保 存");
		string html = mBrowser.Get("SelriVio/Admin_Config.aspx");
		Assert.Contains("value=\"" + name + "\" name=\"SiteName\"", html);
		Assert.Contains("value=\"mp\" name=\"MailServerPassWord\"", html);
		Assert.Contains("closed</textarea>", html);
		foreach (string radio in new[] { yes ? "Web_1" : "Web_2", yes ? "Update_2" : "Update_1", yes ? "Link_1" : "Link_2" })
			Assert.Contains("value=\"" + radio + "\" checked=\"checked\"", html);
		Assert.Contains("value=\"" + (yes ? "0" : "1") + "\" checked=\"checked\"", html);
	}

	[Fact]
	public void ConfigAddsItsRowThenUpdatesIt()
	{
		SaveConfig("A" + mKey, false);
		SaveConfig("B" + mKey, true);
		// The count has no condition, so the whole table must hold exactly one row after both
		// saves.
		Assert.Equal(1L, Count("SELECT COUNT(*) FROM Config"));
	}

	[Fact]
	public void DemandListsSearchesRepliesAndDeletes()
	{
		// All six rows share the key as username, and their emails differ by the leading index 0
		// to 5.
		for (int i = 0; i < 6; i++)
			mSite.Sql("INSERT INTO Demand (username, email, content, states) VALUES (@p0, @p1, 'site', 0)", mKey, i + mKey + "@example.com");
		mBrowser.Get("SelriVio/Admin_Demand.aspx");
		mBrowser.Post("keyword", mKey, "bt_Search", "搜 索");
		// Six rows match the search but five checkboxes appear, so one results page lists five of
		// them.
		Assert.Equal(5, Regex.Matches(mBrowser.Html, "type=\"checkbox\"").Count);
		object first = mSite.Sql("SELECT MIN(Sn) FROM Demand WHERE username=@p0", mKey);
		// Takes Sn as consecutive from the first insert, so first+1 and first+2 are the next two
		// requests.
		mBrowser.Post(Item(first) + "$Sn", "on", Item((long)first + 1) + "$Sn", "on", "bt_Del", "删除所选");
		Assert.Equal(4L, Count("SELECT COUNT(*) FROM Demand WHERE username=@p0", mKey));
		mBrowser.Post("keyword", mKey, "bt_Search", "搜 索");
		// Posting __EVENTTARGET fires the third request's reply link as a postback.
		mBrowser.Post("__EVENTTARGET", Item((long)first + 2) + "$lb_Reply", "__EVENTARGUMENT", "");
		// The third row's email is "2" plus the key, and the redirect carries it in the mail
		// query.
		Assert.EndsWith("SelriVio/Admin_Mail.aspx?mail=2" + mKey + "@example.com", mBrowser.Url.ToString());
		// Replying sets states to 1 on that one request.
		Assert.Equal(1L, Count("SELECT COUNT(*) FROM Demand WHERE username=@p0 AND states=1 AND Sn=@p1", mKey, (long)first + 2));
	}

	private long AddInfo(string title, string source)
	{
		mBrowser.Get("SelriVio/Admin_Info.aspx?action=add");
		mBrowser.Post("txttitle", title, "ddlSource", source, "content", "<p>" + title + "</p>", "btn_OK", "保 存");
		// Counts rows with this title and source written in the last five minutes. 1 means added,
		// 0 means rejected.
		return Count("SELECT COUNT(*) FROM Info WHERE Title=@p0 AND Source=@p1 AND Times>@p2", title, source, DateTime.Now.AddMinutes(-5));
	}

	[Fact]
	public void InfoAddsEditsListsAndDeletes()
	{
		Assert.Equal(1L, AddInfo("one" + mKey, "2"));
		Assert.Equal(1L, AddInfo("two" + mKey, "3"));
		Assert.Equal(1L, AddInfo("three" + mKey, "1"));
		object one = mSite.Sql("SELECT Sn FROM Info WHERE Title=@p0", "one" + mKey);
		object two = mSite.Sql("SELECT Sn FROM Info WHERE Title=@p0", "two" + mKey);
		object three = mSite.Sql("SELECT Sn FROM Info WHERE Title=@p0", "three" + mKey);
		mBrowser.Get("SelriVio/Admin_Info.aspx?action=mag");
		Assert.Contains("two" + mKey, mBrowser.Html);
		mBrowser.Post("__EVENTTARGET", Item(one) + "$lb_Edit", "__EVENTARGUMENT", "");
		Assert.EndsWith("Admin_Info.aspx?action=edit&sn=" + one, mBrowser.Url.ToString());
		Assert.Contains("value=\"one" + mKey + "\" name=\"txttitle\"", mBrowser.Html);
		// The title stays the same and only the content changes, so the check below proves an
		// update rather than a new row.
		mBrowser.Post("txttitle", "one" + mKey, "ddlSource", "2", "content", "<i>edited</i>", "btn_OK", "保 存");
		Assert.Equal(1L, Count("SELECT COUNT(*) FROM Info WHERE Sn=@p0 AND Title=@p1 AND Content='<i>edited</i>' AND Source=2", one, "one" + mKey));
		mBrowser.Get("SelriVio/Admin_Info.aspx?action=mag");
		mBrowser.Post("__EVENTTARGET", Item(one) + "$lb_Del", "__EVENTARGUMENT", "");
		Assert.Equal(0L, Count("SELECT COUNT(*) FROM Info WHERE Sn=@p0", one));
		Assert.Contains("two" + mKey, mBrowser.Html);
		Assert.DoesNotContain("one" + mKey, mBrowser.Html);
		// Checks the last two rows together, then presses delete-selected.
		mBrowser.Post(Item(two) + "$Sn", "on", Item(three) + "$Sn", "on", "bt_Del", "删除所选");
		// All three titles end with the key, so the LIKE pattern catches any row still left.
		Assert.Equal(0L, Count("SELECT COUNT(*) FROM Info WHERE Title LIKE @p0", "%" + mKey));
	}

	[Fact]
	public void InfoWithoutSourceIsNotAdded()
	{
		// "请选择" is the dropdown's placeholder choice, so no real source is picked.
		Assert.Equal(0L, AddInfo("nosource" + mKey, "请选择"));
		Assert.Contains("发生异常，添加失败！", mBrowser.Html);
	}

	[Fact]
	public void CaseAddsWithThumbnailEditsAndDeletes()
	{
		byte[] gif = Convert.FromBase64String("R0lGODlhAQABAIAAAAAAAP///yH5BAEAAAAALAAAAAABAAEAAAIBRAA7");
		mBrowser.Get("SelriVio/Admin_Case.aspx?action=add");
		// With the upload named a.aspx, the case is still saved but with an empty FileUrl, and no
		// .aspx file lands in UploadFiles.
		mBrowser.Post("FileUpload1", "a.aspx", "image/gif", gif, "customer", "e" + mKey, "tools", "t", "url", "u", "bt_OK", "保 存");
		Assert.Equal("", mSite.Sql("SELECT FileUrl FROM SuccCase WHERE customer=@p0", "e" + mKey));
		Assert.Empty(Directory.GetFiles(Path.Combine(mSite.Web, "UploadFiles"), "*.aspx"));
		mBrowser.Get("SelriVio/Admin_Case.aspx?action=add");
		mBrowser.Post("FileUpload1", "a.gif", "image/gif", gif, "customer", "c" + mKey, "tools", "t", "url", "http://a.example", "bt_OK", "保 存");
		object sn = mSite.Sql("SELECT Sn FROM SuccCase WHERE customer=@p0", "c" + mKey);
		string thumb = (string)mSite.Sql("SELECT X_FileUrl FROM SuccCase WHERE Sn=@p0", sn);
		// The thumbnail path is UploadFiles/, then 14 digits, then _X.gif.
		Assert.Matches("^UploadFiles/\\d{14}_X\\.gif$", thumb);
		byte[] jpeg = File.ReadAllBytes(Path.Combine(mSite.Web, thumb));
		// Finds the first FF C0 byte pair, the JPEG start-of-frame marker, so the thumbnail holds
		// JPEG data despite its .gif name.
		int sof = System.Linq.Enumerable.First(System.Linq.Enumerable.Range(1, jpeg.Length - 1), i => jpeg[i - 1] == 0xFF && jpeg[i] == 0xC0);
		// After the marker come a 2-byte length and a 1-byte precision, then big-endian height and
		// width. Bytes 0 and 150 give 150, so the thumbnail is 150 by 150.
		Assert.Equal(new byte[] { 0, 150, 0, 150 }, new[] { jpeg[sof + 4], jpeg[sof + 5], jpeg[sof + 6], jpeg[sof + 7] });
		mBrowser.Get("SelriVio/Admin_Case.aspx?action=mag");
		mBrowser.Post("__EVENTTARGET", Item(sn) + "$lb_Edit", "__EVENTARGUMENT", "");
		string file = (string)mSite.Sql("SELECT FileUrl FROM SuccCase WHERE Sn=@p0", sn);
		Assert.EndsWith("Admin_Case.aspx?action=edit&sn=" + sn, mBrowser.Url.ToString());
		Assert.Contains("value=\"" + file + "\" name=\"files\"", mBrowser.Html);
		// Posting files and x_file back with no new upload keeps both stored image paths.
		mBrowser.Post("customer", "d" + mKey, "tools", "t", "url", "u", "files", file, "x_file", thumb, "bt_OK", "保 存");
		Assert.Equal(thumb, mSite.Sql("SELECT X_FileUrl FROM SuccCase WHERE Sn=@p0 AND customer=@p1", sn, "d" + mKey));
		// Computes the list page as ceil(rows with Sn up to sn / 6), taking six cases per page in
		// Sn order. For example, 7 rows give (7+5)/6 = 2, which is casePage2.aspx.
		Assert.Contains("d" + mKey, mBrowser.Get("casePage" + mSite.Sql("SELECT (COUNT(*) + 5) / 6 FROM SuccCase WHERE Sn<=@p0", sn) + ".aspx"));
		// Waits over a second so the next upload's 14-digit name can differ from the first
		// thumbnail's.
		System.Threading.Thread.Sleep(1100);
		mBrowser.Get("SelriVio/Admin_Case.aspx?action=edit&sn=" + sn);
		byte[] png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg==");
		mBrowser.Post("FileUpload1", "b.png", "image/png", png, "customer", "d" + mKey, "tools", "t", "url", "u", "files", file, "x_file", thumb, "bt_OK", "保 存");
		string newThumb = (string)mSite.Sql("SELECT X_FileUrl FROM SuccCase WHERE Sn=@p0", sn);
		Assert.NotEqual(thumb, newThumb);
		Assert.True(File.Exists(Path.Combine(mSite.Web, newThumb)));
		mBrowser.Get("SelriVio/Admin_Case.aspx?action=mag");
		// This page's delete button is btn_Del, not bt_Del as on the demand and info pages.
		mBrowser.Post(Item(sn) + "$Sn", "on", "btn_Del", "删除所选");
		Assert.Equal(0L, Count("SELECT COUNT(*) FROM SuccCase WHERE Sn=@p0", sn));
	}
}
