// Stand-in for the WebView2 WinForms control of Microsoft.Web.WebView2 (Edge's WebView2 runtime is
// Windows-only): a blank control that renders nothing; its CoreWebView2 loads pages for the program to read.
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;

namespace Microsoft.Web.WebView2.WinForms
{
    public class WebView2 : Control
    {
        public CoreWebView2 CoreWebView2 { get; private set; }

        public Task EnsureCoreWebView2Async()
        {
            if (CoreWebView2 == null)
            {
                CoreWebView2 = new CoreWebView2();
            }
            return Task.CompletedTask;
        }
    }
}
