/*
 * Checks that the started site serves the admin sign-in form with the username, password and bt_OK
 * fields.
 */
using Xunit;

[Collection("site")]
public class SiteStartTests
{
	private readonly Site mSite;

	public SiteStartTests(Site site)
	{
		mSite = site;
	}

	[Fact]
	public void ServesTheSignInForm()
	{
		string html = new Browser(mSite).Get("SelriVio/Admin_Login.aspx");
		Assert.Contains("<form method=\"post\" action=\"Admin_Login.aspx\"", html);
		Assert.Contains("name=\"username\"", html);
		Assert.Contains("name=\"password\"", html);
		Assert.Contains("name=\"bt_OK\"", html);
	}
}
