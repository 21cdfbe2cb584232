using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Threading;
using Mono.Data.Sqlite;
using Xunit;

/// <summary>
/// A copy of Web/ started as start.sh starts it, on free ports with its own fresh database.
/// </summary>
public class Site : IDisposable
{
	public static readonly string Root = FindRoot();
	public readonly string Web;
	public readonly string BaseUrl;
	/// <summary>start.sh's RUN_DIR: its logs, among them the mail stand-in's mail.log.</summary>
	public readonly string RunDir;
	private readonly Process mProcess;

	public Site()
	{
		Web = Path.Combine(Path.GetTempPath(), "site-" + Guid.NewGuid().ToString("N"));
		Copy(Path.Combine(Root, "Web"), Web);
		int port = FreePort();
		BaseUrl = "http://127.0.0.1:" + port + "/";
		ProcessStartInfo info = new ProcessStartInfo("bash", "start.sh");
		info.WorkingDirectory = Root;
		info.UseShellExecute = false;
		info.EnvironmentVariables["WEB_DIR"] = Web;
		info.EnvironmentVariables["RUN_DIR"] = RunDir = Web + ".run";
		info.EnvironmentVariables["SMTP_PORT"] = FreePort().ToString();
		info.EnvironmentVariables["PORT"] = port.ToString();
		info.EnvironmentVariables["FCGI_PORT"] = FreePort().ToString();
		mProcess = Process.Start(info);
		for (int i = 0; i < 120; i++)
		{
			try
			{
				// a page, not only the port: nginx answers 502 until fastcgi-mono-server4 listens
				using (WebClient client = new WebClient()) client.DownloadString(BaseUrl + "SelriVio/Admin_Login.aspx");
				return;
			}
			catch (WebException) { Thread.Sleep(500); }
		}
		throw new Exception("the site did not start");
	}

	private static string FindRoot()
	{
		string dir = AppDomain.CurrentDomain.BaseDirectory;
		while (!File.Exists(Path.Combine(dir, "start.sh"))) dir = Path.GetDirectoryName(dir);
		return dir;
	}

	private static void Copy(string from, string to)
	{
		Directory.CreateDirectory(to);
		foreach (string file in Directory.GetFiles(from))
			if (!file.EndsWith(".mdb")) File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
		foreach (string dir in Directory.GetDirectories(from))
			Copy(dir, Path.Combine(to, Path.GetFileName(dir)));
	}

	private static int FreePort()
	{
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		return port;
	}

	/// <summary>Runs SQL on the site's own database and returns the first column of the first row.</summary>
	public object Sql(string sql, params object[] values)
	{
		using (SqliteConnection conn = new SqliteConnection("Data Source=" + Path.Combine(Web, "App_Data/MyData.mdb")))
		{
			conn.Open();
			SqliteCommand cmd = new SqliteCommand(sql, conn);
			for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue("@p" + i, values[i]);
			return cmd.ExecuteScalar();
		}
	}

	/// <summary>A new browser, signed in as the seeded administrator.</summary>
	public Browser SignedIn()
	{
		Browser browser = new Browser(this);
		browser.SignIn("admin", "admin888");
		return browser;
	}

	public void Dispose()
	{
		Process.Start("kill", "-TERM " + mProcess.Id).WaitForExit();
		mProcess.WaitForExit(20000);
	}
}

[CollectionDefinition("site")]
public class SiteCollection : ICollectionFixture<Site> { }

/// <summary>
/// A browser: keeps cookies, follows redirects and posts a page's form back with its hidden fields.
/// </summary>
public class Browser
{
	private readonly Site mSite;
	private readonly HttpClient mClient;
	public readonly Dictionary<string, string> Cookies = new Dictionary<string, string>();
	public Uri Url;
	public string Html;

	public Browser(Site site)
	{
		mSite = site;
		HttpClientHandler handler = new HttpClientHandler();
		handler.UseCookies = false;
		handler.AllowAutoRedirect = false;
		mClient = new HttpClient(handler);
		mClient.Timeout = TimeSpan.FromMinutes(3);
		mClient.DefaultRequestHeaders.TryAddWithoutValidation("User-Agent", "Mozilla/5.0 (X11; Linux x86_64) Chrome/131.0 Safari/537.36");
	}

	public string Get(string path)
	{
		return Send(new Uri(new Uri(mSite.BaseUrl), path), null);
	}

	/// <summary>Posts the current page's form: its hidden fields, then the given name, value pairs.</summary>
	public string Post(params string[] fields)
	{
		return Send(Action(), new FormUrlEncodedContent(Form(fields)));
	}

	/// <summary>As Post, with a file of the given Content-Type in the named file input.</summary>
	public string Post(string fileField, string fileName, string fileType, byte[] file, params string[] fields)
	{
		MultipartFormDataContent content = new MultipartFormDataContent();
		foreach (KeyValuePair<string, string> pair in Form(fields)) content.Add(new StringContent(pair.Value), pair.Key);
		ByteArrayContent part = new ByteArrayContent(file);
		part.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(fileType);
		content.Add(part, fileField, fileName);
		return Send(Action(), content);
	}

	private Uri Action()
	{
		Match action = Regex.Match(Html, "<form[^>]*action=\"([^\"]*)\"");
		return new Uri(Url, WebUtility.HtmlDecode(action.Groups[1].Value));
	}

	private Dictionary<string, string> Form(string[] fields)
	{
		Dictionary<string, string> form = new Dictionary<string, string>();
		foreach (Match m in Regex.Matches(Html, "<input type=\"hidden\" name=\"([^\"]*)\" id=\"[^\"]*\" value=\"([^\"]*)\""))
			form[m.Groups[1].Value] = WebUtility.HtmlDecode(m.Groups[2].Value);
		for (int i = 0; i + 1 < fields.Length; i += 2) form[fields[i]] = fields[i + 1];
		return form;
	}

	/// <summary>
	/// Sends the request with this browser's cookies, keeps the cookies each response sets (an empty
	/// one too, as browsers do; an expired one is dropped) and follows redirects.
	/// </summary>
	private string Send(Uri uri, HttpContent content)
	{
		while (true)
		{
			HttpRequestMessage request = new HttpRequestMessage(content == null ? HttpMethod.Get : HttpMethod.Post, uri);
			request.Content = content;
			List<string> cookies = new List<string>();
			// a browser sends a cookie's UTF-8 bytes as they came; this client sends ASCII only, so it escapes them
			foreach (KeyValuePair<string, string> cookie in Cookies)
				cookies.Add(cookie.Key + "=" + Regex.Replace(cookie.Value, "[^\\x00-\\x7f]", c => "%" + ((int)c.Value[0]).ToString("X2")));
			request.Headers.TryAddWithoutValidation("Cookie", string.Join("; ", cookies));
			HttpResponseMessage response = mClient.SendAsync(request).Result;
			IEnumerable<string> set;
			if (response.Headers.TryGetValues("Set-Cookie", out set))
				foreach (string cookie in set)
				{
					Match m = Regex.Match(cookie, "^([^=]*)=([^;]*)(?:.*expires=([^;]*))?");
					if (m.Groups[3].Success && DateTime.Parse(m.Groups[3].Value).ToUniversalTime() < DateTime.UtcNow) Cookies.Remove(m.Groups[1].Value);
					else Cookies[m.Groups[1].Value] = m.Groups[2].Value;
				}
			if ((int)response.StatusCode / 100 != 3)
			{
				Url = uri;
				Html = response.Content.ReadAsStringAsync().Result;
				return Html;
			}
			uri = new Uri(uri, response.Headers.Location);
			content = null;
		}
	}

	/// <summary>Signs in at SelriVio/Admin_Login.aspx; the verification code is left empty.</summary>
	public string SignIn(string user, string password)
	{
		Get("SelriVio/Admin_Login.aspx");
		return Post("username", user, "password", password, "code", "", "bt_OK.x", "5", "bt_OK.y", "5");
	}
}
