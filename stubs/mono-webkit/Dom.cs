/*
 * Stands in for the DOM of Mono's browser engine (Mono.WebBrowser.DOM's IDocument, IElement and
 * IElementCollection), kept over HtmlAgilityPack. It serves the members that Mono's HtmlDocument
 * and HtmlElement call for this program; it draws nothing and runs no script.
 */
namespace Mono.WebKit
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using Mono.WebBrowser.DOM;
    using Hap = HtmlAgilityPack;

    internal static class Dom
    {
        internal static NotSupportedException Unused() => new NotSupportedException();

        // Parses an HTML fragment into loose nodes.
        internal static List<Hap.HtmlNode> Parse(string html)
        {
            var doc = new Hap.HtmlDocument();
            doc.LoadHtml(html ?? "");
            return doc.DocumentNode.ChildNodes.ToList();
        }
    }

#pragma warning disable 67
    // The INode members that nothing calls.
    internal abstract class Node : INode
    {
        public INode AppendChild(INode child) => throw Dom.Unused();
        public void AttachEventHandler(string eventName, Delegate handler) => throw Dom.Unused();
        public void AttachEventHandler(string eventName, EventHandler handler) => throw Dom.Unused();
        public void DetachEventHandler(string eventName, Delegate handler) => throw Dom.Unused();
        public void DetachEventHandler(string eventName, EventHandler handler) => throw Dom.Unused();
        public void FireEvent(string eventName) => throw Dom.Unused();
        public INode InsertBefore(INode newChild, INode refChild) => throw Dom.Unused();
        public INode RemoveChild(INode child) => throw Dom.Unused();
        public INode ReplaceChild(INode newChild, INode oldChild) => throw Dom.Unused();
        public IntPtr AccessibleObject => throw Dom.Unused();
        public IAttributeCollection Attributes => throw Dom.Unused();
        public INodeList ChildNodes => throw Dom.Unused();
        public INode FirstChild => throw Dom.Unused();
        public INode LastChild => throw Dom.Unused();
        public string LocalName => throw Dom.Unused();
        public INode Next => throw Dom.Unused();
        public IDocument Owner => throw Dom.Unused();
        public INode Parent => throw Dom.Unused();
        public INode Previous => throw Dom.Unused();
        public NodeType Type => throw Dom.Unused();
        public string Value { get => throw Dom.Unused(); set => throw Dom.Unused(); }
        /// <summary>
        /// Declared only to meet the interface and never raised, whereas a browser's DOM raises
        /// these events from user input.
        /// </summary>
        public event NodeEventHandler Click, DoubleClick, KeyDown, KeyPress, KeyUp, MouseDown, MouseEnter, MouseLeave, MouseMove, MouseOver, MouseUp, OnBlur, OnFocus;
    }

    internal class Document : Node, IDocument
    {
        internal Hap.HtmlDocument Html;

        public Document(string url, string html)
        {
            Url = url;
            Replace(html);
        }

        public string Url { get; }
        public IElement DocumentElement => Wrap(Top);
        /// <summary>
        /// A page that has an html element but no body element gives null here, unlike a browser,
        /// whose parser always supplies a body.
        /// </summary>
        public IElement Body => Wrap(Top.Element("body"));
        private Hap.HtmlNode Top => Html.DocumentNode.Element("html");

        // Loads the whole page; as a browser does, a page without an html element gets one.
        internal void Replace(string html)
        {
            var doc = new Hap.HtmlDocument();
            doc.LoadHtml(html ?? "");
            if (doc.DocumentNode.Element("html") == null)
            {
                doc.LoadHtml("<html><head></head><body>" + html + "</body></html>");
            }
            Html = doc;
        }

        public IElement GetElementById(string id) =>
            Wrap(Html.DocumentNode.Descendants().FirstOrDefault(n => n.NodeType == Hap.HtmlNodeType.Element && n.GetAttributeValue("id", null) == id));

        public IElement CreateElement(string tagName) => Wrap(Html.CreateElement(tagName));

        // No script runs here.
        public string InvokeScript(string script) => "";

        internal IElement Wrap(Hap.HtmlNode node) => node == null ? null : new Element(this, node);

        public IAttribute CreateAttribute(string name) => throw Dom.Unused();
        public IElement GetElement(int x, int y) => throw Dom.Unused();
        public IElementCollection GetElementsByTagName(string id) => throw Dom.Unused();
        public void Write(string text) => throw Dom.Unused();
        public IElement Active => throw Dom.Unused();
        public string ActiveLinkColor { get => throw Dom.Unused(); set => throw Dom.Unused(); }
        public IElementCollection Anchors => throw Dom.Unused();
        public IElementCollection Applets => throw Dom.Unused();
        public string BackColor { get => throw Dom.Unused(); set => throw Dom.Unused(); }
        public string Background { get => throw Dom.Unused(); set => throw Dom.Unused(); }
        public string Charset { get => throw Dom.Unused(); set => throw Dom.Unused(); }
        public string Cookie { get => throw Dom.Unused(); set => throw Dom.Unused(); }
        public IDocumentType DocType => throw Dom.Unused();
        public string Domain => throw Dom.Unused();
        public string ForeColor { get => throw Dom.Unused(); set => throw Dom.Unused(); }
        public IElementCollection Forms => throw Dom.Unused();
        public IElementCollection Images => throw Dom.Unused();
        public IDOMImplementation Implementation => throw Dom.Unused();
        public string LinkColor { get => throw Dom.Unused(); set => throw Dom.Unused(); }
        public IElementCollection Links => throw Dom.Unused();
        public IStylesheetList Stylesheets => throw Dom.Unused();
        public string Title { get => throw Dom.Unused(); set => throw Dom.Unused(); }
        public string VisitedLinkColor { get => throw Dom.Unused(); set => throw Dom.Unused(); }
        public IWindow Window => throw Dom.Unused();
        public event EventHandler LoadStopped;
    }

    internal class Element : Node, IElement
    {
        private readonly Document owner;
        internal readonly Hap.HtmlNode N;

        public Element(Document owner, Hap.HtmlNode node)
        {
            this.owner = owner;
            N = node;
        }

        public string TagName => N.Name.ToUpperInvariant();

        // IE's property name "className" means the class attribute; a missing attribute reads "".
        private static string Attr(string name) => name == "className" ? "class" : name;
        public string GetAttribute(string name) => N.GetAttributeValue(Attr(name), "");
        public void SetAttribute(string name, string value) => N.SetAttributeValue(Attr(name), value);
        public bool HasAttribute(string name) => N.Attributes.Contains(Attr(name));

        public IElement AppendChild(IElement child)
        {
            var node = ((Element)child).N;
            if (node.ParentNode != null)
            {
                node.Remove();
            }
            N.AppendChild(node);
            return child;
        }

        public IElementCollection Children =>
            new ElementList(N.ChildNodes.Where(n => n.NodeType == Hap.HtmlNodeType.Element).Select(n => owner.Wrap(n)).ToArray());

        public string InnerHTML
        {
            get => N.InnerHtml;
            set
            {
                N.RemoveAllChildren();
                foreach (var node in Dom.Parse(value))
                {
                    N.AppendChild(node);
                }
            }
        }

        // Setting it on the html element replaces the whole page.
        public string OuterHTML
        {
            get => N.OuterHtml;
            set
            {
                var parent = N.ParentNode;
                if (parent.NodeType == Hap.HtmlNodeType.Document)
                {
                    owner.Replace(value);
                    return;
                }
                foreach (var node in Dom.Parse(value))
                {
                    parent.InsertBefore(node, N);
                }
                N.Remove();
            }
        }

        public override bool Equals(object obj) => obj is Element other && other.N == N;
        public override int GetHashCode() => N.GetHashCode();

        public void Blur() => throw Dom.Unused();
        public void Focus() => throw Dom.Unused();
        public IElementCollection GetElementsByTagName(string id) => throw Dom.Unused();
        public void ScrollIntoView(bool alignWithTop) => throw Dom.Unused();
        public IElementCollection All => throw Dom.Unused();
        public int ClientHeight => throw Dom.Unused();
        public int ClientWidth => throw Dom.Unused();
        public System.IO.Stream ContentStream => throw Dom.Unused();
        public bool Disabled { get => throw Dom.Unused(); set => throw Dom.Unused(); }
        public string InnerText { get => throw Dom.Unused(); set => throw Dom.Unused(); }
        public int OffsetHeight => throw Dom.Unused();
        public int OffsetLeft => throw Dom.Unused();
        public IElement OffsetParent => throw Dom.Unused();
        public int OffsetTop => throw Dom.Unused();
        public int OffsetWidth => throw Dom.Unused();
        public string OuterText { get => throw Dom.Unused(); set => throw Dom.Unused(); }
        public int ScrollHeight => throw Dom.Unused();
        public int ScrollLeft { get => throw Dom.Unused(); set => throw Dom.Unused(); }
        public int ScrollTop { get => throw Dom.Unused(); set => throw Dom.Unused(); }
        public int ScrollWidth => throw Dom.Unused();
        public string Style { get => throw Dom.Unused(); set => throw Dom.Unused(); }
        public int TabIndex { get => throw Dom.Unused(); set => throw Dom.Unused(); }
    }

    // A list of elements; the typed indexers are the interfaces' own.
    internal class ElementList : ArrayList, IElementCollection
    {
        public ElementList(ICollection items) : base(items)
        {
        }

        IElement IElementCollection.this[int index] { get => (IElement)this[index]; set => this[index] = value; }
        INode INodeList.this[int index] { get => (INode)this[index]; set => this[index] = value; }
    }
}
