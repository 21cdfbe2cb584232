/*
 * Holds the values of one database row and builds an instance from a data reader. The properties
 * are plain get/set wrappers over private fields. The static GetObject copies each named column of
 * the reader's current row into a new instance, and leaves a property at its default when that
 * column holds null or DBNull. The string constants supply the column names GetObject indexes by,
 * so a renamed column needs only its constant changed.
 */
using System;

namespace RALVIBEX.Entitys
{
    /// <summary>
    /// Instances are mutable and carry no validation, so any property may be reassigned after
    /// GetObject fills it.
    /// </summary>
    public class t_Config
    {
        /// <summary>
        /// The constructor assigns nothing, so strings start as null, bools as false and ints as 0
        /// until set.
        /// </summary>
        public t_Config()
        {
        }

        /// <summary>
        /// Column names GetObject looks up.
        /// </summary>
        public const string F_Close_Reason = "Close_Reason";
        /// <summary>
        /// Each constant must match a column name in the reader's result set, because GetObject
        /// indexes by all fifteen of them on every call. Under the IDataRecord contract, a name the
        /// reader lacks throws IndexOutOfRangeException rather than returning null.
        /// </summary>
        public const string F_EnableUploadFile = "EnableUploadFile";
        public const string F_ID = "ID";
        public const string F_LinkType = "LinkType";
        public const string F_LockIP = "LockIP";
        public const string F_MailObject = "MailObject";
        public const string F_MailServer = "MailServer";
        public const string F_MailServerPassWord = "MailServerPassWord";
        public const string F_MailServerUserName = "MailServerUserName";
        public const string F_Site_Profession = "Site_Profession";
        public const string F_SiteAbout = "SiteAbout";
        public const string F_SiteKey = "SiteKey";
        public const string F_SiteName = "SiteName";
        public const string F_UpFileType = "UpFileType";
        public const string F_Web_Site = "Web_Site";
        /// <summary>
        /// Backing fields hold one value per column, and GetObject writes them only through the
        /// matching properties.
        /// </summary>
        private string m_Close_Reason;
        private bool m_EnableUploadFile;
        private int m_ID;
        private bool m_LinkType;
        private string m_LockIP;
        private int m_MailObject;
        private string m_MailServer;
        private string m_MailServerPassWord;
        private string m_MailServerUserName;
        private string m_Site_Profession;
        private string m_SiteAbout;
        private string m_SiteKey;
        private string m_SiteName;
        private string m_UpFileType;
        private bool m_Web_Site;
        public string Close_Reason
        {
            get
            {
                return this.m_Close_Reason;
            }
            set
            {
                this.m_Close_Reason = value;
            }
        }
        public bool EnableUploadFile
        {
            get
            {
                return this.m_EnableUploadFile;
            }
            set
            {
                this.m_EnableUploadFile = value;
            }
        }
        public int ID
        {
            get
            {
                return this.m_ID;
            }
            set
            {
                this.m_ID = value;
            }
        }
        public bool LinkType
        {
            get
            {
                return this.m_LinkType;
            }
            set
            {
                this.m_LinkType = value;
            }
        }
        public string LockIP
        {
            get
            {
                return this.m_LockIP;
            }
            set
            {
                this.m_LockIP = value;
            }
        }
        public int MailObject
        {
            get
            {
                return this.m_MailObject;
            }
            set
            {
                this.m_MailObject = value;
            }
        }
        public string MailServer
        {
            get
            {
                return this.m_MailServer;
            }
            set
            {
                this.m_MailServer = value;
            }
        }
        public string MailServerPassWord
        {
            get
            {
                return this.m_MailServerPassWord;
            }
            set
            {
                this.m_MailServerPassWord = value;
            }
        }
        public string MailServerUserName
        {
            get
            {
                return this.m_MailServerUserName;
            }
            set
            {
                this.m_MailServerUserName = value;
            }
        }
        public string Site_Profession
        {
            get
            {
                return this.m_Site_Profession;
            }
            set
            {
                this.m_Site_Profession = value;
            }
        }
        public string SiteAbout
        {
            get
            {
                return this.m_SiteAbout;
            }
            set
            {
                this.m_SiteAbout = value;
            }
        }
        public string SiteKey
        {
            get
            {
                return this.m_SiteKey;
            }
            set
            {
                this.m_SiteKey = value;
            }
        }
        public string SiteName
        {
            get
            {
                return this.m_SiteName;
            }
            set
            {
                this.m_SiteName = value;
            }
        }
        public string UpFileType
        {
            get
            {
                return this.m_UpFileType;
            }
            set
            {
                this.m_UpFileType = value;
            }
        }
        public bool Web_Site
        {
            get
            {
                return this.m_Web_Site;
            }
            set
            {
                this.m_Web_Site = value;
            }
        }
        /// <summary>
        /// The return type is object, so callers must cast the result back to t_Config. Only the
        /// row the reader currently points at is read, so the caller must already have called Read
        /// and still owns the reader, which is neither advanced nor closed here.
        /// </summary>
        public static object GetObject(System.Data.IDataReader IDataReader)
        {
            // A fresh instance is made per call, so values from an earlier row never carry over
            // into this one.
            t_Config model = new t_Config();
            // The null and DBNull tests let an empty column keep its default; without them the
            // cast below would throw on DBNull. Each column is looked up by name three times:
            // twice in this test and once for the value.
            if (IDataReader[F_Close_Reason] != null && IDataReader[F_Close_Reason] != System.DBNull.Value)
            {
                // These casts unbox, so a column's runtime type must match exactly. A text column
                // gives a string, but a numeric column returned as, say, Int16 or Int64 would
                // throw InvalidCastException at the (int) casts below instead of converting.
                model.Close_Reason = (string)IDataReader[F_Close_Reason];
            }
            if (IDataReader[F_EnableUploadFile] != null && IDataReader[F_EnableUploadFile] != System.DBNull.Value)
            {
                // For example, a stored true sets EnableUploadFile to true, while NULL leaves it
                // false, so afterwards false and missing cannot be told apart.
                model.EnableUploadFile = (bool)IDataReader[F_EnableUploadFile];
            }
            if (IDataReader[F_ID] != null && IDataReader[F_ID] != System.DBNull.Value)
            {
                // An ID of NULL leaves ID at 0, which the caller sees the same as a stored 0.
                model.ID = (int)IDataReader[F_ID];
            }
            if (IDataReader[F_LinkType] != null && IDataReader[F_LinkType] != System.DBNull.Value)
            {
                model.LinkType = (bool)IDataReader[F_LinkType];
            }
            if (IDataReader[F_LockIP] != null && IDataReader[F_LockIP] != System.DBNull.Value)
            {
                model.LockIP = (string)IDataReader[F_LockIP];
            }
            if (IDataReader[F_MailObject] != null && IDataReader[F_MailObject] != System.DBNull.Value)
            {
                // MailObject follows the same rule: NULL gives 0, and any non-Int32 boxed type
                // throws.
                model.MailObject = (int)IDataReader[F_MailObject];
            }
            if (IDataReader[F_MailServer] != null && IDataReader[F_MailServer] != System.DBNull.Value)
            {
                model.MailServer = (string)IDataReader[F_MailServer];
            }
            if (IDataReader[F_MailServerPassWord] != null && IDataReader[F_MailServerPassWord] != System.DBNull.Value)
            {
                model.MailServerPassWord = (string)IDataReader[F_MailServerPassWord];
            }
            if (IDataReader[F_MailServerUserName] != null && IDataReader[F_MailServerUserName] != System.DBNull.Value)
            {
                model.MailServerUserName = (string)IDataReader[F_MailServerUserName];
            }
            if (IDataReader[F_Site_Profession] != null && IDataReader[F_Site_Profession] != System.DBNull.Value)
            {
                model.Site_Profession = (string)IDataReader[F_Site_Profession];
            }
            if (IDataReader[F_SiteAbout] != null && IDataReader[F_SiteAbout] != System.DBNull.Value)
            {
                model.SiteAbout = (string)IDataReader[F_SiteAbout];
            }
            if (IDataReader[F_SiteKey] != null && IDataReader[F_SiteKey] != System.DBNull.Value)
            {
                model.SiteKey = (string)IDataReader[F_SiteKey];
            }
            if (IDataReader[F_SiteName] != null && IDataReader[F_SiteName] != System.DBNull.Value)
            {
                model.SiteName = (string)IDataReader[F_SiteName];
            }
            if (IDataReader[F_UpFileType] != null && IDataReader[F_UpFileType] != System.DBNull.Value)
            {
                model.UpFileType = (string)IDataReader[F_UpFileType];
            }
            if (IDataReader[F_Web_Site] != null && IDataReader[F_Web_Site] != System.DBNull.Value)
            {
                // Web_Site is the last column read; an exception at any earlier cast means no
                // instance is returned at all.
                model.Web_Site = (bool)IDataReader[F_Web_Site];
            }
            // Every property whose column was null or DBNull keeps its constructor default in the
            // returned instance.
            return model;
        }
    }
}
