/*
 * The public pages are tested by putting rows straight into the site's tables through mSite.Sql,
 * then reading the pages with a Browser that has not signed in. The database is shared with other
 * tests, so each instance tags its rows with mTag, and page numbers come from the row's position
 * by Sn instead of fixed values. The Demand tests post the form and check the stored row.
 */
using System;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// The public pages on the started site, with rows put straight into the site's tables.
/// </summary>
[Collection("site")]
public class PublicPagesTests
{
	private readonly Site mSite;
	/// <summary>
	/// Eight hex characters, new for each test instance, so assertions match only this test's rows.
	/// </summary>
	private readonly string mTag = Guid.NewGuid().ToString("N").Substring(0, 8);

	public PublicPagesTests(Site site)
	{
		mSite = site;
	}

	/// <summary>
	/// Returns max(Sn), taken as the new row's Sn.
	/// </summary>
	private long Case(string customer, string tools)
	{
		mSite.Sql("INSERT INTO SuccCase (customer, tools, url, author, FileUrl, X_FileUrl) VALUES (@p0, @p1, @p2, 'a', @p3, 'x.jpg')",
			customer, tools, "http://" + customer + ".example/", "UploadFiles/" + customer + ".jpg");
		return (long)mSite.Sql("SELECT max(Sn) FROM SuccCase");
	}

	private long Article(string title, int click)
	{
		mSite.Sql("INSERT INTO Info (Title, Content, Source, Click, Times) VALUES (@p0, @p1, 2, @p2, '2024-03-05 10:20:30')",
			title, "正文" + title, click);
		return (long)mSite.Sql("SELECT max(Sn) FROM Info");
	}

	/// <summary>The page of the pager a row is on, counted by the rows before it.</summary>
	private long PageOf(string table, long sn, int size)
	{
		// Rows with a smaller Sn, divided by the page size, plus one. For example, 13 earlier rows
		// at 6 a page give 13 / 6 + 1 = 3.
		return (long)mSite.Sql("SELECT count(*) FROM " + table + " WHERE Sn < @p0", sn) / size + 1;
	}

	private string CaseColumn(string column, int row)
	{
		// The value from the row'th row in ascending Sn order, counting from 0.
		return (string)mSite.Sql("SELECT " + column + " FROM SuccCase ORDER BY Sn LIMIT 1 OFFSET @p0", row);
	}

	[Fact]
	public void DefaultShowsFourCasesAndTheLinkToAll()
	{
		for (int i = 0; i < 5; i++) Case("dc" + i + mTag, "tool" + i + mTag);
		string html = new Browser(mSite).Get("");
		// Five cases are inserted, yet only four lightbox links appear. The checks compare against
		// the lowest-Sn rows.
		Assert.Equal(4, Regex.Matches(html, "rel=lightbox").Count);
		Assert.Contains("<img height=200 src=" + CaseColumn("FileUrl", 0) + " width=300 />", html);
		Assert.Contains("<strong>" + CaseColumn("customer", 0) + "</strong>", html);
		Assert.Contains("<a href=" + CaseColumn("url", 0) + ">", html);
		Assert.Contains("工具: " + CaseColumn("tools", 1) + " <br>", html);
		Assert.Contains("<a href=SuccCase.aspx>", html);
	}

	[Fact]
	public void SuccCaseShowsSixToAPageAndThePagerOpensPageN()
	{
		long firstSn = Case("sc0" + mTag, "t");
		long lastSn = 0;
		for (int i = 1; i < 7; i++) lastSn = Case("sc" + i + mTag, "t");
		long firstPage = PageOf("SuccCase", firstSn, 6), lastPage = PageOf("SuccCase", lastSn, 6);
		Assert.Equal(firstPage + 1, lastPage);
		Browser browser = new Browser(mSite);
		string html = browser.Get("SuccCase.aspx");
		// Pager links have the form casePageN.aspx.
		Assert.Contains("<a href=\"casePage" + lastPage + ".aspx\"", html);
		html = browser.Get("casePage" + firstPage + ".aspx");
		Assert.Contains("客户: sc0" + mTag + " 工具: t", html);
		Assert.DoesNotContain("sc6" + mTag, html);
		html = browser.Get("casePage" + lastPage + ".aspx");
		Assert.Contains("sc6" + mTag, html);
		Assert.DoesNotContain("sc0" + mTag, html);
	}

	[Fact]
	public void InfoListsTenToAPageLinkingEachArticle()
	{
		long firstSn = Article("in0" + mTag, 0);
		long lastSn = 0;
		// Eleven articles at ten a page span two consecutive pages.
		for (int i = 1; i < 11; i++) lastSn = Article("in" + i + mTag, 0);
		long firstPage = PageOf("Info", firstSn, 10), lastPage = PageOf("Info", lastSn, 10);
		Assert.Equal(firstPage + 1, lastPage);
		Browser browser = new Browser(mSite);
		string html = browser.Get("Info.aspx");
		Assert.Contains("<a href=\"infoPage" + lastPage + ".aspx\"", html);
		html = browser.Get("infoPage" + firstPage + ".aspx");
		Assert.Contains("<a href=\"Info.aspx?sn=" + firstSn + "\">in0" + mTag + "</a>", html);
		Assert.DoesNotContain("in10" + mTag, html);
		html = browser.Get("infoPage" + lastPage + ".aspx");
		Assert.Contains("<a href=\"Info.aspx?sn=" + lastSn + "\">in10" + mTag + "</a>", html);
		Assert.DoesNotContain(">in0" + mTag, html);
		// A page of 0 or a non-integer page both fall back to page 1.
		Assert.Contains("第 <font color=\"#a6ce39\">1/", browser.Get("Info.aspx?page=0"));
		Assert.Contains("第 <font color=\"#a6ce39\">1/", browser.Get("Info.aspx?page=1.5"));
	}

	[Fact]
	public void InfoShowsTheArticleAndCountsTheView()
	{
		// Stored with 41 clicks. The page shows 41, and the stored count is 42 after the view.
		long sn = Article("one" + mTag, 41);
		string html = new Browser(mSite).Get("Info.aspx?sn=" + sn);
		Assert.Contains("<h4>one" + mTag + "</h4>", html);
		Assert.Contains("浏览: 41", html);
		Assert.Contains("来源: 转载", html);
		Assert.Contains("2024 10:20:30", html);
		Assert.Contains("<div>正文one" + mTag + "</div>", html);
		Assert.Equal(42, Convert.ToInt32(mSite.Sql("SELECT Click FROM Info WHERE Sn = @p0", sn)));
	}

	[Fact]
	public void InfoRefusesAnUnknownArticle()
	{
		// 1000 past the largest Sn, or 1000 when the table is empty, so no article has it.
		long sn = (long)mSite.Sql("SELECT ifnull(max(Sn), 0) + 1000 FROM Info");
		Assert.Contains("不存在或已删除！", new Browser(mSite).Get("Info.aspx?sn=" + sn));
	}

	[Fact]
	public void ContactAndPayShowTheAboutUsTexts()
	{
		Browser browser = new Browser(mSite);
		// With AboutUs empty, both pages show the placeholder text; after the insert they show the
		// new Contact and Pay texts.
		mSite.Sql("DELETE FROM AboutUs");
		Assert.Contains("<div>暂无！</div>", browser.Get("Contact_us.aspx"));
		Assert.Contains("<div>暂无！</div>", browser.Get("Pay.aspx"));
		mSite.Sql("INSERT INTO AboutUs (Content, Contact, Pay) VALUES ('c', @p0, @p1)", "tel" + mTag, "bank" + mTag);
		Assert.Contains("<div>tel" + mTag + "</div>", browser.Get("Contact_us.aspx"));
		Assert.Contains("<div>bank" + mTag + "</div>", browser.Get("Pay.aspx"));
	}

	[Fact]
	public void MyNewListsEveryRowWithItsDate()
	{
		mSite.Sql("INSERT INTO MyNew (Content, times) VALUES (@p0, '2024-05-06 13:14:15')", "n1" + mTag);
		mSite.Sql("INSERT INTO MyNew (Content, times) VALUES (@p0, '2024-06-07 08:00:00')", "n2" + mTag);
		string html = new Browser(mSite).Get("MyNew.aspx");
		// Only the date part of times is shown before the content.
		Assert.Contains("2024-05-06</font>]&nbsp;&nbsp;&nbsp;n1" + mTag + "</div>", html);
		Assert.Contains("2024-06-07</font>]&nbsp;&nbsp;&nbsp;n2" + mTag + "</div>", html);
	}

	/// <summary>
	/// The caller must GET Demand.aspx first so Post has its form.
	/// </summary>
	private string SendDemand(Browser browser, string name)
	{
		return browser.Post("username", name, "email", name + "@x.cn", "phone", "138", "txtContent", "site for " + name, "bt_OK", "提 交");
	}

	[Fact]
	public void DemandSavesTheRequest()
	{
		Browser browser = new Browser(mSite);
		browser.Get("Demand.aspx");
		string html = SendDemand(browser, "d" + mTag);
		Assert.Contains("alert('多谢您对Northwind Labs的支持，我们会尽快答复您！');window.location = 'Demand.aspx';", html);
		Assert.Equal("d" + mTag + "@x.cn|138|site for d" + mTag + "|127.0.0.1|0",
			mSite.Sql("SELECT email || '|' || phone || '|' || content || '|' || ip || '|' || states FROM Demand WHERE username = @p0", "d" + mTag));
	}

	[Fact]
	public void DemandRefusesASecondRequestWithinFiveMinutes()
	{
		// Both posts come from the same Browser. The second is refused and not stored.
		Browser browser = new Browser(mSite);
		browser.Get("Demand.aspx");
		SendDemand(browser, "r1" + mTag);
		string html = SendDemand(browser, "r2" + mTag);
		Assert.Contains("alert('提交太快了，休息下吧！');window.location = 'Default.aspx';", html);
		Assert.Equal(0L, mSite.Sql("SELECT count(*) FROM Demand WHERE username = @p0", "r2" + mTag));
	}
}
