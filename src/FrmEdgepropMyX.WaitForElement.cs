/*
 * Repeatedly runs an XPath query under a parent element until it finds matches or the timeout
 * passes, then returns null.
 */
using AngleSharp;
using AngleSharp.Html.Dom;
using Mapster;
using Newtonsoft.Json;
using System;
using System.Threading.Tasks;
using WebView2.DevTools.Dom;
using Microsoft.CSharp.RuntimeBinder;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
namespace Obsalin


{
	public partial class FrmEdgepropMyX : FrmWithCallBack
	{


      
      async Task<dynamic[]> WaitForElementWithTimeout(dynamic parentElement, string selector, int timeoutMs = 1000)
      {
         DateTime last = DateTime.Now;

         while ((DateTime.Now - last).TotalMilliseconds < timeoutMs)
         {
            try
            {
               dynamic resultElement = await parentElement.XPathAsync(selector);
               // A null or empty result keeps the loop polling; exceptions from the query are
               // ignored and also lead to a retry.
               if (resultElement != null && resultElement.Length > 0) return resultElement;
            }
            catch
            {
            }
            // The 500 ms pause means the default 1000 ms timeout allows about two attempts.
            await Task.Delay(500);
         }
         return null;
      }
		
	}
}
