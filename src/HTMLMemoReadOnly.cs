using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.Web.WebView2.WinForms;
using Microsoft.Web.WebView2.Core;

namespace ReqViewAddin
{
    public class HTMLMemoReadOnly : Form
    {
        private Font font;
        private IContainer components;
        private Button button2;
        private Button button1;
        private Panel panel1;
        private WebView2 webView21;

        public HTMLMemoReadOnly()
        {
            this.font = new Font("Segoe UI", 9f);
            InitializeComponent();
        }

        public async void SetHTML(string tagName, string html)
        {
            this.Text = tagName;

            string customUserDataFolder = Path.Combine(Path.GetTempPath(), "ReqViewAddin");
            try
            {
                var env = await CoreWebView2Environment.CreateAsync(userDataFolder: customUserDataFolder);
                await webView21.EnsureCoreWebView2Async(env);
            }
            catch (Exception e)
            {
                // The dialog was closed before its browser started, or the browser cannot start.
                if (!IsDisposed) MessageBox.Show(e.Message, "error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Html must be prefixed with style element to influence look
            string style = $"<style>body {{font-family: \"{font.Name}\"; font-size: {font.Size * 4/3}px; overflow-x: hidden;  }}</style>\n";
            html = style + html;
            webView21.CoreWebView2.NavigateToString(html);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            if (disposing) font.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.button2 = new Button();
            this.button1 = new Button();
            this.panel1 = new Panel();
            this.webView21 = new WebView2();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)this.webView21).BeginInit();
            this.SuspendLayout();
            // 
            // button2
            // 
            this.button2.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.button2.DialogResult = DialogResult.Cancel;
            this.button2.Location = new Point(323, 250);
            this.button2.Name = "button2";
            this.button2.Size = new Size(94, 29);
            this.button2.TabIndex = 10;
            this.button2.Text = "Cancel";
            this.button2.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            this.button1.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.button1.DialogResult = DialogResult.OK;
            this.button1.Location = new Point(223, 250);
            this.button1.Name = "button1";
            this.button1.Size = new Size(94, 29);
            this.button1.TabIndex = 9;
            this.button1.Text = "OK";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.panel1.BackColor = SystemColors.Window;
            this.panel1.BorderStyle = BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.webView21);
            this.panel1.ForeColor = SystemColors.ControlText;
            this.panel1.Location = new Point(12, 15);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(405, 227);
            this.panel1.TabIndex = 12;
            // 
            // webView21
            // 
            this.webView21.AllowExternalDrop = false;
            this.webView21.CreationProperties = null;
            this.webView21.DefaultBackgroundColor = Color.White;
            this.webView21.Dock = DockStyle.Fill;
            this.webView21.Location = new Point(0, 0);
            this.webView21.Name = "webView21";
            this.webView21.Size = new Size(403, 225);
            this.webView21.TabIndex = 12;
            this.webView21.ZoomFactor = 1D;
            // 
            // HTMLMemoReadOnly
            // 
            this.AutoScaleDimensions = new SizeF(8F, 20F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(429, 291);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.Name = "HTMLMemoReadOnly";
            this.Text = "HTMLMemoReadOnly";
            this.panel1.ResumeLayout(false);
            ((ISupportInitialize)this.webView21).EndInit();
            this.ResumeLayout(false);
        }
    }
}
