// The DOM of the mono-webkit stand-in (see WebBrowser.cs): AngleSharp's document seen through the
// Mono.WebBrowser interfaces that Mono's HtmlDocument and HtmlElement call, with IE's behaviour where
// TRACES relies on it: empty text is null, markup comes back in IE's form (upper-case tags, simple values
// unquoted, tabIndex), and InvokeMember("click") clicks, checks, follows links and submits forms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using AngleSharp.Html.Parser;
using Mono.WebBrowser;
using Mono.WebBrowser.DOM;
using INode = Mono.WebBrowser.DOM.INode;
using IElement = Mono.WebBrowser.DOM.IElement;
using IDocument = Mono.WebBrowser.DOM.IDocument;
using NodeType = Mono.WebBrowser.DOM.NodeType;

namespace Mono.WebKit
{
    /// <summary>The node members that the program doesn't call, shared by the document and its elements.</summary>
    abstract class Node : INode
    {
        public abstract IDocument Owner { get; }
        public abstract string LocalName { get; }
        public abstract NodeType Type { get; }
        public IntPtr AccessibleObject => IntPtr.Zero;
        /// <summary>
        /// These events are declared but never raised here, unlike a browser DOM, which fires them
        /// on user actions.
        /// </summary>
        public event NodeEventHandler Click, DoubleClick, KeyDown, KeyPress, KeyUp, MouseDown, MouseEnter, MouseLeave, MouseMove, MouseOver, MouseUp, OnFocus, OnBlur;
        public IAttributeCollection Attributes => throw new NotSupportedException();
        public INodeList ChildNodes => throw new NotSupportedException();
        public INode FirstChild => throw new NotSupportedException();
        public INode LastChild => throw new NotSupportedException();
        public INode Next => throw new NotSupportedException();
        public INode Parent => throw new NotSupportedException();
        public INode Previous => throw new NotSupportedException();
        public string Value { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public INode InsertBefore(INode newChild, INode refChild) => throw new NotSupportedException();
        public INode ReplaceChild(INode newChild, INode oldChild) => throw new NotSupportedException();
        public INode RemoveChild(INode child) => throw new NotSupportedException();
        public INode AppendChild(INode child) => throw new NotSupportedException();
        public void FireEvent(string eventName) => throw new NotSupportedException();
        public void AttachEventHandler(string eventName, EventHandler handler) => throw new NotSupportedException();
        public void DetachEventHandler(string eventName, EventHandler handler) => throw new NotSupportedException();
        public void AttachEventHandler(string eventName, Delegate handler) => throw new NotSupportedException();
        public void DetachEventHandler(string eventName, Delegate handler) => throw new NotSupportedException();
    }

    class Document : Node, IDocument
    {
        internal readonly WebBrowser Browser;
        internal readonly AngleSharp.Dom.IDocument Dom;
        readonly Dictionary<AngleSharp.Dom.IElement, Element> wrappers = new Dictionary<AngleSharp.Dom.IElement, Element>();
        /// <summary>
        /// Mono's HtmlElement.InvokeMember reads the element's Owner and then calls
        /// Owner.InvokeScript("eval ('click()');") without naming the element: this is that element.
        /// </summary>
        internal Element Touched;

        public string Url { get; }

        public Document(WebBrowser browser, string url, string html)
        {
            Browser = browser;
            Url = url;
            Dom = new HtmlParser().ParseDocument(html);
        }

        internal Element Wrap(AngleSharp.Dom.IElement element)
        {
            if (element == null) return null;
            if (!wrappers.TryGetValue(element, out Element wrapper))
                wrappers[element] = wrapper = new Element(this, element);
            return wrapper;
        }

        internal Elements Wrap(IEnumerable<AngleSharp.Dom.IElement> elements) => new Elements(elements.Select(Wrap));

        internal string Text() => Element.TextOf(Dom.Body) ?? "";

        public IElement Body => Wrap(Dom.Body);
        public IElement DocumentElement => Wrap(Dom.DocumentElement);
        public IElementCollection Forms => Wrap(Dom.Forms);
        public IElementCollection Images => Wrap(Dom.Images);
        public IElementCollection Links => Wrap(Dom.Links);
        public IElementCollection Anchors => Wrap(Dom.Anchors);
        public string Title { get => Dom.Title; set => Dom.Title = value; }
        public IElement GetElementById(string id) => Wrap(Dom.GetElementById(id));
        public IElementCollection GetElementsByTagName(string id) => Wrap(Dom.GetElementsByTagName(id));

        /// <summary>
        /// Acts only on a script of the form eval ('name()'); by invoking name on the element that
        /// last handed out its Owner. Every other script is ignored and null is returned, since no
        /// script engine runs here.
        /// </summary>
        public string InvokeScript(string script)
        {
            Match call = Regex.Match(script, @"^eval \('(\w+)\(\)'\);$");
            if (call.Success && Touched != null)
                Touched.Invoke(call.Groups[1].Value);
            return null;
        }

        public override NodeType Type => NodeType.Document;
        public override IDocument Owner => this;
        public override string LocalName => "#document";

        public event EventHandler LoadStopped;

        // Not called by the program.
        public IElement Active => throw new NotSupportedException();
        public string ActiveLinkColor { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public IElementCollection Applets => throw new NotSupportedException();
        public string Background { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public string BackColor { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        /// <summary>
        /// Always "utf-8" and cannot be set, whatever charset the page declared, unlike a browser,
        /// which reports the document's own charset.
        /// </summary>
        public string Charset { get => "utf-8"; set => throw new NotSupportedException(); }
        public string Cookie { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public IDocumentType DocType => null;
        public string Domain => new Uri(Url).Host;
        public string ForeColor { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public IDOMImplementation Implementation => throw new NotSupportedException();
        public string LinkColor { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public IStylesheetList Stylesheets => throw new NotSupportedException();
        public string VisitedLinkColor { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public IWindow Window => throw new NotSupportedException();
        public IAttribute CreateAttribute(string name) => throw new NotSupportedException();
        public IElement CreateElement(string tagName) => throw new NotSupportedException();
        public IElement GetElement(int x, int y) => throw new NotSupportedException();
        public void Write(string text) => throw new NotSupportedException();
    }

    class Element : Node, IElement
    {
        static readonly Dictionary<string, string> IeNames = new Dictionary<string, string>
        {
            ["tabindex"] = "tabIndex", ["colspan"] = "colSpan", ["rowspan"] = "rowSpan", ["maxlength"] = "maxLength",
            ["readonly"] = "readOnly", ["cellpadding"] = "cellPadding", ["cellspacing"] = "cellSpacing",
        };
        static readonly HashSet<string> Void = new HashSet<string> { "area", "base", "br", "col", "hr", "img", "input", "link", "meta", "param" };

        readonly Document document;
        readonly AngleSharp.Dom.IElement element;

        public Element(Document document, AngleSharp.Dom.IElement element)
        {
            this.document = document;
            this.element = element;
        }

        string Tag => element.LocalName;
        string InputType => (element.GetAttribute("type") ?? "").ToLowerInvariant();

        public override IDocument Owner
        {
            get
            {
                document.Touched = this;
                return document;
            }
        }

        public string TagName => element.LocalName.ToUpperInvariant();
        public override string LocalName => element.LocalName;
        public override NodeType Type => NodeType.Element;
        public bool HasAttribute(string name) => element.HasAttribute(name);
        public string GetAttribute(string name) => Tag == "select" && name == "value" ? SelectedValue() : element.GetAttribute(name) ?? "";
        public string Style { get => GetAttribute("style"); set => element.SetAttribute("style", value); }
        /// <summary>
        /// Disabled can be read, but setting it throws, where a browser would add or remove the
        /// attribute.
        /// </summary>
        public bool Disabled { get => element.HasAttribute("disabled"); set => throw new NotSupportedException(); }
        public int TabIndex { get => int.TryParse(element.GetAttribute("tabindex"), out int index) ? index : 0; set => element.SetAttribute("tabindex", value.ToString()); }

        public void SetAttribute(string name, string value)
        {
            if (Tag == "select" && name == "value")
                foreach (var option in element.QuerySelectorAll("option"))
                    if (OptionValue(option) == value) option.SetAttribute("selected", "selected");
                    else option.RemoveAttribute("selected");
            else
                element.SetAttribute(name, value);
        }

        static string OptionValue(AngleSharp.Dom.IElement option) => option.GetAttribute("value") ?? option.TextContent.Trim();

        string SelectedValue()
        {
            var options = element.QuerySelectorAll("option");
            var selected = options.FirstOrDefault(o => o.HasAttribute("selected")) ?? options.FirstOrDefault();
            return selected == null ? "" : OptionValue(selected);
        }

        /// <summary>innerText as IE gives it: white space folded, and null where there is no text.</summary>
        internal static string TextOf(AngleSharp.Dom.IElement element)
        {
            if (element == null) return null;
            string text = element.QuerySelector("pre") != null || element.LocalName == "pre"
                ? element.TextContent.Trim()
                : Regex.Replace(element.TextContent, @"\s+", " ").Trim();
            return text == "" ? null : text;
        }

        public string InnerText
        {
            get => TextOf(element);
            set
            {
                // IE sets the value of an input or a text area.
                if (Tag == "input") element.SetAttribute("value", value);
                else element.TextContent = value;
            }
        }

        public string OuterText { get => InnerText; set => throw new NotSupportedException(); }
        public string InnerHTML { get => Markup(element.ChildNodes); set => throw new NotSupportedException(); }
        public string OuterHTML { get => Markup(new[] { element }); set => throw new NotSupportedException(); }

        public IElementCollection GetElementsByTagName(string id) => document.Wrap(element.GetElementsByTagName(id));

        /// <summary>
        /// Focus, Blur and ScrollIntoView do nothing here; in a browser they move focus, fire focus
        /// events or scroll the page.
        /// </summary>
        public void Focus() { }
        public void Blur() { }
        public void ScrollIntoView(bool alignWithTop) { }

        /// <summary>
        /// Only click, and submit on a form, are handled; any other member name does nothing. No
        /// onclick or onsubmit script runs, unlike in a browser.
        /// </summary>
        internal void Invoke(string member)
        {
            if (member == "click") ClickElement();
            else if (member == "submit" && Tag == "form") Submit(element, null);
        }

        void ClickElement()
        {
            if (Tag == "input" && (InputType == "radio" || InputType == "checkbox"))
            {
                if (InputType == "radio")
                    foreach (var other in Scope().QuerySelectorAll("input[type=radio]").Where(r => r.GetAttribute("name") == element.GetAttribute("name")))
                        other.RemoveAttribute("checked");
                if (InputType == "checkbox" && element.HasAttribute("checked")) element.RemoveAttribute("checked");
                else element.SetAttribute("checked", "checked");
            }
            else if ((Tag == "input" && (InputType == "submit" || InputType == "image")) || (Tag == "button" && InputType != "button" && InputType != "reset"))
            {
                var form = element.Closest("form");
                if (form != null) Submit(form, element);
            }
            else if (Tag == "a" && element.HasAttribute("href"))
            {
                if (element.GetAttribute("target") == "_blank" && document.Browser.NewWindowCancelled()) return;
                document.Browser.Start(new Uri(new Uri(document.Url), element.GetAttribute("href")).ToString(), "GET", null);
            }
        }

        AngleSharp.Dom.IParentNode Scope() => (AngleSharp.Dom.IParentNode)element.Closest("form") ?? document.Dom;

        /// <summary>Submits the form's current values and the submitting button's name and value.</summary>
        void Submit(AngleSharp.Dom.IElement form, AngleSharp.Dom.IElement submitter)
        {
            var fields = new List<string>();
            foreach (var field in form.QuerySelectorAll("input, select, textarea"))
            {
                string name = field.GetAttribute("name"), type = (field.GetAttribute("type") ?? "").ToLowerInvariant(), value;
                if (string.IsNullOrEmpty(name) || field.HasAttribute("disabled")) continue;
                // File inputs are left out of the submission. An image submitter sends name=value,
                // where a browser sends name.x and name.y click coordinates instead.
                if (field.LocalName == "select") value = document.Wrap(field).SelectedValue();
                else if (field.LocalName == "textarea") value = field.TextContent;
                else if (type == "submit" || type == "image" || type == "button" || type == "reset") { if (field != submitter) continue; value = field.GetAttribute("value") ?? ""; }
                else if (type == "radio" || type == "checkbox") { if (!field.HasAttribute("checked")) continue; value = field.GetAttribute("value") ?? "on"; }
                else if (type == "file") continue;
                else value = field.GetAttribute("value") ?? "";
                fields.Add(Uri.EscapeDataString(name) + "=" + Uri.EscapeDataString(value));
            }
            if (submitter != null && submitter.LocalName == "button" && !string.IsNullOrEmpty(submitter.GetAttribute("name")))
                fields.Add(Uri.EscapeDataString(submitter.GetAttribute("name")) + "=" + Uri.EscapeDataString(submitter.GetAttribute("value") ?? ""));
            if (form.GetAttribute("target") == "_blank" && document.Browser.NewWindowCancelled()) return;
            string action = new Uri(new Uri(document.Url), form.GetAttribute("action") ?? "").ToString();
            string query = string.Join("&", fields);
            // Always sends URL-encoded fields, even for a form whose enctype asks for
            // multipart/form-data, which a browser would honour.
            if ((form.GetAttribute("method") ?? "get").ToLowerInvariant() == "post")
                document.Browser.Start(action, "POST", query);
            else
                document.Browser.Start(action.Split('?')[0] + "?" + query, "GET", null);
        }

        /// <summary>Markup as IE writes it: upper-case tag names, simple attribute values unquoted.</summary>
        static string Markup(IEnumerable<AngleSharp.Dom.INode> nodes)
        {
            var html = new StringBuilder();
            foreach (var node in nodes) Write(html, node);
            return html.ToString();
        }

        static void Write(StringBuilder html, AngleSharp.Dom.INode node)
        {
            if (node is AngleSharp.Dom.IElement element)
            {
                string tag = element.LocalName.ToUpperInvariant();
                html.Append('<').Append(tag);
                foreach (var attribute in element.Attributes)
                {
                    html.Append(' ').Append(IeNames.TryGetValue(attribute.Name, out string ie) ? ie : attribute.Name).Append('=');
                    html.Append(Regex.IsMatch(attribute.Value, @"^[\w\-.:]+$") ? attribute.Value : "\"" + attribute.Value.Replace("\"", "&quot;") + "\"");
                }
                html.Append('>');
                if (Void.Contains(element.LocalName)) return;
                foreach (var child in element.ChildNodes) Write(html, child);
                html.Append("</").Append(tag).Append('>');
            }
            else if (node is AngleSharp.Dom.IText text)
                html.Append(WebUtility.HtmlEncode(text.Data).Replace("&#160;", "&nbsp;").Replace("&quot;", "\"").Replace("&#39;", "'"));
            else if (node is AngleSharp.Dom.IComment comment)
                html.Append("<!--").Append(comment.Data).Append("-->");
        }

        // Not called by the program.
        public IElementCollection All => throw new NotSupportedException();
        public IElementCollection Children => throw new NotSupportedException();
        /// <summary>
        /// All sizes, offsets and scroll positions are fixed at 0, and the scroll setters ignore
        /// the value, since there is no layout here.
        /// </summary>
        public int ClientWidth => 0;
        public int ClientHeight => 0;
        public int ScrollHeight => 0;
        public int ScrollWidth => 0;
        public int ScrollLeft { get => 0; set { } }
        public int ScrollTop { get => 0; set { } }
        public int OffsetHeight => 0;
        public int OffsetWidth => 0;
        public int OffsetLeft => 0;
        public int OffsetTop => 0;
        public IElement OffsetParent => throw new NotSupportedException();
        public Stream ContentStream => throw new NotSupportedException();
        public IElement AppendChild(IElement child) => throw new NotSupportedException();
    }

    /// <summary>A list of elements; Mono's HtmlElementCollection only enumerates it.</summary>
    class Elements : IElementCollection
    {
        readonly List<IElement> items;
        public Elements(IEnumerable<IElement> items) { this.items = items.ToList(); }

        public IElement this[int index] { get => items[index]; set => throw new NotSupportedException(); }
        INode INodeList.this[int index] { get => items[index]; set => throw new NotSupportedException(); }
        object IList.this[int index] { get => items[index]; set => throw new NotSupportedException(); }
        public int Count => items.Count;
        public bool IsReadOnly => true;
        public bool IsFixedSize => true;
        public object SyncRoot => this;
        public bool IsSynchronized => false;
        public IEnumerator GetEnumerator() => items.GetEnumerator();
        public bool Contains(object value) => items.Contains(value);
        public int IndexOf(object value) => items.IndexOf(value as IElement);
        public void CopyTo(Array array, int index) => ((ICollection)items).CopyTo(array, index);
        public int Add(object value) => throw new NotSupportedException();
        public void Clear() => throw new NotSupportedException();
        public void Insert(int index, object value) => throw new NotSupportedException();
        public void Remove(object value) => throw new NotSupportedException();
        public void RemoveAt(int index) => throw new NotSupportedException();
    }
}
