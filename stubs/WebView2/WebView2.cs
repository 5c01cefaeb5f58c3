// Stands in for the Microsoft.Web.WebView2 control, whose renderer (the Edge WebView2 runtime) is
// Windows-only: it renders nothing and shows the page it is given as plain text, markup and all.
using System.ComponentModel;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Microsoft.Web.WebView2.Core;

namespace Microsoft.Web.WebView2.WinForms
{
    public class WebView2 : Control, ISupportInitialize
    {
        internal readonly TextBox page = new() { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill };

        public WebView2()
        {
            Controls.Add(page);
        }

        public bool AllowExternalDrop { get; set; }
        public object CreationProperties { get; set; }
        public Color DefaultBackgroundColor { get; set; }
        public double ZoomFactor { get; set; }
        public CoreWebView2 CoreWebView2 { get; private set; }

        public Task EnsureCoreWebView2Async(CoreWebView2Environment environment)
        {
            // The browser lives in this control's window: a disposed control has none.
            if (IsDisposed) return Task.FromException(new System.ObjectDisposedException(nameof(WebView2)));
            CoreWebView2 ??= new CoreWebView2(this);
            return Task.CompletedTask;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}

namespace Microsoft.Web.WebView2.Core
{
    public class CoreWebView2Environment
    {
        public static Task<CoreWebView2Environment> CreateAsync(string userDataFolder = null)
        {
            return Task.FromResult(new CoreWebView2Environment());
        }
    }

    public class CoreWebView2
    {
        private readonly WinForms.WebView2 view;

        internal CoreWebView2(WinForms.WebView2 view)
        {
            this.view = view;
        }

        public void NavigateToString(string htmlContent)
        {
            view.page.Text = htmlContent;
        }
    }
}
