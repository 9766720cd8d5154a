using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Hosting;
using System.Xml.Linq;
using Mono.Data.Sqlite;
using Xunit;

namespace SaralTDSTests
{
    /// <summary>
    /// A copy of the built site in a folder of its own, with its own database (the schema, then the test's
    /// rows), settings and files, hosted in a fresh ASP.NET application domain. The domain and the folder stay
    /// until the test process ends: unloading a domain on Mono (as deleting its folder would) aborts threads
    /// under the next test; the next run deletes the folder.
    /// </summary>
    public sealed class Site
    {
        public static readonly string Root = FindRoot();
        /// <summary>
        /// Runs after Root and before any Site is built, so the watcher variable is set before the
        /// first domain starts.
        /// </summary>
        private static readonly string runFolder = StartRun();
        private readonly string folder = Path.Combine(runFolder, Guid.NewGuid().ToString("N"));
        public readonly Host Host;

        /// <param name="sql">rows the test needs, run after the schema</param>
        /// <param name="settings">appSettings as "key=value" ("key=" leaves the key out)</param>
        /// <param name="files">files of the site's root as "name", "text"</param>
        public Site(string sql = "", string[] settings = null, params string[] files)
        {
            Copy(Path.Combine(Root, "site"), folder);
            // The built database is removed so the schema and the test's rows start from an empty
            // file.
            File.Delete(Path.Combine(folder, "App_Data", "saraltds.db"));
            // The new domain loads Host from the site's bin folder, so this assembly must be there
            // before the domain is created.
            File.Copy(typeof(Host).Assembly.Location, Path.Combine(folder, "bin", Path.GetFileName(typeof(Host).Assembly.Location)));
            // Schema and rows run as one command, so the rows see every table.
            Sql(File.ReadAllText(Path.Combine(folder, "App_Data", "Schema.sql")) + sql);
            if (settings != null)
            {
                string config = Path.Combine(folder, "Web.config");
                XDocument web = XDocument.Load(config);
                XElement appSettings = web.Root.Element("appSettings");
                foreach (string setting in settings)
                {
                    // The key ends at the first '='; the rest, '=' included, is the value. "a=b=c"
                    // gives key "a", value "b=c". A setting with no '=' throws here.
                    string key = setting.Split('=')[0], value = setting.Substring(key.Length + 1);
                    // Any existing entries for the key are removed first, so it appears at most
                    // once.
                    appSettings.Elements("add").Where(e => (string)e.Attribute("key") == key).Remove();
                    if (value != "")
                        appSettings.Add(new XElement("add", new XAttribute("key", key), new XAttribute("value", value)));
                }
                web.Save(config);
            }
            // Files come in name, text pairs; an odd count throws on the last name.
            for (int i = 0; i < files.Length; i += 2)
                File.WriteAllText(Path.Combine(folder, files[i]), files[i + 1]);
            // Created last, so the domain starts with the final database, settings and files.
            Host = (Host)ApplicationHost.CreateApplicationHost(typeof(Host), "/", folder);
        }

        public Browser Browser() => new Browser(this);

        /// <summary>Runs statements on the site's database.</summary>
        public void Sql(string sql)
        {
            using (SqliteConnection db = new SqliteConnection("Data Source=" + Path.Combine(folder, "App_Data", "saraltds.db")))
            {
                db.Open();
                SqliteCommand command = db.CreateCommand();
                command.CommandText = sql;
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// A folder for this process's sites; those of ended test processes are deleted. The sites never change
        /// under their domains, so Mono's file watchers are off: each domain's would hold inotify instances to the end.
        /// </summary>
        private static string StartRun()
        {
            Environment.SetEnvironmentVariable("MONO_MANAGED_WATCHER", "disabled");
            string temp = Path.GetTempPath();
            // Each folder ends in the id of the process that made it. No /proc entry for that id
            // means the process has ended. For example, "saraltds-tests-4321" stays while
            // /proc/4321 exists.
            foreach (string old in Directory.GetDirectories(temp, "saraltds-tests-*"))
                if (!Directory.Exists("/proc/" + old.Substring(old.LastIndexOf('-') + 1)))
                    Directory.Delete(old, true);
            return Path.Combine(temp, "saraltds-tests-" + System.Diagnostics.Process.GetCurrentProcess().Id);
        }

        private static void Copy(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from))
                File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
            foreach (string dir in Directory.GetDirectories(from))
                Copy(dir, Path.Combine(to, Path.GetFileName(dir)));
        }

        private static string FindRoot()
        {
            string dir = Path.GetDirectoryName(typeof(Site).Assembly.Location);
            // If no folder above holds the site, dir becomes null at the file system root and
            // Path.Combine throws.
            while (!File.Exists(Path.Combine(dir, "site", "SaralTDS.master")))
                dir = Path.GetDirectoryName(dir);
            return dir;
        }
    }

    /// <summary>A user's browser on the site: keeps cookies, posts forms back with their hidden fields, clicks the menu.</summary>
    public class Browser
    {
        private readonly Site site;
        public readonly Dictionary<string, string> Cookies = new Dictionary<string, string>();
        public Page Page { get; private set; }

        public Browser(Site site) => this.site = site;

        public Reply Get(string path) => Send("GET", path, null);

        /// <summary>Posts the current page's form back with these fields set.</summary>
        public Reply Post(string path, params string[] fields)
        {
            // Starts from the current page's hidden fields; given fields replace them. A page must
            // have been shown before the first post.
            Dictionary<string, string> form = new Dictionary<string, string>(Page.Hidden);
            for (int i = 0; i < fields.Length; i += 2)
                form[fields[i]] = fields[i + 1];
            return Send("POST", path, string.Join("&", form.Select(f => HttpUtility.UrlEncode(f.Key) + "=" + HttpUtility.UrlEncode(f.Value))));
        }

        /// <summary>Opens a page that must be shown (not redirected).</summary>
        public Page Open(string path)
        {
            Reply reply = Get(path);
            Assert.True(reply.Status == 200, path + " answered " + reply.Status + " " + reply.Location + reply.Body);
            return Page;
        }

        public Reply SignIn(string user = "admin", string password = "admin", string year = "2019", string theme = "OrangeTheme.css", bool customerTax = false, string branch = "1")
        {
            Open("Authentication/Login.aspx");
            List<string> fields = new List<string> { "txtUserName", user, "txtPassword", password, "ddlFinYear", year, "ddlBranch", branch, "ddlTheme", theme, "btnLogin", "Sign in" };
            if (customerTax)
                fields.AddRange(new[] { "chkCustTax", "on" });
            return Post("Authentication/Login.aspx", fields.ToArray());
        }

        /// <summary>Signs in and opens the home page.</summary>
        public Page Home(string user = "admin", string password = "admin", string year = "2019", string theme = "OrangeTheme.css", bool customerTax = false)
        {
            Reply reply = SignIn(user, password, year, theme, customerTax);
            Assert.True(reply.Location == "/Shared/Home.aspx", "sign-in: " + reply.Status + reply.Body);
            return Open("Shared/Home.aspx");
        }

        /// <summary>Clicks the menu item at this value path on the current page.</summary>
        public Reply Click(string valuePath) => Post("Shared/Home.aspx", "__EVENTTARGET", "ctl00$mnuTDS", "__EVENTARGUMENT", Page.Argument(valuePath));

        private Reply Send(string method, string path, string body)
        {
            // Only the text between the first and second '?' is passed as the query.
            string[] parts = path.Split('?');
            Reply reply = site.Host.Process(method, parts[0], parts.Length > 1 ? parts[1] : "", body, string.Join("; ", Cookies.Select(c => c.Key + "=" + c.Value)));
            foreach (string cookie in reply.Cookies)
            {
                string pair = cookie.Split(';')[0];
                // The value runs from the first '=' to the first ';' and may itself hold '='.
                string name = pair.Split('=')[0], value = pair.Substring(name.Length + 1);
                // An empty value or a 1999 date, an expiry in the past, drops the cookie.
                if (value == "" || cookie.Contains("1999"))
                    Cookies.Remove(name);
                else
                    Cookies[name] = value;
            }
            // Only shown pages replace Page; after a redirect, the next Post still uses the
            // earlier page's fields.
            if (reply.Status == 200)
                Page = new Page(reply.Body);
            return reply;
        }
    }

    /// <summary>A page the site showed: its hidden fields, its text and the menu it rendered, by value path.</summary>
    public class Page
    {
        private static readonly Dictionary<string, string> valuePaths = ReadMenuMarkup();
        public readonly string Html;
        public readonly Dictionary<string, string> Hidden = new Dictionary<string, string>();
        /// <summary>The rendered menu: value path (as mnuTDS.FindItem takes it) to click argument.</summary>
        public readonly Dictionary<string, string> Menu = new Dictionary<string, string>();

        public Page(string html)
        {
            Html = html;
            foreach (Match input in Regex.Matches(html, "<input type=\"hidden\"[^>]*>"))
                Hidden[Attribute(input.Value, "name")] = WebUtility.HtmlDecode(Attribute(input.Value, "value"));
            Dictionary<string, string> texts = new Dictionary<string, string>();
            // Arguments are item indexes joined by '_', such as "1_3", one index per menu level.
            foreach (Match item in Regex.Matches(html, @"__doPostBack\(&#39;ctl00\$mnuTDS&#39;,&#39;([0-9_]+)&#39;\)"">([^<]*)<"))
            {
                string argument = item.Groups[1].Value;
                // The part before the last '_' is the parent's argument. Parents render before
                // their children, so its text path is already in texts; otherwise this throws.
                int parent = argument.LastIndexOf('_');
                // With parent "1" shown as "Reports", item "1_3" shown as "Form 16" gets
                // "Reports\nForm 16".
                string textPath = (parent < 0 ? "" : texts[argument.Substring(0, parent)] + "\n") + WebUtility.HtmlDecode(item.Groups[2].Value);
                texts[argument] = textPath;
                // An item whose text path is not in the master markup is keyed by that text path.
                Menu[valuePaths.TryGetValue(textPath, out string valuePath) ? valuePath : textPath] = argument;
            }
        }

        public bool Has(string valuePath) => Menu.ContainsKey(valuePath);

        public string Argument(string valuePath)
        {
            Assert.True(Menu.ContainsKey(valuePath), valuePath + " is not in the menu");
            return Menu[valuePath];
        }

        /// <summary>The text of the element with this id ("" when the page holds none).</summary>
        public string Text(string id)
        {
            // Text stops at the first '<', so an element with child markup gives only its leading
            // text.
            Match element = Regex.Match(Html, "id=\"" + id + "\"[^>]*>([^<]*)<");
            return element.Success ? WebUtility.HtmlDecode(element.Groups[1].Value) : "";
        }

        /// <summary>The opening tag of the element with this id ("" when the page holds none).</summary>
        public string Tag(string id)
        {
            Match element = Regex.Match(Html, "<[^<>]*id=\"" + id + "\"[^>]*>");
            return element.Success ? element.Value : "";
        }

        private static string Attribute(string tag, string name)
        {
            Match attribute = Regex.Match(tag, " " + name + "=\"([^\"]*)\"");
            return attribute.Success ? attribute.Groups[1].Value : "";
        }

        /// <summary>Maps each item's text path to its value path, from the master page's markup.</summary>
        private static Dictionary<string, string> ReadMenuMarkup()
        {
            Dictionary<string, string> paths = new Dictionary<string, string>();
            Stack<(string text, string value)> open = new Stack<(string, string)>();
            foreach (string line in File.ReadAllLines(Path.Combine(Site.Root, "site", "SaralTDS.master")))
            {
                // Matches only items on one line with Text before Value. An item ending in "/>"
                // has no children, so it is not pushed.
                Match item = Regex.Match(line, "<asp:MenuItem Text=\"([^\"]*)\" Value=\"([^\"]*)\"( /)?>");
                if (item.Success)
                {
                    // A stack lists its top first, so it is reversed to go outermost first. Under
                    // R then F, item X gets value path "R/F/X".
                    var parents = open.Reverse().ToList();
                    string text = string.Concat(parents.Select(p => p.text + "\n")) + WebUtility.HtmlDecode(item.Groups[1].Value);
                    string value = string.Concat(parents.Select(p => p.value + "/")) + item.Groups[2].Value;
                    // If two items share a text path, the later one wins.
                    paths[text] = value;
                    if (!item.Groups[3].Success)
                        open.Push((WebUtility.HtmlDecode(item.Groups[1].Value), item.Groups[2].Value));
                }
                else if (line.Trim() == "</asp:MenuItem>")
                    open.Pop();
            }
            return paths;
        }
    }
}
