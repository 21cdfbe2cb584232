using System;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// Admin tools: mail (to the stand-in), uploaded files, database upkeep, static pages.
/// </summary>
[Collection("site")]
public class AdminToolsTests
{
	private readonly Site mSite;

	public AdminToolsTests(Site site)
	{
		mSite = site;
	}

	[Fact]
	public void MailGoesToTheStandInWithItsFile()
	{
		// Inserts a Config row only when the table is empty, so the UPDATE below always has a row
		// to change.
		mSite.Sql("INSERT INTO Config (SiteName) SELECT 'mail test' WHERE NOT EXISTS (SELECT 1 FROM Config)");
		// A per-test key makes the password and subject unique, so the log search finds only this
		// message.
		string key = Guid.NewGuid().ToString("N");
		mSite.Sql("UPDATE Config SET MailServerUserName = @p0, MailServerPassWord = @p1 WHERE ID = (SELECT MIN(ID) FROM Config)", "studio@example.com", "pw" + key);
		Browser browser = mSite.SignedIn();
		Assert.Contains("studio@example.com", browser.Get("SelriVio/Admin_Mail.aspx?mail=first@example.com"));
		// The sender account appears on the page; the password set above must not.
		Assert.DoesNotContain("pw" + key, browser.Html);
		// A multipart post: the text file goes in FileUpload1 and the other fields follow it.
		string html = browser.Post("FileUpload1", "quote.txt", "text/plain", Encoding.ASCII.GetBytes("file " + key),
			"Email", "client@example.com", "Topic", "Quote " + key, "Mailbody", "Hello", "priority", "RadioButton1", "bt_OK", " 发 送 ");
		Assert.Contains("发送邮件成功", html);
		string log = File.ReadAllText(Path.Combine(mSite.RunDir, "mail.log"));
		// The slice runs from this message's Subject line to the END MESSAGE marker. Lines before
		// Subject fall outside it, which is why To is searched in the whole log.
		string mail = log.Substring(log.IndexOf("Subject: Quote " + key));
		mail = mail.Substring(0, mail.IndexOf("END MESSAGE"));
		Assert.Contains("X-Priority: 1", mail);
		Assert.Contains("To: client@example.com", log);
		Assert.Contains("filename=quote.txt", mail);
		Assert.Contains(Convert.ToBase64String(Encoding.ASCII.GetBytes("file " + key)), mail);
	}

	[Fact]
	public void UploadedFilesAreListedWithTypeAndDeleted()
	{
		// 3000 zero bytes are listed as "2 K": 3000 / 1024 = 2.93, and the size is shown truncated
		// to whole K.
		string file = Path.Combine(mSite.Web, "UploadFiles", "up-" + Guid.NewGuid().ToString("N") + ".txt");
		File.WriteAllBytes(file, new byte[3000]);
		Browser browser = mSite.SignedIn();
		string html = browser.Get("SelriVio/Admin_UpFileMag.aspx");
		Match row = Regex.Match(html, Path.GetFileName(file) + "</a></td><td[^>]*>2 K</td><td[^>]*>TXT 文件</td>.*?href=(Admin_UpFileMag.aspx\\?url=[^>]*)>");
		Assert.True(row.Success);
		// A Browser that has not signed in follows the delete link, and the file stays. Only the
		// signed-in one removes it.
		new Browser(mSite).Get("SelriVio/" + row.Groups[1].Value);
		Assert.True(File.Exists(file));
		browser.Get("SelriVio/" + row.Groups[1].Value);
		Assert.False(File.Exists(file));
	}

	[Fact]
	public void RestoreBringsBackARowDeletedAfterTheBackup()
	{
		string name = "bk-" + Guid.NewGuid().ToString("N");
		mSite.Sql("INSERT INTO Demand (username) VALUES (@p0)", name);
		Browser browser = mSite.SignedIn();
		browser.Get("SelriVio/Admin_Data.aspx?action=backup");
		// A name with "../" is refused. The accepted backup is then restored under that name with
		// ".mdb" added.
		Assert.Contains("备份文件名无效", browser.Post("bkDBname", "../" + name, "btn_BackUp", "备份数据库"));
		browser.Get("SelriVio/Admin_Data.aspx?action=backup");
		Assert.Contains("成功备份数据库", browser.Post("bkDBname", name, "btn_BackUp", "备份数据库"));
		mSite.Sql("DELETE FROM Demand WHERE username = @p0", name);
		browser.Get("SelriVio/Admin_Data.aspx?action=restore");
		Assert.Contains("成功还原数据库", browser.Post("backname", name + ".mdb", "btn_Restore", "还原数据库"));
		Assert.Equal(1L, mSite.Sql("SELECT COUNT(*) FROM Demand WHERE username = @p0", name));
	}

	[Fact]
	public void CompactedDatabaseStillServesTheSite()
	{
		// A recursive CTE inserts 100 rows of 4000 hex characters each. Deleting them leaves free
		// pages, so freelist_count is above zero before compaction.
		mSite.Sql("WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 100) "
			+ "INSERT INTO Demand (username, content) SELECT 'compact', hex(randomblob(2000)) FROM n");
		mSite.Sql("DELETE FROM Demand WHERE username = 'compact'");
		Assert.NotEqual(0L, mSite.Sql("PRAGMA freelist_count"));
		Browser browser = mSite.SignedIn();
		browser.Get("SelriVio/Admin_Data.aspx?action=compact");
		Assert.Contains("成功压缩数据库", browser.Post("btn_Compact", "压缩数据库"));
		Assert.Equal(0L, mSite.Sql("PRAGMA freelist_count"));
		// A fresh signed-in Browser is used to show the site still reads the compacted database.
		Assert.Contains("panMag", mSite.SignedIn().Get("SelriVio/Admin_Data.aspx?action=mag"));
	}

	[Fact]
	public void BackupsAreListedWithTypeAndDeleted()
	{
		// Written straight into DataBackup. At 10 bytes it shows as "0 K".
		string file = Path.Combine(mSite.Web, "SelriVio", "DataBackup", "del-" + Guid.NewGuid().ToString("N") + ".mdb");
		File.WriteAllBytes(file, new byte[10]);
		Browser browser = mSite.SignedIn();
		string html = browser.Get("SelriVio/Admin_Data.aspx?action=mag");
		Match row = Regex.Match(html, Path.GetFileName(file) + "</a></td><td[^>]*>0 K</td><td[^>]*>MDB 文件</td>.*?href=(Admin_Data.aspx\\?action=del&url=[^>]*)>");
		Assert.True(row.Success);
		browser.Get("SelriVio/" + row.Groups[1].Value);
		Assert.False(File.Exists(file));
	}

	[Fact]
	public void FetchedPageIsSavedAsHtmAtTheRoot()
	{
		Browser browser = mSite.SignedIn();
		browser.Get("SelriVio/LockIP.aspx");
		Assert.Contains("只能生成本站的网页", browser.Post("txtUrl", "file://" + Path.Combine(mSite.Web, "web.config"), "Button2", "生成htm"));
		browser.Get("SelriVio/LockIP.aspx");
		string html = browser.Post("txtUrl", mSite.BaseUrl + "SelriVio/Admin_Login.aspx", "Button2", "生成htm");
		// The link is relative to SelriVio, so "../" points at the root, where Get resolves the
		// captured name.
		Match link = Regex.Match(html, "<a href=../(\\d+\\.htm) ");
		Assert.True(link.Success);
		Assert.Contains("name=\"username\"", browser.Get(link.Groups[1].Value));
	}

	/// <summary>
	/// The page's form posts back to itself.
	/// </summary>
	[Fact]
	public void LockIpPageOpens()
	{
		Assert.Contains("action=\"Admin_LockIP.aspx\"", mSite.SignedIn().Get("SelriVio/Admin_LockIP.aspx"));
	}
}
