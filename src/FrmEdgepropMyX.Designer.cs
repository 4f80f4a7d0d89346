namespace Obsalin
{
    partial class FrmEdgepropMyX
    {
        private Microsoft.Web.WebView2.WinForms.WebView2 webView;
        private System.Windows.Forms.Button btnStart;
        private System.Windows.Forms.DataGridView dgvTargets;

        private void InitializeComponent()
        {
            this.webView = new Microsoft.Web.WebView2.WinForms.WebView2();
            this.btnStart = new System.Windows.Forms.Button();
            this.dgvTargets = new System.Windows.Forms.DataGridView();
            this.SuspendLayout();
            // 
            // webView
            // 
            this.webView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webView.Name = "webView";
            // 
            // btnStart
            // 
            this.btnStart.Dock = System.Windows.Forms.DockStyle.Top;
            this.btnStart.Name = "btnStart";
            this.btnStart.Text = "Start";
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            // 
            // dgvTargets
            // 
            this.dgvTargets.Dock = System.Windows.Forms.DockStyle.Right;
            this.dgvTargets.Name = "dgvTargets";
            this.dgvTargets.ReadOnly = true;
            this.dgvTargets.Width = 520;
            // 
            // lstLog
            // 
            this.lstLog.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lstLog.Height = 160;
            this.lstLog.Name = "lstLog";
            // 
            // FrmEdgepropMyX
            // 
            this.ClientSize = new System.Drawing.Size(1000, 600);
            this.Controls.Add(this.webView);
            this.Controls.Add(this.dgvTargets);
            this.Controls.Add(this.btnStart);
            this.Controls.Add(this.lstLog);
            this.Name = "FrmEdgepropMyX";
            this.Text = "Edgeprop MY";
            this.Load += new System.EventHandler(this.FrmEdgepropMyX_Load);
            this.ResumeLayout(false);
        }
    }
}
