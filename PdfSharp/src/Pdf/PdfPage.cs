/*
 * Flattens the page tree into an ordered list of pages. Collect walks /Kids depth first and
 * carries down the inheritable attributes it meets. Each leaf becomes a PdfPage that shares the
 * leaf's entries and replaces that leaf in its parent's /Kids. The page then receives the
 * inherited values it lacks and is tied to the document.
 */
using System.Collections.Generic;

namespace PdfSharp.Pdf
{
    /// <summary>
    /// A page of a document.
    /// </summary>
    public sealed class PdfPage : PdfDictionary
    {
        internal PdfPage(PdfDictionary dict)
            : base(dict)
        {
        }

        internal PdfDocument Owner { get; set; }
    }

    /// <summary>
    /// The pages of a document in order. Attributes a page inherits from its page-tree parents
    /// (/Resources, /MediaBox, /CropBox, /Rotate) are copied onto the page.
    /// </summary>
    public sealed class PdfPages
    {
        static readonly string[] Inheritable = { "/Resources", "/MediaBox", "/CropBox", "/Rotate" };
        readonly List<PdfPage> pages = new List<PdfPage>();

        internal PdfPages(PdfDocument document)
        {
            Collect(document, document.Catalog.Elements.GetDictionary("/Pages"), new Dictionary<string, PdfItem>());
        }

        public PdfPage this[int index]
        {
            get { return pages[index]; }
        }

        public int Count
        {
            get { return pages.Count; }
        }

        void Collect(PdfDocument document, PdfDictionary node, Dictionary<string, PdfItem> inherited)
        {
            PdfArray kids = node?.Elements.GetArray("/Kids");
            // A catalog without /Pages, or a node without /Kids, adds no pages.
            if (kids == null)
                return;
            // Each node works on its own copy, so its values reach only its subtree and a nearer
            // node overrides an ancestor.
            Dictionary<string, PdfItem> values = new Dictionary<string, PdfItem>(inherited);
            foreach (string key in Inheritable)
            {
                if (node.Elements[key] != null)
                    values[key] = node.Elements[key];
            }
            for (int i = 0; i < kids.Elements.Count; i++)
            {
                PdfDictionary kid = kids.Elements[i] as PdfDictionary;
                // Kids that are not dictionaries, such as nulls left by missing references, are
                // skipped.
                if (kid == null)
                    continue;
                // Any dictionary with /Kids is treated as a tree node, and any other dictionary as
                // a page, whatever its /Type says.
                if (!(kid is PdfPage) && kid.Elements.GetArray("/Kids") != null)
                {
                    Collect(document, kid, values);
                    continue;
                }
                PdfPage page = kid as PdfPage;
                if (page == null)
                    kids.Elements[i] = page = new PdfPage(kid);
                foreach (KeyValuePair<string, PdfItem> pair in values)
                {
                    // The page's own value wins over an inherited one.
                    if (!page.Elements.ContainsKey(pair.Key))
                        page.Elements[pair.Key] = pair.Value;
                }
                page.Owner = document;
                pages.Add(page);
            }
        }
    }
}
