// Stand-in for the Ixlelin framework's web UI: request status and panel values, controls, form,
// toolbar, grid and a window that reads the posted page and writes it back as one plain HTML page.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI
{
    /// <summary>A status key: what was set, else the request's value, else "".</summary>
    public class XStatus
    {
        private HttpContext _Context;
        private readonly Dictionary<string, string> _Values = new Dictionary<string, string>();

        public void OnInit(HttpContext context) { _Context = context; }

        public string this[string key]
        {
            get { string value; return _Values.TryGetValue(key, out value) ? value : _Context.Request[key] ?? ""; }
            set { _Values[key] = value ?? ""; }
        }
    }

    public class WebPanels
    {
        internal readonly Dictionary<string, string> Values = new Dictionary<string, string>();
        private readonly Dictionary<string, VContexts> _Contexts = new Dictionary<string, VContexts>();

        public string this[string uid, string key]
        {
            get { string value; return Values.TryGetValue(uid + "|" + key, out value) ? value : ""; }
            set { Values[uid + "|" + key] = value ?? ""; }
        }

        public void setValue(string uid, string key, VContexts value) { _Contexts[uid + "|" + key] = value; }

        public VContexts getVContexts(string uid, string key)
        {
            VContexts value;
            return _Contexts.TryGetValue(uid + "|" + key, out value) && value != null ? value : new VContexts();
        }
    }

    public class dbTab : BLogic
    {
        public string UID_CODE { get; set; } = "";
        public WebPanels Panels { get; set; }
        public void Create() { Panels = new WebPanels(); }
    }

    public class WebBTNS
    {
        /// <summary>Caption, event and event status of each button.</summary>
        internal readonly List<string[]> Buttons = new List<string[]>();
        internal void Add(string caption, string eventArgs, string eventStatus) { Buttons.Add(new[] { caption, eventArgs, eventStatus }); }
    }

    /// <summary>The BASIC buttons; Edit and Delete only for a Verified record.</summary>
    public class dbToolbar : BLogic
    {
        public string BTNS_CODE { get; set; } = "";
        public string UID_CODE { get; set; } = "";
        public string DATA_STATUS_CODE { get; set; } = "";
        public WebBTNS XWebBTNS { get; set; }

        public void Process()
        {
            XWebBTNS = new WebBTNS();
            XWebBTNS.Add("First", "FIRST", "VIEW");
            XWebBTNS.Add("Prev", "PREV", "VIEW");
            XWebBTNS.Add("Next", "NEXT", "VIEW");
            XWebBTNS.Add("Last", "LAST", "VIEW");
            XWebBTNS.Add("New", "DEFAULT", "ADDNEW");
            XWebBTNS.Add("Save", "SAVE", "VIEW");
            XWebBTNS.Add("Cancel", "CANCEL", "VIEW");
            if (DATA_STATUS_CODE == "Verified")
            {
                XWebBTNS.Add("Edit", "EDIT", "UPDATE");
                XWebBTNS.Add("Delete", "DELETE", "VIEW");
            }
        }
    }

    /// <summary>No function or print button sets exist here, so BTNS stays null.</summary>
    public class ZZBTNS : BLogic
    {
        public string BTNS_CODE { get; set; } = "";
        public string UID_CODE { get; set; } = "";
        public string BTN_CLASS_CODE { get; set; } = "";
        public string DATA_STATUS_CODE { get; set; } = "";
        public string VIEW_STAGEU_CODE { get; set; } = "";
        public WebBTNS BTNS { get; set; }
        public void Process() { }
    }

    public class XOption : BLogic
    {
        public string UID_CODE { get; set; } = "";
    }

    public class XDepend : BLogic
    {
        public string UID_CODE { get; set; } = "";
        public List<VContexts> Depends { get; set; } = new List<VContexts>();
        public void Process() { }
    }

    public class AComponent
    {
        public string Name { get; set; } = "";
        public string Text { get; set; } = "";
        public string Caption { get; set; } = "";
        public int Length { get; set; }
        public int Height { get; set; }
        public int Decimal_Point { get; set; }
        public string STATUS_CODE { get; set; } = "";
        public bool Compulsory { get; set; }
        public int COLSPAN { get; set; }
        public int ROWSPAN { get; set; }
        public int Index { get; set; }
        public bool NEW_LINE { get; set; }
        public bool NEW_CELL { get; set; }
        public bool LINE_REVEAL { get; set; }
    }

    public class WebBrowser
    {
        public string UGET_CODE { get; set; } = "";
        public string Data_Viewer { get; set; } = "";
        public string ACTIVE_FIELD { get; set; } = "";
    }

    public class WebTextBox : AComponent
    {
        public string OnBlurEvents { get; set; } = "";
        public WebBrowser Browser { get; set; }
        public string UGET_CODE { get; set; } = "";
    }

    public class WebDateBox : AComponent { }
    public class WebCheckBox : AComponent { }
    public class WebFloatBox : AComponent { }
    public class WebHideBox : AComponent { }
    public class WebCaption : AComponent { }

    public class WebOption : AComponent
    {
        internal readonly List<KeyValuePair<string, string>> Options = new List<KeyValuePair<string, string>>();
        public string VIEW_STATUS_CODE { get; set; } = "";
        public string VIEW_STAGEU_CODE { get; set; } = "";
        public void Add(string value, string caption) { Options.Add(new KeyValuePair<string, string>(value, caption)); }
    }

    public class WebLookup
    {
        public string UGET_CODE { get; set; } = "";
        public StreamContext Trans { get; set; }
        public string DbName { get; set; } = "";
        public WebOption XWebOption { get; set; }
        public string Text { get; set; } = "";
    }

    public class XForm
    {
        internal readonly List<AComponent> Controls = new List<AComponent>();
        public string UID_CODE { get; set; } = "";
        public string DbName { get; set; } = "";
        public void AddObject(AComponent control) { Controls.Add(control); }
        public void AuthObject(AComponent control) { Controls.Add(control); }
        public void AddXDepend(List<VContexts> depends) { }
    }

    /// <summary>The grid: its USQL_CODE statement, filtered by the quick search, at most PageSize rows.</summary>
    public class WebCellsPanel
    {
        private readonly List<string[]> _Clauses = new List<string[]>();
        internal readonly Wxf Wxf = new Wxf();

        public string ZZMUKI_EDITION { get; set; } = "";
        public string Name { get; set; } = "";
        public string UID_CODE { get; set; } = "";
        public string USQL_CODE { get; set; } = "";
        public string STATUS_CODE { get; set; } = "";
        public bool IsRender { get; set; }
        public string DbName { get; set; } = "";
        public int PageSize { get; set; }
        public bool WxfLook_Up { get; set; }
        public VContexts VIEW_STATUS { get; set; } = new VContexts();
        public StreamContext Trans { get; set; }
        public string VIEW_STATUS_CODE { get; set; } = "";
        public string VIEW_STAGEU_CODE { get; set; } = "";
        public string ZZEventArgs { get; set; } = "";
        public string Pointer_Value { get; set; } = "";

        public void OnInit(HttpContext context) { }

        public void AddXWhereClause(string kind, string column, string value)
        {
            _Clauses.Add(new[] { kind, column, value });
        }

        public void Process()
        {
            var statement = new ZZSQLStatement { Trans = Trans, UID_CODE = UID_CODE, Restrict = PageSize };
            statement.Process(USQL_CODE);
            ZZQLite query = statement.oZZQLite;
            foreach (string[] clause in _Clauses) query.AddXWhereClause(clause[0], clause[1], clause[2]);
            query.Make();
            var rows = new QueryRows(Trans) { CommandText = query.SQLStatement, Top = PageSize };
            rows.Open();
            var column = new ZZCOLUMN { Trans = Trans };
            Wxf.XDeclareStart();
            query.AttributeMappings.ForEach(Wxf.XDeclare);
            Wxf.XDeclareFinal();
            for (; !rows.EOF; rows.MoveNext())
            {
                Wxf.AddNew();
                var keys = new List<string>();
                for (int i = 0; i < query.AttributeMappings.Count; i++)
                {
                    AttributeMapping mapping = query.AttributeMappings[i];
                    Wxf[mapping.Name] = rows[i];
                    column.getDefault(mapping.TableName, mapping.ColumnName);
                    if (column.PK_COLUMN_BIT) keys.Add(ZZGeneral.Base64Encoder(mapping.ColumnName + "=" + rows[i]));
                }
                Wxf.PK_DATA = string.Join("|", keys);
                Wxf.Update();
            }
            rows.Close();
        }
    }

    /// <summary>
    /// The page: reads the posted controls, quick search and panel values, and writes one form that
    /// posts back to the same URL with the status keys in hidden fields.
    /// </summary>
    public class Window
    {
        private const string LOOKUP_TEXT = "Txt_Quick_Data";
        private const string PANEL = "ZZPanel|";
        private static readonly string[] STATUS_KEYS = { "ZZLiveBlock", "LOGON_LANG", "ZZXUID_CODE", "ZZUSQL_CODE", "ZZVIEW_STATUS_CODE", "ZZVIEW_STAGEU_CODE" };
        private HttpContext _Context;
        private WebPanels _Panels = new WebPanels();
        private WebLookup _Lookup;
        private XForm _Form = new XForm();
        private WebCellsPanel _Grid;
        private WebBTNS _Toolbar = new WebBTNS();

        public StreamContext Trans { get; set; }
        public string ZZLiveBlock { get; set; } = "";
        public string LOGON_LANG { get; set; } = "";
        public string DbName { get; set; } = "";
        public string UID_CODE { get; set; } = "";
        public string Template { get; set; } = "";
        public string VIEW_STATUS_CODE { get; set; } = "";
        public string VIEW_STAGEU_CODE { get; set; } = "";
        public XStatus WindowsStatus { get; set; }
        public List<LogisticException> Exceptions { get; set; } = new List<LogisticException>();

        public void AddPanels(WebPanels panels) { _Panels = panels; }
        public void AddLookUp(WebLookup lookup) { _Lookup = lookup; }
        public void AddWebForm(XForm form) { _Form = form; }
        public void AddWxfPanel(WebCellsPanel grid) { _Grid = grid; }
        public void AddToolBar(WebBTNS toolbar) { _Toolbar = toolbar; }

        public void OnInit(HttpContext context)
        {
            _Context = context;
            HttpRequest request = context.Request;
            foreach (AComponent control in _Form.Controls.Where(c => !(c is WebCaption) && request[c.Name] != null))
            {
                control.Text = request[control.Name];
            }
            if (_Lookup != null)
            {
                _Lookup.Text = request[LOOKUP_TEXT] ?? "";
                _Lookup.XWebOption.Text = request[_Lookup.XWebOption.Name] ?? "";
            }
            foreach (string key in request.QueryString.AllKeys.Concat(request.Form.AllKeys))
            {
                if (key == null || !key.StartsWith(PANEL)) continue;
                string[] part = key.Split('|');
                _Panels[part[1], part[2]] = request[key];
            }
        }

        public void Render(HtmlTextWriter writer)
        {
            writer.Write("<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>" + Encode(UID_CODE) + "</title><script>"
                + "function ZZPost(a,s,o){var f=document.forms[0],e=f.elements,i;"
                + "if(a=='DEFAULT')for(i=0;i<e.length;i++)if(/ZZField/.test(e[i].className)){if(e[i].type=='checkbox')e[i].checked=false;else e[i].value='';}"
                + "f.ZZEventArgs.value=a;f.ZZEventStatus.value=s;f.ZZEventOpts.value=o;f.submit();}"
                + "</script></head><body><form method=\"post\" action=\"" + Encode(_Context.Request.RawUrl) + "\">\n");
            writer.Write("<ul class=\"ZZExceptions\">");
            foreach (LogisticException e in Exceptions) writer.Write("<li>" + Encode(e.Name + " " + e.Logistic + " " + e.Refx) + "</li>");
            writer.Write("</ul>\n<div class=\"ZZToolbar\">");
            foreach (string[] button in _Toolbar.Buttons) writer.Write(Button(button[0], button[1], button[2], ""));
            writer.Write("</div>\n");
            if (_Lookup != null) RenderLookup(writer);
            var hidden = new List<string>();
            writer.Write("<table class=\"ZZForm\"><tr>");
            foreach (AComponent control in _Form.Controls.OrderBy(c => c.Index))
            {
                if (control.STATUS_CODE == "HIDDEN" && !(control is WebCaption)) { hidden.Add(Hidden(control.Name, control.Text)); continue; }
                if (control.NEW_LINE) writer.Write("</tr>\n<tr>");
                writer.Write("<td>" + Encode(control.Caption) + (control.Compulsory ? " *" : "") + "</td><td>" + Control(control) + "</td>");
            }
            writer.Write("</tr></table>\n");
            if (_Grid != null) RenderGrid(writer);
            writer.Write(string.Concat(hidden));
            foreach (string key in STATUS_KEYS) writer.Write(Hidden(key, WindowsStatus[key]));
            writer.Write(Hidden("IsPostBack", "Y") + Hidden("ZZEventArgs", "") + Hidden("ZZEventOpts", "") + Hidden("ZZEventStatus", "") + Hidden("ZZEventStage", ""));
            foreach (var value in _Panels.Values) writer.Write(Hidden(PANEL + value.Key, value.Value));
            writer.Write("\n</form></body></html>\n");
        }

        private void RenderLookup(HtmlTextWriter writer)
        {
            WebOption option = _Lookup.XWebOption;
            writer.Write("<div class=\"ZZLookup\">");
            if (option.STATUS_CODE == "HIDDEN")
            {
                writer.Write(Hidden(option.Name, option.Text != "" ? option.Text : option.Options.Select(o => o.Key).FirstOrDefault()));
            }
            else
            {
                writer.Write("<select name=\"" + Encode(option.Name) + "\">");
                foreach (var item in option.Options)
                {
                    writer.Write("<option value=\"" + Encode(item.Key) + "\"" + (item.Key == option.Text ? " selected" : "") + ">" + Encode(item.Value) + "</option>");
                }
                writer.Write("</select>");
            }
            writer.Write("<input type=\"text\" name=\"" + LOOKUP_TEXT + "\" value=\"" + Encode(_Lookup.Text) + "\">" + Button("Find", "LOOKUP", "VIEW", "") + "</div>\n");
        }

        private void RenderGrid(HtmlTextWriter writer)
        {
            Wxf wxf = _Grid.Wxf;
            writer.Write("<table class=\"ZZGrid\"><tr><th></th>" + string.Concat(wxf.Columns.Select(c => "<th>" + Encode(c) + "</th>")) + "</tr>\n");
            for (int i = 0; i < wxf.Rows.Count; i++)
            {
                writer.Write("<tr" + (wxf.PK_DATAS[i] == _Grid.Pointer_Value ? " class=\"ZZPointer\"" : "") + "><td>" + Button("Pick", "PICKUP", "VIEW", wxf.PK_DATAS[i]) + "</td>");
                foreach (string column in wxf.Columns) writer.Write("<td>" + Encode(Convert.ToString(wxf.Rows[i][column])) + "</td>");
                writer.Write("</tr>\n");
            }
            writer.Write("</table>\n");
        }

        /// <summary>A control is editable when the window's view status is one of its comma-separated STATUS_CODE.</summary>
        private string Control(AComponent control)
        {
            if (control is WebCaption) return "<span id=\"" + Encode(control.Name) + "\">" + Encode(control.Text) + "</span>";
            bool editable = VIEW_STATUS_CODE != "" && ("," + control.STATUS_CODE + ",").Contains("," + VIEW_STATUS_CODE + ",");
            string attributes = " name=\"" + Encode(control.Name) + "\" class=\"ZZField " + control.GetType().Name + (control.Compulsory ? " ZZCompulsory" : "") + "\"";
            if (control is WebCheckBox)
            {
                return "<input type=\"checkbox\" value=\"Y\"" + attributes + (control.Text == "Y" ? " checked" : "") + (editable ? "" : " onclick=\"return false\"") + ">";
            }
            var textBox = control as WebTextBox;
            return "<input type=\"text\"" + attributes + " value=\"" + Encode(control.Text) + "\""
                + (control.Length > 0 ? " maxlength=\"" + control.Length + "\"" : "")
                + (textBox != null && textBox.OnBlurEvents != "" ? " onblur=\"" + Encode(textBox.OnBlurEvents) + "\"" : "")
                + (editable ? "" : " readonly") + ">";
        }

        private static string Button(string caption, string eventArgs, string eventStatus, string eventOpts)
        {
            return "<button type=\"button\" onclick=\"ZZPost('" + eventArgs + "','" + eventStatus + "','" + Encode(eventOpts) + "')\">" + caption + "</button>";
        }

        private static string Hidden(string name, string value)
        {
            return "<input type=\"hidden\" name=\"" + Encode(name) + "\" value=\"" + Encode(value) + "\">";
        }

        private static string Encode(string text)
        {
            return HttpUtility.HtmlAttributeEncode(text ?? "");
        }
    }
}
