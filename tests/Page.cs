/*
 * Rebuilds a SQLite database from SQL scripts, seeds it, and drives the UID02115AUI page through a
 * whole simulated request, returning the rendered HTML. Get builds a query string, sets
 * HttpContext.Current, then calls OnInit, Process and Render in that order. Post reads the page's
 * own inputs and selects back out of rendered HTML, so a follow-up request carries the page's
 * state. The other helpers pull values, grid rows and the exception list out of the HTML with
 * regular expressions. Every helper shares test.db in the base directory, which is why test
 * parallelization is disabled for the assembly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using Ixlelin.UserPanel;
using Mono.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Backend.Tests
{
    /// <summary>
    /// A fresh database from the project's SQL, and requests run through UID02115AUI as the host runs
    /// them: OnInit, Process, Render, with HttpContext.Current set.
    /// </summary>
    public static class Page
    {
        public static readonly string Dir = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>
        /// Runs before any member of Page is first used, so these settings are in place before
        /// Context or Get touch HttpContext.
        /// </summary>
        static Page()
        {
            // Once System.Web is loaded, Mono reads settings from the hosted application's web.config:
            // App.config is copied there.
            AppDomain.CurrentDomain.SetData(".appPath", Dir);
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            AppDomain.CurrentDomain.SetData(".:!MonoAspNetHostedApp!:.", "yes");
        }

        public static void Fresh(string forwarders = "A1,B2,C3")
        {
            // Lets connection strings of the form |DataDirectory| resolve to the base directory.
            AppDomain.CurrentDomain.SetData("DataDirectory", Dir);
            // File.Delete does nothing when the file is absent, so the first run works as well.
            // The first Sql call then creates an empty file.
            File.Delete(Path.Combine(Dir, "test.db"));
            // Both scripts and the region seed run as one command text.
            Sql(File.ReadAllText(Path.Combine(Dir, "ixlelin.sql")) + File.ReadAllText(Path.Combine(Dir, "UID02115A.sql"))
                + "INSERT INTO REGNCDM VALUES ('R1');");
            int n = 0;
            // Empty entries are dropped, so "" seeds no forwarders. The default "A1,B2,C3" gives
            // phones 555-01, 555-02 and 555-03.
            foreach (string code in forwarders.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                n++;
                Sql("INSERT INTO FORWTBM (FORW_CODE, FORW_NAME01, FORW_TEL) VALUES ('" + code + "', 'Name " + code + "', '555-0" + n + "')");
            }
        }

        public static void Sql(string sql)
        {
            // Each call opens its own connection, so Sql and Scalar share no state beyond the
            // file.
            using (var connection = new SqliteConnection("Data Source=" + Path.Combine(Dir, "test.db")))
            {
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = sql;
                    command.ExecuteNonQuery();
                }
            }
        }

        public static string Scalar(string sql)
        {
            using (var connection = new SqliteConnection("Data Source=" + Path.Combine(Dir, "test.db")))
            {
                connection.Open();
                using (var command = connection.CreateCommand())
                {
                    command.CommandText = sql;
                    // A null or DBNull result comes back as an empty string.
                    return Convert.ToString(command.ExecuteScalar());
                }
            }
        }

        public static HttpContext Context(string query)
        {
            var context = new HttpContext(new HttpRequest("", "http://127.0.0.1:8080/UID02115A.aspx", query), new HttpResponse(new StringWriter()));
            HttpContext.Current = context;
            return context;
        }

        /// <summary>A request of these name=value pairs; ZZLiveBlock DEMO unless one is given.</summary>
        public static string Get(params string[] pairs)
        {
            // Each pair splits at its first '=', so values may contain '='. A pair with no '='
            // throws, and so does a name given twice.
            var fields = pairs.Select(p => p.Split(new[] { '=' }, 2)).ToDictionary(p => p[0], p => p[1]);
            if (!fields.ContainsKey("ZZLiveBlock")) fields["ZZLiveBlock"] = "DEMO";
            // Only values are URL-encoded, not names.
            HttpContext context = Context(string.Join("&", fields.Select(f => f.Key + "=" + HttpUtility.UrlEncode(f.Value))));
            var action = new UID02115AUI();
            action.OnInit(context);
            action.Process();
            var page = new StringWriter();
            action.Render(new HtmlTextWriter(page));
            return page.ToString();
        }

        /// <summary>The page showing this forwarder in view status.</summary>
        public static string Show(string code)
        {
            return Get("IsPostBack=Y", "Txt_FORWTBM_FORW_CODE=" + code, "ZZEventArgs=EDIT", "ZZEventStatus=VIEW");
        }

        /// <summary>A postback of the page's own fields, as a button sends it, with the fields given changed.</summary>
        public static string Post(string page, string eventArgs, string eventStatus, params string[] changes)
        {
            // Starts from every field the page rendered, as a browser would send them. The event
            // fields are set before the changes, so a change can still override them.
            var fields = Fields(page);
            fields["ZZEventArgs"] = eventArgs;
            fields["ZZEventStatus"] = eventStatus;
            foreach (string[] change in changes.Select(c => c.Split(new[] { '=' }, 2))) fields[change[0]] = change[1];
            return Get(fields.Select(f => f.Key + "=" + f.Value).ToArray());
        }

        public static Dictionary<string, string> Fields(string page)
        {
            var fields = new Dictionary<string, string>();
            foreach (Match input in Regex.Matches(page, "<input [^>]*>"))
            {
                string name = Attribute(input.Value, "name");
                // An unchecked checkbox is left out, as a browser omits it. An input with no value
                // attribute posts "".
                if (name != null && (!input.Value.Contains("type=\"checkbox\"") || input.Value.Contains(" checked"))) fields[name] = Attribute(input.Value, "value") ?? "";
            }
            // Without Singleline, '.' does not cross line breaks, so only a select written on one
            // line matches.
            foreach (Match select in Regex.Matches(page, "<select name=\"([^\"]*)\">(.*?)</select>"))
            {
                Match chosen = Regex.Match(select.Groups[2].Value, "<option value=\"([^\"]*)\" selected");
                // With no option marked selected, the first option's value is posted.
                fields[select.Groups[1].Value] = HttpUtility.HtmlDecode(chosen.Success ? chosen.Groups[1].Value : Regex.Match(select.Value, "<option value=\"([^\"]*)\"").Groups[1].Value);
            }
            return fields;
        }

        public static string Attribute(string element, string name)
        {
            // The leading space stops a match inside a longer attribute such as "data-name". A
            // missing attribute gives null, unlike an empty one.
            Match match = Regex.Match(element, " " + name + "=\"([^\"]*)\"");
            return match.Success ? HttpUtility.HtmlDecode(match.Groups[1].Value) : null;
        }

        /// <summary>The value that the page shows for a field, such as "FORW_CODE".</summary>
        public static string Field(string page, string column)
        {
            Match input = Regex.Match(page, "<input [^>]*name=\"Txt_FORWTBM_" + column + "\"[^>]*>");
            return input.Success ? Attribute(input.Value, "value") : null;
        }

        public static bool Editable(string page, string column)
        {
            // A missing input also counts as editable, because Match.Value is then "".
            return !Regex.Match(page, "<input [^>]*name=\"Txt_FORWTBM_" + column + "\"[^>]*>").Value.Contains(" readonly");
        }

        /// <summary>The forwarder codes listed in the grid.</summary>
        public static List<string> Grid(string page)
        {
            // Codes come in page order, each taken from the cell right after a Pick button.
            return Regex.Matches(page, "Pick</button></td><td>([^<]*)</td>").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
        }

        public static string Exceptions(string page)
        {
            // Singleline lets the list span lines. With no list, the result is "".
            return Regex.Match(page, "<ul class=\"ZZExceptions\">(.*?)</ul>", RegexOptions.Singleline).Groups[1].Value;
        }
    }
}
