// Stand-in for Microsoft.Web.WebView2.Core.CoreWebView2 (Edge's WebView2 runtime is Windows-only):
// Navigate loads the page at an address (http, a file: URI or a file path) and parses it with HtmlAgilityPack.
using System;
using System.IO;
using System.Net;
using HtmlAgilityPack;

namespace Microsoft.Web.WebView2.Core
{
    public class CoreWebView2
    {
        internal Uri Address { get; private set; }
        internal HtmlDocument Document { get; private set; }

        internal CoreWebView2()
        {
            Document = new HtmlDocument();
        }

        public void Navigate(string uri)
        {
            Uri address;
            Address = Uri.TryCreate(uri, UriKind.Absolute, out address) ? address : new Uri(Path.GetFullPath(uri));
            try
            {
                Document = new HtmlWeb().Load(Address.IsFile ? Address.LocalPath : Address.AbsoluteUri);
            }
            catch (WebException)
            {
                // as a browser shows an error page, a page that can't be reached leaves a blank one
                Document = new HtmlDocument();
            }
        }
    }
}
