// Stand-in for the mshtml COM interop assembly (the browser's HTML document object model), which no
// package registry serves. Only the members WebContentDlg calls: a document's element collection,
// its elements filtered by tag name, and an element's attributes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace mshtml
{
    public interface IHTMLElement
    {
        object getAttribute(string strAttributeName, int lFlags = 0);
    }

    public interface IHTMLElementCollection : IEnumerable
    {
        object tags(object tagName);
    }

    public class HTMLDocumentClass
    {
        private readonly HTMLElementCollection elements = new HTMLElementCollection(new List<HTMLElement>());

        public IHTMLElementCollection all { get { return elements; } }
    }

    internal class HTMLElement : IHTMLElement
    {
        public string TagName;
        public Dictionary<string, string> Attributes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public object getAttribute(string strAttributeName, int lFlags = 0)
        {
            string value;
            return Attributes.TryGetValue(strAttributeName, out value) ? value : null;
        }
    }

    internal class HTMLElementCollection : IHTMLElementCollection
    {
        private readonly List<HTMLElement> elements;

        public HTMLElementCollection(List<HTMLElement> elements) { this.elements = elements; }

        public object tags(object tagName)
        {
            return new HTMLElementCollection(elements.Where(e => string.Equals(e.TagName, tagName as string, StringComparison.OrdinalIgnoreCase)).ToList());
        }

        public IEnumerator GetEnumerator() { return elements.GetEnumerator(); }
    }
}
