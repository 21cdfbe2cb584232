/*
 * Business classes run directly against a new database file, with no web site started. The
 * constructor builds the file from schema.sql for each test instance, and each operation gets its
 * own unopened DataSession through DataUnit. Adds and queries are checked by counting the rows a
 * filtered query returns.
 */
using System;
using System.IO;
using RALVIBEX.Bll;
using RALVIBEX.Bll.Base;
using RALVIBEX.Dal;
using RALVIBEX.Dal.Base;
using RALVIBEX.Data;
using Xunit;

/// <summary>
/// The Bll classes on a fresh database made from schema.sql, handed in through DataUnit.
/// </summary>
public class DataLayerTests
{
	private readonly string mConnection;

	public DataLayerTests()
	{
		// A Guid file name, so every test instance starts from an empty schema.
		string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".mdb");
		mConnection = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + file;
		IDataSession session = Session();
		session.Open();
		System.Data.IDbCommand cmd = CommonBase.Driver.Command;
		cmd.CommandText = File.ReadAllText(Path.Combine(Site.Root, "Web/App_Data/schema.sql"));
		session.ExecuteNonQuery(cmd);
		session.Close();
	}

	/// <summary>
	/// A fresh, unopened session for each call; the business object it is handed to runs on it.
	/// </summary>
	private IDataSession Session()
	{
		IDataSession session = new DataSession(CommonBase.Driver);
		session.ConnectionString = mConnection;
		return session;
	}

	private int CountAdmins(string name)
	{
		t_AdminQuery query = new t_AdminQuery();
		query.DataUnit = Session();
		t_AdminObj.FileterUserName filter = new t_AdminObj.FileterUserName();
		filter.UserName = name;
		query.Filter = filter;
		query.RunBusiness();
		return query.Items.Tables[0].Rows.Count;
	}

	/// <summary>
	/// Only builds the add. The caller runs it, here with RunBusiness(true).
	/// </summary>
	private t_AdminADD Add(string name)
	{
		t_AdminADD add = new t_AdminADD();
		add.DataUnit = Session();
		add.Items.UserName = name;
		add.Items.PassWords = "x";
		return add;
	}

	[Fact]
	public void AddsAnAdministratorAndRefusesTheSameName()
	{
		Add("editor").RunBusiness(true);
		Assert.Equal(1, CountAdmins("editor"));
		// The duplicate name throws a plain Exception carrying this message, and the row count
		// stays at 1.
		Exception ex = Assert.Throws<Exception>(() => Add("editor").RunBusiness(true));
		Assert.Equal("该管理员账号已存在！", ex.Message);
		Assert.Equal(1, CountAdmins("editor"));
	}

	/// <summary>Inserts an administrator, then fails.</summary>
	private class AddThenFail : BusinessAdapter
	{
		/// <summary>
		/// The insert goes through DataUnit before the throw, so a row stays only if the
		/// transaction is not rolled back.
		/// </summary>
		protected override void OnExecute()
		{
			RALVIBEX.Entitys.t_Admin admin = new RALVIBEX.Entitys.t_Admin();
			admin.UserName = "halfway";
			DataUnit.ExecuteNonQuery(t_AdminObj.SingleObj.Add(admin));
			throw new InvalidOperationException("fails after the insert");
		}
	}

	[Fact]
	public void FailingBusinessInATransactionIsRolledBack()
	{
		AddThenFail business = new AddThenFail();
		business.DataUnit = Session();
		Assert.Throws<InvalidOperationException>(() => business.RunBusiness(true));
		// After the failure the transaction is cleared and the inserted row is gone.
		Assert.Null(business.DataUnit.Transaction);
		Assert.Equal(0, CountAdmins("halfway"));
	}
}
