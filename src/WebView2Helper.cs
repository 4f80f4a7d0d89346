using System;
using System.Linq;
using System.Threading.Tasks;
using WebView2.DevTools.Dom;

namespace Obsalin
{
    public static class WebView2Helper
    {
        public static async Task<HtmlElement> FindElementSafe(WebView2DevToolsContext driver, string xpath, bool ignoreError)
        {
            try
            {
                HtmlElement[] elements = await driver.XPathAsync(xpath);
                return elements.FirstOrDefault();
            }
            catch (Exception) when (ignoreError)
            {
                return null;
            }
        }
    }
}
