using System;
using System.Windows.Forms;
using WebView2.DevTools.Dom;

namespace Obsalin
{
    public class FrmWithCallBack : Form
    {
        public int ToolId { get; set; }
        public string ToolCode { get; set; }
        public bool IsDevelopment { get; set; }
        public AppSession Session { get; set; }
        public WebView2DevToolsContext Driver { get; set; }

        protected ListBox lstLog;

        public FrmWithCallBack()
        {
            ToolId = 0;
            ToolCode = "";
            IsDevelopment = false;
            lstLog = new ListBox();
        }

        public void AddLog(string message, string type, bool show)
        {
            Log log = new Log(message, type, DateTime.Now);
            Session.Logs.Add(log);
            if (show)
            {
                lstLog.Items.Add(string.Format("{0:HH:mm:ss} [{1}] {2}", log.Time, log.Type, log.Message));
            }
        }
    }
}
