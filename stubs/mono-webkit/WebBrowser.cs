/*
 * Stands in for Mono's browser engine: the Mono.WebKit.WebBrowser that Mono's
 * System.Windows.Forms.WebBrowser loads from mono-webkit.dll when MONO_BROWSER_ENGINE=webkit.
 * It keeps the page as an HtmlAgilityPack DOM (see Dom.cs) and raises the load events, so
 * DocumentCompleted fires. It draws nothing and runs no script.
 */
namespace Mono.WebKit
{
    using System;
    using System.IO;
    using System.Net;
    using System.Text;
    using Mono.WebBrowser;
    using Mono.WebBrowser.DOM;

#pragma warning disable 67
    public class WebBrowser : IWebBrowser, INavigation
    {
        private Document document;

        public bool Initialized => true;
        public IDocument Document => document;
        public INavigation Navigation => this;

        public bool Load(IntPtr handle, int width, int height) => true;
        public void Resize(int width, int height) { }
        public void Activate() { }
        public void Deactivate() { }
        public void FocusIn(FocusOption focus) { }
        public void FocusOut() { }
        public void Shutdown() { }

        public void Render(string html) => Show("about:blank", html);

        // Loads about:blank, a file: URL or a plain path (a query string is kept in the address
        // but not in the file name), or an http page on 127.0.0.1. Any other web address gives an
        // empty page under that address, because no other host is reached.
        public void Go(string url)
        {
            Uri web;
            if (url == "about:blank")
            {
                Show(url, "");
            }
            else if (Uri.TryCreate(url, UriKind.Absolute, out web) && (web.Scheme == Uri.UriSchemeHttp || web.Scheme == Uri.UriSchemeHttps))
            {
                string html = "";
                if (web.Scheme == Uri.UriSchemeHttp && web.Host == "127.0.0.1")
                {
                    using (var client = new WebClient { Encoding = Encoding.UTF8 })
                    {
                        html = client.DownloadString(web);
                    }
                }
                Show(web.AbsoluteUri, html);
            }
            else
            {
                int q = url.IndexOf('?');
                string path = q < 0 ? url : url.Substring(0, q);
                string query = q < 0 ? "" : url.Substring(q);
                if (path.StartsWith("file:", StringComparison.OrdinalIgnoreCase))
                {
                    path = new Uri(path).LocalPath;
                }
                else if (Path.DirectorySeparatorChar == '/')
                {
                    path = path.Replace('\\', '/');
                }
                path = Path.GetFullPath(path);
                Show(new Uri(path).AbsoluteUri + query, File.ReadAllText(path));
            }
        }

        private void Show(string uri, string html)
        {
            Raise(new Document(uri, html));
        }

        private void Raise(Document loaded)
        {
            var uri = loaded.Url;
            LoadStarted?.Invoke(this, new LoadStartedEventArgs(uri, ""));
            document = loaded;
            LoadCommited?.Invoke(this, new LoadCommitedEventArgs(uri));
            LoadFinished?.Invoke(this, new LoadFinishedEventArgs(uri));
        }

        public void ExecuteScript(string script) => throw Dom.Unused();
        public void Render(byte[] data) => throw Dom.Unused();
        public void Render(string html, string uri, string contentType) => throw Dom.Unused();
        public bool Offline { get => throw Dom.Unused(); set => throw Dom.Unused(); }
        public IWindow Window => throw Dom.Unused();
        public bool Back() => throw Dom.Unused();
        public bool Forward() => throw Dom.Unused();
        public void Go(int index) => throw Dom.Unused();
        public void Go(int index, bool relative) => throw Dom.Unused();
        public void Go(string url, LoadFlags flags) => throw Dom.Unused();
        public void Home() => throw Dom.Unused();
        public void Reload() => throw Dom.Unused();
        // Mono's WebBrowser refreshes when the control is enabled or disabled, as around a modal
        // dialog, and has no document until the load finishes again. The page stays as it is: the
        // refresh is there to redraw, and this engine draws nothing.
        public void Reload(ReloadOption option)
        {
            if (document != null)
            {
                Raise(document);
            }
        }
        public void Stop() => throw Dom.Unused();
        public bool CanGoBack => throw Dom.Unused();
        public bool CanGoForward => throw Dom.Unused();
        public int HistoryCount => throw Dom.Unused();

        public event LoadStartedEventHandler LoadStarted;
        public event LoadCommitedEventHandler LoadCommited;
        public event LoadFinishedEventHandler LoadFinished;
        public event AlertEventHandler Alert;
        public event ContextMenuEventHandler ContextMenuShown;
        public event CreateNewWindowEventHandler CreateNewWindow;
        public event EventHandler Focus;
        public event NavigationRequestedEventHandler NavigationRequested;
        public event ProgressChangedEventHandler ProgressChanged;
        public event SecurityChangedEventHandler SecurityChanged;
        public event StatusChangedEventHandler StatusChanged;
        public event NodeEventHandler KeyDown, KeyPress, KeyUp, MouseClick, MouseDoubleClick, MouseDown, MouseEnter, MouseLeave, MouseMove, MouseUp;
    }
}
