// Stand-in for WebView2.DevTools.Dom (not served here): the DevTools context of a CoreWebView2 and its
// elements, on the stand-in browser's HtmlAgilityPack document. XPathAsync runs the XPath there;
// EvaluateFunctionAsync runs only the functions that the program sends, and throws on any other.
using System;
using System.Linq;
using System.Threading.Tasks;
using HtmlAgilityPack;
using Microsoft.Web.WebView2.Core;

namespace WebView2.DevTools.Dom
{
    public static class CoreWebView2Extensions
    {
        public static Task<WebView2DevToolsContext> CreateDevToolsContextAsync(this CoreWebView2 coreWebView)
        {
            return Task.FromResult(new WebView2DevToolsContext(coreWebView));
        }
    }

    public class WebView2DevToolsContext
    {
        private readonly CoreWebView2 coreWebView;

        internal WebView2DevToolsContext(CoreWebView2 coreWebView)
        {
            this.coreWebView = coreWebView;
        }

        public Task<HtmlElement[]> XPathAsync(string expression)
        {
            return Task.FromResult(HtmlElement.Select(coreWebView, coreWebView.Document.DocumentNode, expression));
        }
    }

    public class HtmlElement
    {
        private readonly CoreWebView2 coreWebView;
        private readonly HtmlNode node;

        internal HtmlElement(CoreWebView2 coreWebView, HtmlNode node)
        {
            this.coreWebView = coreWebView;
            this.node = node;
        }

        internal static HtmlElement[] Select(CoreWebView2 coreWebView, HtmlNode node, string expression)
        {
            HtmlNodeCollection nodes = node.SelectNodes(expression);
            return nodes == null ? new HtmlElement[0] : nodes.Select(n => new HtmlElement(coreWebView, n)).ToArray();
        }

        public Task<HtmlElement[]> XPathAsync(string expression)
        {
            return Task.FromResult(Select(coreWebView, node, expression));
        }

        public Task EvaluateFunctionAsync(string script, params object[] args)
        {
            return EvaluateFunctionAsync<object>(script, args);
        }

        public Task<T> EvaluateFunctionAsync<T>(string script, params object[] args)
        {
            object result;
            switch (script)
            {
                case "e => e.innerText":
                    result = HtmlEntity.DeEntitize(node.InnerText).Trim();
                    break;
                case "e => e.href":
                    result = Href();
                    break;
                case "e => e.click()":
                    string target = Href();
                    if (target != null)
                    {
                        coreWebView.Navigate(target);
                    }
                    result = null;
                    break;
                case "e => e.scrollIntoView()":
                    result = null;
                    break;
                default:
                    throw new NotSupportedException("The stand-in browser can't run " + script);
            }
            return Task.FromResult((T)result);
        }

        private string Href()
        {
            string href = node.GetAttributeValue("href", null);
            return href == null ? null : new Uri(coreWebView.Address, href).AbsoluteUri;
        }
    }
}
