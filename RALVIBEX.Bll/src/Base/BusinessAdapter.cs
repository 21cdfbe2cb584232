/*
 * Base for every business operation: it lazily builds a data session on an Access database file
 * and runs a subclass's OnExecute between opening and closing that session, optionally inside a
 * transaction. Subclasses override OnExecute to build a command and run it on DataUnit, while
 * callers set the subclass's inputs and then call RunBusiness. The session is cached on first
 * read, so connectionType must be set before anything touches DataUnit.
 */
using System;
using RALVIBEX.Data;
using RALVIBEX.Entitys;

namespace RALVIBEX.Bll.Base
{
    /// <summary>
    /// BLL基类
    /// </summary>
    public class BusinessAdapter : IBusiness
    {
        private IDataSession mDataUnit = null;
        private bool _connectionType = true;
        public IDataSession DataUnit
        {
            get
            {
                // Built once per instance at first read; changing connectionType later has no
                // effect unless DataUnit is first set back to null.
                if (mDataUnit == null)
                    mDataUnit = GetSession(connectionType);
                return mDataUnit;
            }
            set { mDataUnit = value; }
        }
        private IDataSession GetSession(bool _bool)
        {
            IDataSession mDba = new DataSession(RALVIBEX.Dal.Base.CommonBase.Driver);
            // MapPath resolves a relative path against the current request's directory, so true
            // uses App_Data below it and false uses App_Data one level up; both need a live
            // HttpContext.
            if (_bool)//根据类型确定数据库文件的路径
            {
                mDba.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + System.Web.HttpContext.Current.Server.MapPath("App_Data/MyData.mdb");
            }
            else
            {
                mDba.ConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + System.Web.HttpContext.Current.Server.MapPath("../App_Data/MyData.mdb");
            }
            return mDba;
        }
        protected virtual void OnExecute()
        {

        }

        public void RunBusiness()
        {
            RunBusiness(false);
        }
        /// <summary>
        /// 执行业务逻辑
        /// </summary>
        /// <param name="isTran">是否需要事务</param>
        public void RunBusiness(bool isTran)
        {
            DataUnit.Open();
            try
            {
                if (isTran) DataUnit.BeginTran();
                OnExecute();
                // Tests the session's Transaction, not isTran, so it commits whatever transaction
                // is open once OnExecute returns.
                if (DataUnit.Transaction != null) DataUnit.Commit();
                DataUnit.Close();

            }
            catch (Exception ex)
            {
                // When a transaction is open, an exception from OnExecute undoes its writes before
                // being rethrown to the caller.
                if (DataUnit.Transaction != null) DataUnit.RoolBack();
                throw ex;
            }
            finally
            {
                DataUnit.Close();
            }
        }
        /// <summary>
        /// 类型，true为当前目录下的App_Data数据库，false为上级目录下的App_Data数据库
        /// </summary>
        public bool connectionType
        {
            get { return _connectionType; }
            set { _connectionType = value; }
        }
    }
}
