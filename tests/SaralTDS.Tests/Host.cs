/*
 * Lets tests drive the site inside its own ASP.NET application domain. A test calls Host through a
 * remoting proxy: Process builds a Worker, hands it to HttpRuntime.ProcessRequest, waits for
 * EndOfRequest to set Done, and returns a serializable Reply with the status, headers, cookies and
 * captured body. Grant, Cover and Trial change the licence held by ApplicationHelper.Current,
 * which every later request in that domain reads. Run executes a delegate there, so facades see
 * the site's runtime.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using System.Web;
using System.Web.Hosting;
using Jalsano;
using Jalsano.WebLicense;

namespace SaralTDSTests
{
    /// <summary>What the site answered to one request.</summary>
    [Serializable]
    public class Reply
    {
        public int Status;
        public string Location;
        public List<string> Cookies = new List<string>();
        public Dictionary<string, string> Headers = new Dictionary<string, string>();
        public string Body;
    }

    /// <summary>Lives in the site's application domain: runs requests through the ASP.NET pipeline and sets the licence.</summary>
    public class Host : MarshalByRefObject
    {
        /// <summary>
        /// A null lease keeps the proxy from expiring, so a Host stays reachable however long a
        /// test waits between calls.
        /// </summary>
        public override object InitializeLifetimeService() => null;

        public Reply Process(string method, string page, string query, string body, string cookies)
        {
            StringWriter output = new StringWriter();
            Worker worker = new Worker(page, query, output, method, body, cookies);
            HttpRuntime.ProcessRequest(worker);
            // The wait ends at EndOfRequest or after 60 seconds; after a timeout, the reply is
            // returned with whatever was collected.
            worker.Done.WaitOne(TimeSpan.FromSeconds(60));
            worker.Reply.Body = output.ToString();
            return worker.Reply;
        }

        /// <summary>A test's own call: grants features for a financial year.</summary>
        public void Grant(FinYear year, params Access[] features)
        {
            // Each year's grants are separate: Features[year] makes that year's set on first use,
            // so granting for Fy2019 leaves Fy2020 refusing.
            foreach (Access feature in features)
                ApplicationHelper.Current.License.Features[year].AccessControls[feature] = true;
        }

        /// <summary>A test's own call: the licence covers a financial year.</summary>
        public void Cover(FinYear year) => ApplicationHelper.Current.License.FinYears[year] = true;

        /// <summary>A test's own call: makes the licence a trial that ends on the day given.</summary>
        public void Trial(DateTime limit)
        {
            ApplicationHelper.Current.License.IsTrial = true;
            ApplicationHelper.Current.License.DateLimit = limit;
        }

        /// <summary>
        /// The result crosses back to the test's domain, so it has to be serializable, such as a
        /// string, a bool or null.
        /// </summary>
        public T Run<T>(Func<T> work) => work();
    }

    internal class Worker : SimpleWorkerRequest
    {
        private readonly string page;
        private readonly string query;
        private readonly string method;
        private readonly byte[] body;
        private readonly string cookies;
        public readonly Reply Reply = new Reply();
        public readonly ManualResetEvent Done = new ManualResetEvent(false);

        public Worker(string page, string query, TextWriter output, string method, string body, string cookies)
            : base(page, query, output)
        {
            // The base class gets the page without a slash; the overrides below report
            // Shared/Home.aspx as /Shared/Home.aspx.
            this.page = "/" + page;
            this.query = query;
            this.method = method;
            // A null body becomes an empty array, so the length callbacks report 0.
            this.body = Encoding.UTF8.GetBytes(body ?? "");
            this.cookies = cookies;
        }

        public override string GetHttpVerbName() => method;
        public override string GetUriPath() => page;
        public override string GetFilePath() => page;
        public override string GetPathInfo() => "";
        /// <summary>
        /// With query a=1, the raw URL reads /Shared/Home.aspx?a=1; an empty query adds no question
        /// mark.
        /// </summary>
        public override string GetRawUrl() => query == "" ? page : page + "?" + query;
        public override string GetFilePathTranslated() => System.IO.Path.Combine(HttpRuntime.AppDomainAppPath, page.Substring(1));

        public override string GetKnownRequestHeader(int index)
        {
            switch (index)
            {
                case HeaderCookie: return cookies;
                // Content type and length are sent only for POST, so the runtime parses form
                // fields for postbacks alone.
                case HeaderContentType: return method == "POST" ? "application/x-www-form-urlencoded" : null;
                case HeaderContentLength: return method == "POST" ? body.Length.ToString() : null;
                case HeaderHost: return "127.0.0.1";
                default: return base.GetKnownRequestHeader(index);
            }
        }

        public override byte[] GetPreloadedEntityBody() => body;
        /// <summary>
        /// The whole body is handed over up front, so the runtime needs no further reads to get it.
        /// </summary>
        public override bool IsEntireEntityBodyIsPreloaded() => true;
        public override int GetTotalEntityBodyLength() => body.Length;
        public override int GetPreloadedEntityBodyLength() => body.Length;

        public override void SendStatus(int statusCode, string statusDescription) => Reply.Status = statusCode;

        public override void SendKnownResponseHeader(int index, string value) => Header(GetKnownResponseHeaderName(index), value);

        public override void SendUnknownResponseHeader(string name, string value) => Header(name, value);

        private void Header(string name, string value)
        {
            if (name.Equals("Location", StringComparison.OrdinalIgnoreCase))
                Reply.Location = value;
            else if (name.Equals("Set-Cookie", StringComparison.OrdinalIgnoreCase))
                Reply.Cookies.Add(value);
            // Every header, Location and Set-Cookie included, is also kept by name, and a repeated
            // one is joined: Set-Cookie a=1 then b=2 reads "a=1, b=2".
            Reply.Headers[name] = Reply.Headers.TryGetValue(name, out string before) ? before + ", " + value : value;
        }

        public override void EndOfRequest()
        {
            base.EndOfRequest();
            // Done is set after the base work, so Process reads the body only once the response is
            // complete.
            Done.Set();
        }
    }
}
