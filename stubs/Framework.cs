// Stand-in for the Ixlelin framework's runtime: utilities, the HTTP action and its dispatch, the
// logon (a plain sign-in stand-in over ZZUSER), rights, settings, defaults, captions, custom fields
// and the screens' SQL statements, working over the framework tables of stubs/ixlelin.sql.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.Model { }
namespace Ixlelin.Framework.Data { }

namespace Ixlelin.Framework.Util
{
    public class LogisticException : Exception
    {
        public string Name { get; private set; }
        public string Logistic { get; private set; }
        public string Refx { get; private set; }

        public LogisticException(string name, string logistic, string refx) : base(name + " " + logistic + " " + refx)
        {
            Name = name;
            Logistic = logistic;
            Refx = refx;
        }
    }

    /// <summary>A row of named values; an absent name reads as "".</summary>
    public class VContexts : Dictionary<string, string>
    {
        public VContexts() : base(StringComparer.OrdinalIgnoreCase) { }

        public new string this[string name]
        {
            get { string value; return TryGetValue(name, out value) ? value : ""; }
            set { base[name] = value ?? ""; }
        }

        public string getValue(string name) { return this[name]; }

        public int getInteger(string name)
        {
            int value;
            int.TryParse(this[name], out value);
            return value;
        }

        public bool getBoolean(string name)
        {
            return new[] { "Y", "YES", "TRUE", "1" }.Contains(this[name].ToUpperInvariant());
        }

        internal static List<VContexts> Select(StreamContext trans, string sql, params object[] values)
        {
            string[] names;
            return trans.Select(sql, out names, values).Select(row =>
            {
                var context = new VContexts();
                for (int i = 0; i < names.Length; i++) context[names[i]] = Convert.ToString(row[i], CultureInfo.InvariantCulture);
                return context;
            }).ToList();
        }

        internal static VContexts First(StreamContext trans, string sql, params object[] values)
        {
            return Select(trans, sql, values).FirstOrDefault() ?? new VContexts();
        }
    }

    public class Util
    {
        public static bool IsNullOrEmpty(string value) { return string.IsNullOrEmpty(value); }
    }

    public class ZZGeneral
    {
        public static string Base64Encoder(string text)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
        }

        public static string XRequest(string name)
        {
            return HttpContext.Current.Request[name] ?? "";
        }

        public static string DbName()
        {
            return ConfigurationManager.AppSettings["DbName"];
        }
    }

    public class XConvert : Business.BLogic
    {
        public string ToString(string value) { return value ?? ""; }

        public string ToDateTimeString(DateTime value)
        {
            return value == DateTime.MinValue ? "" : value.ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture);
        }
    }

    /// <summary>Splits on Separator, decodes each part from base64 when asked, then splits it once on Separatorb.</summary>
    public class Spliter
    {
        private readonly string _Text;
        private readonly Dictionary<string, string> _Parts = new Dictionary<string, string>();

        public char Separator { get; set; } = '|';
        public char Separatorb { get; set; } = '=';
        public bool DecodeBase64 { get; set; }

        public Spliter(string text)
        {
            _Text = text ?? "";
        }

        public void Split()
        {
            foreach (string part in _Text.Split(Separator))
            {
                string item = DecodeBase64 ? Encoding.UTF8.GetString(Convert.FromBase64String(part)) : part;
                int at = item.IndexOf(Separatorb);
                if (at >= 0) _Parts[item.Substring(0, at)] = item.Substring(at + 1);
            }
        }

        public string this[string key]
        {
            get { string value; return _Parts.TryGetValue(key, out value) ? value : ""; }
        }
    }

    public class ZZTrace
    {
        public static bool IXLELIN_DEBUG_LOG = false;

        public static void Debug(string file, string message)
        {
            if (IXLELIN_DEBUG_LOG) Console.Error.WriteLine(file + " " + message);
        }

        public static void Error(string file, object error)
        {
            Console.Error.WriteLine(file + " " + error);
        }
    }

    /// <summary>Rows of named cells, each with the key token of its row.</summary>
    public class Wxf
    {
        private Dictionary<string, object> _Row;
        public List<string> Columns = new List<string>();
        public List<Dictionary<string, object>> Rows = new List<Dictionary<string, object>>();
        public List<string> PK_DATAS = new List<string>();
        public string PK_DATA { get; set; } = "";

        public void XDeclareStart() { Columns.Clear(); Rows.Clear(); PK_DATAS.Clear(); }
        public void XDeclare(AttributeMapping mapping) { Columns.Add(mapping.Name); }
        public void XDeclareFinal() { }

        public void AddNew()
        {
            _Row = new Dictionary<string, object>();
            PK_DATA = "";
        }

        public object this[string name]
        {
            get { return _Row[name]; }
            set { _Row[name] = value; }
        }

        public void Update()
        {
            Rows.Add(_Row);
            PK_DATAS.Add(PK_DATA);
        }
    }
}

namespace Ixlelin.Framework.Business
{
    public class BLogic
    {
        public StreamContext Trans { get; set; }
        public string ZZLiveBlock { get; set; } = "";
        public string ZZLOGON_ID { get; set; } = "";
    }

    public class XEventArgs
    {
        public int Top { get; set; }
        public VContexts Data { get; set; } = new VContexts();
        public string UDEF_CODE { get; set; } = "";
        public string Events { get; set; } = "";
        public string STATUS_CODE { get; set; } = "";
        public string Sender { get; set; } = "";
    }

    /// <summary>The HTTP handler that the host calls: OnInit, Process, then Render.</summary>
    public class BaseAction : IHttpHandler
    {
        public StreamContext Trans { get; set; }
        public string DbName { get; set; } = "";
        public string ZZEventArgs { get; set; } = "";
        public string ZZVIEW_STATUS_CODE { get; set; } = "";

        public bool IsReusable { get { return false; } }

        public void ProcessRequest(HttpContext context)
        {
            context.Response.ContentType = "text/html";
            OnInit(context);
            Process();
            var writer = new HtmlTextWriter(context.Response.Output);
            Render(writer);
            writer.Flush();
        }

        public virtual void OnInit(HttpContext context) { }
        public virtual void Render(HtmlTextWriter writer) { }

        public virtual void Process()
        {
            int colon = ZZEventArgs.IndexOf(':');
            if (ZZEventArgs == "SAVE")
            {
                if (ZZVIEW_STATUS_CODE == "ADDNEW") OnAddNew();
                else if (ZZVIEW_STATUS_CODE == "UPDATE") OnUpdate();
            }
            else if (ZZEventArgs == "DELETE") OnDelete();
            else if (ZZEventArgs == "DEFAULT") OnDefault();
            else if (colon >= 0) OnUserDef(ZZEventArgs.Substring(0, colon), ZZEventArgs.Substring(colon + 1));
            else OnRetrieve(ZZEventArgs);
        }

        public virtual void OnRetrieve(string cDefined_Code) { }
        public virtual void OnDefault() { }
        public virtual void OnAddNew() { }
        public virtual void OnUpdate() { }
        public virtual void OnDelete() { }
        public virtual void OnUserDef(string cAction_Code, string cDefined_Code) { }
    }
}

namespace Ixlelin.Framework
{
    using Ixlelin.Framework.Business;

    /// <summary>Plain sign-in stand-in: a live block is the ZZUSER row that holds it.</summary>
    public class XLiveManagement
    {
        private static readonly XLiveManagement _Instance = new XLiveManagement();
        public static XLiveManagement getInstance() { return _Instance; }

        public string DbName { get; set; } = "";

        public VContexts this[string liveBlock]
        {
            get { return VContexts.First(new StreamContext(DbName), "SELECT * FROM ZZUSER WHERE LIVE_BLOCK = @p0", liveBlock); }
        }
    }

    public class ZZDocsPermission : BLogic
    {
        public bool AccessRight(string uid, string logon, string right)
        {
            return VContexts.Select(Trans, "SELECT 1 FROM ZZDOCSRIGHT WHERE UID_CODE = @p0 AND LOGON_ID = @p1 AND RIGHT_CODE = @p2", uid, logon, right).Count > 0;
        }
    }

    /// <summary>The logon's security codes; no row filter is set up here, so the conditions are left as they are.</summary>
    public class ZZDataPermission : BLogic
    {
        public string TABLE_NAME { get; set; } = "";
        public VContexts ACCESS_AUTH { get; set; } = new VContexts();

        public void DataAccessRight()
        {
            ACCESS_AUTH = VContexts.First(Trans, "SELECT * FROM ZZUSER WHERE LOGON_ID = @p0", ZZLOGON_ID);
        }

        public void AccessCondition(Condition condition) { }
        public void UpdateCondition(Condition condition) { }
        public void DeleteCondition(Condition condition) { }
    }

    public class ZZSetting : BLogic
    {
        public bool getBoolean(string name, string defaultValue)
        {
            var rows = VContexts.Select(Trans, "SELECT VALUE FROM ZZSETTING WHERE NAME = @p0", name);
            return (rows.Count > 0 ? rows[0]["VALUE"] : defaultValue) == "YES";
        }
    }

    public class ZZDefault : BLogic
    {
        public string UID_CODE { get; set; } = "";

        public string getDefault(string column, string value)
        {
            if (!string.IsNullOrEmpty(value)) return value;
            var rows = VContexts.Select(Trans, "SELECT DEFAULT_VALUE FROM ZZDEFAULT WHERE UID_CODE = @p0 AND COLUMN_NAME = @p1", UID_CODE, column);
            return rows.Count > 0 ? rows[0]["DEFAULT_VALUE"] : value;
        }
    }

    public class ZZCaptions
    {
        private readonly Dictionary<string, string> _Captions = new Dictionary<string, string>();
        public string DbName { get; set; } = "";

        public void LoadCaption()
        {
            foreach (VContexts row in VContexts.Select(new StreamContext(DbName), "SELECT UID_CODE, LABEL_ID, CAPTION FROM ZZCAPTION"))
            {
                _Captions[row["UID_CODE"] + "|" + row["LABEL_ID"]] = row["CAPTION"];
            }
        }

        public string Caption(string uid, string label)
        {
            string caption;
            return _Captions.TryGetValue(uid + "|" + label, out caption) ? caption : label;
        }
    }

    public class ZZCDF : BLogic
    {
        public string UID_CODE { get; set; } = "";
        public List<VContexts> ZZCDFS { get; set; } = new List<VContexts>();

        public void Process()
        {
            ZZCDFS = VContexts.Select(Trans, "SELECT * FROM ZZCDF WHERE UID_CODE = @p0 ORDER BY ORDINAL", UID_CODE);
        }
    }

    public class ZZSQLStatement : BLogic
    {
        public string UID_CODE { get; set; } = "";
        public int Restrict { get; set; }
        public ZZQLite oZZQLite { get; set; }

        public void Process(string code)
        {
            string text = VContexts.First(Trans, "SELECT SQL_TEXT FROM ZZSQL WHERE USQL_CODE = @p0", code)["SQL_TEXT"];
            oZZQLite = new ZZQLite(text) { Trans = Trans, Top = Restrict };
        }
    }

    /// <summary>
    /// A stored SELECT: its TABLE.COLUMN items are its mappings; clauses filter those columns with
    /// LIKE, their values bound as parameters on the context by Make.
    /// </summary>
    public class ZZQLite
    {
        private readonly string _Text;
        private readonly List<string> _Clauses = new List<string>();
        private readonly List<object> _Values = new List<object>();

        public StreamContext Trans { get; set; }
        public int Top { get; set; }
        public string SQLStatement { get; set; } = "";
        public List<AttributeMapping> AttributeMappings { get; set; } = new List<AttributeMapping>();

        public ZZQLite(string text)
        {
            _Text = text;
            int from = text.IndexOf(" FROM ", StringComparison.OrdinalIgnoreCase);
            foreach (string item in text.Substring(6, from - 6).Split(','))
            {
                string[] parts = item.Trim().Split('.');
                if (parts.Length == 2) AttributeMappings.Add(new AttributeMapping { TableName = parts[0], ColumnName = parts[1], Name = parts[1] });
            }
        }

        public void AddXWhereClause(string kind, string column, string value)
        {
            if (string.IsNullOrEmpty(column) || string.IsNullOrEmpty(value)) return;
            var columns = (kind == "ZZLOOKUP_ANY_COLUMN" ? column.Split(';') : new[] { column })
                .Select(name => AttributeMappings.FirstOrDefault(m => name == m.TableName + "." + m.ColumnName || name == m.ColumnName))
                .Where(m => m != null).ToList();
            if (columns.Count == 0) return;
            _Values.Add("%" + value + "%");
            _Clauses.Add("(" + string.Join(" OR ", columns.Select(m => m.TableName + "." + m.ColumnName + " LIKE @p" + (_Values.Count - 1))) + ")");
        }

        public void Make()
        {
            string where = _Clauses.Count == 0 ? "" : " WHERE " + string.Join(" AND ", _Clauses);
            int order = _Text.LastIndexOf(" ORDER BY ", StringComparison.OrdinalIgnoreCase);
            SQLStatement = (order < 0 ? _Text + where : _Text.Substring(0, order) + where + _Text.Substring(order))
                + (Top > 0 ? " LIMIT " + Top : "");
            Trans.Bound = new List<object>(_Values);
        }
    }

    public class ZZCOLUMN
    {
        private readonly Dictionary<string, List<string>> _Keys = new Dictionary<string, List<string>>();
        public StreamContext Trans { get; set; }
        public bool PK_COLUMN_BIT { get; set; }

        public void getDefault(string table, string column)
        {
            if (!_Keys.ContainsKey(table)) _Keys[table] = Trans.PrimaryKey(table);
            PK_COLUMN_BIT = _Keys[table].Contains(column, StringComparer.OrdinalIgnoreCase);
        }
    }

    public class ZZHDKeyLib
    {
        public StreamContext Trans { get; set; }
    }
}
