/*
 * Stamps a visible signature appearance onto chosen pages of a PDF file and attaches a
 * certificate-based signature, saving the result back over the same path. Each public method
 * branches on a page-choice string ("First Page", "All The Pages", "Select A Page Number", "Last
 * Page"). In every branch it opens the file in Modify mode, builds one PdfSignatureOptions from
 * the certificate and text inputs, may draw the appearance through XGraphics, then creates a
 * PdfSignatureHandler, attaches it and saves. Preview discards failures and returns nothing.
 * Preview2 reports 0 or 1 and refuses a checked file whose AcroForm already holds /SigFlags.
 * Preview3 runs only that /SigFlags test, and Preview4 signs without drawing into page content.
 */
using PdfSharp;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;
using PdfSharp.Pdf.Advanced;
using PdfSharp.Pdf.Security;
using PdfSharp.Signatures;
using PdfSharp.Drawing;
using System.Security.Cryptography.X509Certificates;

using System.Security.Cryptography.Pkcs;


namespace PdfSharp.Pdf.Project
{
    /// <summary>
    /// Has only static methods and keeps no state between calls. Each call reopens its file from
    /// the path it is given, so a later call sees whatever an earlier call saved to that path.
    /// </summary>
    public class Context
    {

        /// <summary>
        /// Signs the file at textBox2 in place on the pages picked by comboBox1. It uses
        /// certificate c2, reason textBox5 and location comboBox2. textBox7 is the 1-based page
        /// number and textBox9 the password, both used only by "Select A Page Number". A comboBox1
        /// value matching none of the four strings does nothing. Exceptions from opening, parsing,
        /// drawing, signing or saving are caught inside each branch, so the caller gets no signal
        /// of the outcome.
        /// </summary>
        public static void Preview(string comboBox1, string textBox1, string textBox2, string textBox7, X509Certificate2 c2, string textBox5, string comboBox2, int panel1X, int panel1Y, int panel1W, int panel1H,string textBox9)
        {
            // The match is an exact, case-sensitive string comparison, as it is for the other
            // three choices; any other spelling falls through every branch.
            if (comboBox1 == "First Page")
            {

                try
                {

                    // Input and output are the same path: the document is read from textBox2 and
                    // later saved back over it.
                    string pdfOutput = textBox2;

                    // Modify mode is what allows the loaded document to be changed and then
                    // written with Save; a file that cannot be opened this way sends control
                    // straight to the empty catch at the end of this branch.
                    PdfDocument d = PdfReader.Open(pdfOutput, PdfDocumentOpenMode.Modify);

                    // Create signature options

                    PdfSignatureOptions options = new PdfSignatureOptions
                    {
                        ContactInfo = c2.GetNameInfo(X509NameType.SimpleName, false),
                        Reason = textBox5,
                        Location = comboBox2,
                        Rectangle = new XRect(panel1X * 1.5, panel1Y * 1.5 + 5, panel1W, panel1H),
                        AppearanceHandler = new DefaultAppearanceHandler(textBox5, comboBox2, c2.GetNameInfo(X509NameType.SimpleName, false))
                    };

                    // Index 0 is the first page. A document with no pages makes this index fail,
                    // and the branch ends in the catch with nothing saved.
                    PdfDictionary page = d.Pages[0];

                    // The page's /Resources dictionary is read straight from its element
                    // dictionary. Its /XObject and /Font entries, read on the next two lines,
                    // decide whether the appearance is drawn onto the page.
                    PdfDictionary resDict = page.Elements.GetDictionary("/Resources");
                    PdfDictionary fontDict = resDict.Elements.GetDictionary("/XObject");
                    PdfDictionary fontDict2 = resDict.Elements.GetDictionary("/Font");
                    // The same first page, typed as PdfPage, because XGraphics.FromPdfPage needs a
                    // PdfPage rather than a plain dictionary.
                    PdfPage page2 = d.Pages[0];

                    // Drawing happens when the resources have no /XObject entry, or have both
                    // /XObject and /Font. A page with /XObject but no /Font passes neither test
                    // and gets no drawn appearance, but it is still signed below.
                    if (fontDict == null)
                    {
                        // The panel position is scaled by 1.5 and 5 is added to y, while width and
                        // height are used as given. For example, panel1X 100, panel1Y 40, W 120
                        // and H 50 give XRect(150, 65, 120, 50), the same values stored in
                        // options.Rectangle.
                        XRect rect = new XRect(panel1X * 1.5, panel1Y * 1.5 + 5, panel1W, panel1H);

                        // The graphics object is bound to this page, so what the handler draws is
                        // written into the page's own content.
                        XGraphics gfx = XGraphics.FromPdfPage(page2);
                        // This calls the handler instance built in options with the rectangle. The
                        // same instance later reaches the signature handler through options.
                        options.AppearanceHandler.DrawAppearance(gfx, rect);
                    }
                    else if (fontDict != null && fontDict2 != null)
                    {
                        // Same rectangle and the same drawing call as the branch above; the two
                        // branches differ only in the condition that leads to them.
                        XRect rect = new XRect(panel1X * 1.5, panel1Y * 1.5 + 5, panel1W, panel1H);

                        XGraphics gfx = XGraphics.FromPdfPage(page2);
                        options.AppearanceHandler.DrawAppearance(gfx, rect);

                    }




                    // Create the signature handler

                    PdfSignatureHandler signatureHandler = new PdfSignatureHandler(c2, null, options);

                    // Attach the signature handler to the document
                    signatureHandler.AttachToDocument(d);

                    // Save the document

                    d.Save(pdfOutput);

                }
                catch
                {

                }

            }

            else if (comboBox1 == "All The Pages")
            {

                // Two nested try blocks are used. The inner one covers only signing and saving,
                // and the outer one covers opening, building options and the page loop; both
                // discard exceptions.
                try
                {
                    string pdfOutput = textBox2;
                    PdfDocument document = PdfReader.Open(pdfOutput, PdfDocumentOpenMode.Modify);
                    // Create signature options

                    PdfSignatureOptions options = new PdfSignatureOptions
                    {
                        ContactInfo = c2.GetNameInfo(X509NameType.SimpleName, false),
                        Reason = textBox5,
                        Location = comboBox2,
                        Rectangle = new XRect(panel1X * 1.5, panel1Y * 1.5 + 5, panel1W, panel1H),
                        AppearanceHandler = new DefaultAppearanceHandler(textBox5, comboBox2, c2.GetNameInfo(X509NameType.SimpleName, false))
                    };

                    // Each page is tested and drawn on separately, so the appearance can land on
                    // some pages and not others. For example, with three pages where only the
                    // second has /XObject without /Font, pages 1 and 3 get the drawing and page 2
                    // does not.
                    for (int p = 0; p < document.PageCount; p++)
                    {
                        PdfDictionary page = document.Pages[p];


                        PdfDictionary resDict = page.Elements.GetDictionary("/Resources");
                        PdfDictionary fontDict = resDict.Elements.GetDictionary("/XObject");
                        PdfDictionary fontDict2 = resDict.Elements.GetDictionary("/Font");
                        // The PdfPage view of page p that the graphics object below needs.
                        PdfPage page2 = document.Pages[p];
                        if (fontDict == null)
                        {
                            XRect rect = new XRect(panel1X * 1.5, panel1Y * 1.5 + 5, panel1W, panel1H);

                            // A new XGraphics is created for each page, and each one is bound only
                            // to its own page.
                            XGraphics gfx = XGraphics.FromPdfPage(page2);
                            options.AppearanceHandler.DrawAppearance(gfx, rect);
                        }
                        else if (fontDict != null && fontDict2 != null)
                        {
                            XRect rect = new XRect(panel1X * 1.5, panel1Y * 1.5 + 5, panel1W, panel1H);

                            XGraphics gfx = XGraphics.FromPdfPage(page2);
                            options.AppearanceHandler.DrawAppearance(gfx, rect);

                        }
                    }
                    // Reached after every page has been handled. One signature handler covers the
                    // whole document rather than one per page.
                    try
                    {
                        PdfSignatureHandler signatureHandler = new PdfSignatureHandler(c2, null, options);
                        // Attach the signature handler to the document
                        signatureHandler.AttachToDocument(document);
                        // Save the document

                        document.Save(pdfOutput);
                    }
                    catch
                    {
                    }
                }
                catch
                {

                }

            }

            else if (comboBox1 == "Select A Page Number")
            {
                try
                {
                    string pdfOutput = textBox2;

                    PdfDocument d;
                    string filepath = textBox2;
                    // Unlike the other branches, this one first opens the file with the password
                    // from textBox9, using the overload of PdfReader.Open that takes a password
                    // string.
                    d = PdfReader.Open(filepath, textBox9);

                    bool isOwner = d.SecuritySettings.HasOwnerPermissions;
                    PdfDocumentSecurityLevel secLevel = d.SecuritySettings.DocumentSecurityLevel;

                    // The file is written back to the same path before the reopen below. The
                    // Modify-mode open therefore reads what this save produced, and that save has
                    // already happened even if a later step fails.
                    d.Save(filepath);

                    // Open the PDF document

                    pdfOutput = textBox2;

                    // This is the second open of the same path, this time without a password and
                    // in Modify mode; only this document is drawn on and signed.
                    PdfDocument document = PdfReader.Open(pdfOutput, PdfDocumentOpenMode.Modify);
                    // Create signature options

                    PdfSignatureOptions options = new PdfSignatureOptions
                    {
                        ContactInfo = c2.GetNameInfo(X509NameType.SimpleName, false),
                        Reason = textBox5,
                        Location = comboBox2,
                        Rectangle = new XRect(panel1X * 1.5, panel1Y * 1.5 + 5, panel1W, panel1H),
                        AppearanceHandler = new DefaultAppearanceHandler(textBox5, comboBox2, c2.GetNameInfo(X509NameType.SimpleName, false))
                    };

                    // textBox7 is a 1-based page number, so "3" gives l = 3 and Pages[2]. A
                    // non-numeric value makes int.Parse throw, and a number outside 1 to PageCount
                    // fails the index. Both cases end in the outer catch, after the password save
                    // above has already rewritten the file.
                    int l = int.Parse(textBox7);
                    PdfPage page2 = document.Pages[l - 1];


                    PdfDictionary page = document.Pages[l - 1];
                    PdfDictionary resDict = page.Elements.GetDictionary("/Resources");
                    PdfDictionary fontDict = resDict.Elements.GetDictionary("/XObject");
                    PdfDictionary fontDict2 = resDict.Elements.GetDictionary("/Font");
                    if (fontDict == null)
                    {
                        XRect rect = new XRect(panel1X * 1.5, panel1Y * 1.5 + 5, panel1W, panel1H);

                        XGraphics gfx = XGraphics.FromPdfPage(page2);
                        options.AppearanceHandler.DrawAppearance(gfx, rect);
                    }
                    else if (fontDict != null && fontDict2 != null)
                    {
                        XRect rect = new XRect(panel1X * 1.5, panel1Y * 1.5 + 5, panel1W, panel1H);

                        XGraphics gfx = XGraphics.FromPdfPage(page2);
                        options.AppearanceHandler.DrawAppearance(gfx, rect);

                    }

                    // Only signing and saving sit in this inner try. A failure here leaves the
                    // file as the earlier password save wrote it, plus nothing from this open.
                    try
                    {
                        PdfSignatureHandler signatureHandler = new PdfSignatureHandler(c2, null, options);

                        // Attach the signature handler to the document
                        signatureHandler.AttachToDocument(document);

                        // Save the document
                        
                        document.Save(pdfOutput);
                    }
                    catch
                    {
                    }

                }
                catch
                {

                }
            }

            else if (comboBox1 == "Last Page")
            {
                try
                {

                    string pdfOutput = textBox2;

                    PdfDocument document = PdfReader.Open(pdfOutput, PdfDocumentOpenMode.Modify);
                    // Create signature options

                    PdfSignatureOptions options = new PdfSignatureOptions
                    {
                        ContactInfo = c2.GetNameInfo(X509NameType.SimpleName, false),
                        Reason = textBox5,
                        Location = comboBox2,
                        Rectangle = new XRect(panel1X * 1.5, panel1Y * 1.5 + 5, panel1W, panel1H),
                        AppearanceHandler = new DefaultAppearanceHandler(textBox5, comboBox2, c2.GetNameInfo(X509NameType.SimpleName, false))
                    };

                    // PageCount - 1 is the index of the last page: 5 pages gives Pages[4]. An
                    // empty document gives index -1, and the branch ends in the catch.
                    int l = document.PageCount;
                    PdfPage page2 = document.Pages[l - 1];

                    PdfDictionary page = document.Pages[l - 1];
                    PdfDictionary resDict = page.Elements.GetDictionary("/Resources");
                    PdfDictionary fontDict = resDict.Elements.GetDictionary("/XObject");
                    PdfDictionary fontDict2 = resDict.Elements.GetDictionary("/Font");
                    if (fontDict == null)
                    {
                        XRect rect = new XRect(panel1X * 1.5, panel1Y * 1.5 + 5, panel1W, panel1H);

                        XGraphics gfx = XGraphics.FromPdfPage(page2);
                        options.AppearanceHandler.DrawAppearance(gfx, rect);
                    }
                    else if (fontDict != null && fontDict2 != null)
                    {
                        XRect rect = new XRect(panel1X * 1.5, panel1Y * 1.5 + 5, panel1W, panel1H);

                        XGraphics gfx = XGraphics.FromPdfPage(page2);
                        options.AppearanceHandler.DrawAppearance(gfx, rect);

                    }


                    // Create the signature handler

                    try
                    {

                        // Signs once, after the appearance has been drawn on the last page only.
                        PdfSignatureHandler signatureHandler = new PdfSignatureHandler(c2, null, options);

                        // Attach the signature handler to the document
                        signatureHandler.AttachToDocument(document);

                        // Save the document
                        document.Save(pdfOutput);
                    }
                    catch
                    {
                    }
                }
                catch
                {

                }
            }



        }

        /// <summary>
        /// Returns 1 when the document's AcroForm already holds a /SigFlags entry and 0 otherwise.
        /// The file at t is opened in Modify mode but never saved, so it is not changed. Preview2
        /// applies the same test inside its branches.
        /// </summary>
        public static int Preview3(string t)
        {
            int edit2 = 0;

            string pdfOutput = t;

            PdfDocument document = PdfReader.Open(pdfOutput, PdfDocumentOpenMode.Modify);

            // Only the presence of the key matters; its value is never read.
            if (document.AcroForm.Elements.ContainsKey("/SigFlags") == true)
            {
                edit2 = 1;
                return edit2;

            }
            else
            {
                return edit2;
            }

        }

        /// <summary>
        /// Uses the same page choices as Preview but reports the outcome. It returns 0 after a
        /// successful sign and save. It returns 1 when the checked file already has /SigFlags in
        /// its AcroForm, when a needed page has /XObject without /Font (except in "First Page"),
        /// when signing or saving throws, or when comboBox1 matches no choice. Failures outside the
        /// inner try blocks, such as opening, int.Parse or a bad page index, are not caught here
        /// and propagate to the caller.
        /// </summary>
        public static int Preview2(string comboBox1, string textBox1, string textBox2, string textBox7, X509Certificate2 c2, string textBox5, string comboBox2, int panel1X, int panel1Y, int panel1W, int panel1H)
        {
            // Starts at 0 and is left at 0 only on the success paths; every other return sets it
            // to 1 first.
            int edit = 0;

            if (comboBox1 == "First Page")
            {
                // This branch works with two paths: textBox1 is opened only to test for /SigFlags,
                // while textBox2 is drawn on, signed and saved.
                string pdfInput = textBox1;
                string pdfOutput = textBox2;

                // Open the PDF document

                PdfDocument d = PdfReader.Open(pdfInput, PdfDocumentOpenMode.Modify);
                // Both documents are open at the same time, but only document (from textBox2) is
                // ever saved.
                PdfDocument document = PdfReader.Open(pdfOutput, PdfDocumentOpenMode.Modify);

                PdfCatalog catalog = d.Catalog;
                // Returns 1 before any drawing or signing, so a marked input file leaves the
                // output file untouched.
                if (catalog.AcroForm.Elements.ContainsKey("/SigFlags") == true)
                {
                    edit = 1;
                    return edit;

                }
                else
                {


                    // Create signature options

                    PdfSignatureOptions options = new PdfSignatureOptions
                    {
                        ContactInfo = c2.GetNameInfo(X509NameType.SimpleName, false),
                        Reason = textBox5,
                        Location = comboBox2,
                        Rectangle = new XRect(panel1X * 1.5, panel1Y * 1.5 + 5, panel1W, panel1H),
                        AppearanceHandler = new DefaultAppearanceHandler(textBox5, comboBox2, c2.GetNameInfo(X509NameType.SimpleName, false))
                    };

                    // First page of the output document, not of the input opened above.
                    PdfDictionary page = document.Pages[0];

                    PdfDictionary resDict = page.Elements.GetDictionary("/Resources");
                    PdfDictionary fontDict = resDict.Elements.GetDictionary("/XObject");
                    PdfDictionary fontDict2 = resDict.Elements.GetDictionary("/Font");
                    PdfPage page2 = document.Pages[0];
                    // Unlike the other Preview2 branches, this one has no final else. A first page
                    // with /XObject but no /Font is signed without a drawn appearance and still
                    // returns 0 if saving succeeds.
                    if (fontDict == null)
                    {
                        XRect rect = new XRect(panel1X * 1.5, panel1Y * 1.5 + 5, panel1W, panel1H);

                        XGraphics gfx = XGraphics.FromPdfPage(page2);
                        options.AppearanceHandler.DrawAppearance(gfx, rect);
                    }
                    else if (fontDict != null && fontDict2 != null)
                    {
                        XRect rect = new XRect(panel1X * 1.5, panel1Y * 1.5 + 5, panel1W, panel1H);

                        XGraphics gfx = XGraphics.FromPdfPage(page2);
                        options.AppearanceHandler.DrawAppearance(gfx, rect);

                    }


                    try
                    {

                        PdfSignatureHandler signatureHandler = new PdfSignatureHandler(c2, null, options);

                        // Attach the signature handler to the document
                        signatureHandler.AttachToDocument(document);

                        // Save the document
                        document.Save(pdfOutput);
                        // 0 means the signed document was saved to textBox2.
                        return edit;
                    }
                    catch
                    {
                        // Any exception from creating the handler, attaching it or saving is
                        // turned into 1 here instead of reaching the caller.
                        edit = 1;
                        return edit;
                    }
                }
            }

            else if (comboBox1 == "All The Pages")
            {

                string pdfOutput = textBox2;

                PdfDocument document = PdfReader.Open(pdfOutput, PdfDocumentOpenMode.Modify);
                // Create signature options

                PdfSignatureOptions options = new PdfSignatureOptions
                {
                    ContactInfo = c2.GetNameInfo(X509NameType.SimpleName, false),
                    Reason = textBox5,
                    Location = comboBox2,
                    Rectangle = new XRect(panel1X * 1.5, panel1Y * 1.5 + 5, panel1W, panel1H),
                    AppearanceHandler = new DefaultAppearanceHandler(textBox5, comboBox2, c2.GetNameInfo(X509NameType.SimpleName, false))
                };



                // A marked file is left untouched and 1 is returned, as in Last Page.
                PdfCatalog catalog = document.Catalog;
                if (catalog.AcroForm.Elements.ContainsKey("/SigFlags") == true)
                {
                    edit = 1;
                    return edit;
                }
                // All drawing is done in memory before anything is saved. An early return from
                // inside this loop therefore discards the appearances already drawn on earlier
                // pages, and the file on disk stays as it was.
                for (int p = 0; p < document.PageCount; p++)
                {
                    PdfDictionary page = document.Pages[p];


                    PdfDictionary resDict = page.Elements.GetDictionary("/Resources");
                    PdfDictionary fontDict = resDict.Elements.GetDictionary("/XObject");
                    PdfDictionary fontDict2 = resDict.Elements.GetDictionary("/Font");
                    PdfPage page2 = document.Pages[p];
                    if (fontDict == null)
                    {
                        XRect rect = new XRect(panel1X * 1.5, panel1Y * 1.5 + 5, panel1W, panel1H);

                        XGraphics gfx = XGraphics.FromPdfPage(page2);
                        options.AppearanceHandler.DrawAppearance(gfx, rect);
                    }
                    else if (fontDict != null && fontDict2 != null)
                    {
                        XRect rect = new XRect(panel1X * 1.5, panel1Y * 1.5 + 5, panel1W, panel1H);

                        XGraphics gfx = XGraphics.FromPdfPage(page2);
                        options.AppearanceHandler.DrawAppearance(gfx, rect);

                    }
                    else
                    {
                        // Reached for a page with /XObject but no /Font. Both arms return 1, so
                        // one such page anywhere in the document stops the whole call before
                        // signing.
                        if (catalog.AcroForm.Elements.ContainsKey("/SigFlags") == true)
                        {
                            edit = 1;
                            return edit;

                        }
                        else
                        {
                            edit = 1;
                            return edit;
                        }
                    }
                }
                // Only reached when every page passed one of the two drawing tests.
                try
                {
                    PdfSignatureHandler signatureHandler = new PdfSignatureHandler(c2, null, options);
                    // Attach the signature handler to the document
                    signatureHandler.AttachToDocument(document);
                    // Save the document

                    document.Save(pdfOutput);
                    return edit;
                }
                catch
                {
                    // A signing or saving failure becomes 1; pages drawn in memory are not
                    // written.
                    edit = 1;
                    return edit;
                }
            }

            else if (comboBox1 == "Select A Page Number")
            {
                string pdfOutput = textBox2;

                // Open the PDF document

                PdfDocument document = PdfReader.Open(pdfOutput, PdfDocumentOpenMode.Modify);

                // Here the /SigFlags test runs before options are built, on the same file that
                // will be signed.
                PdfCatalog catalog = document.Catalog;
                if (catalog.AcroForm.Elements.ContainsKey("/SigFlags") == true)
                {
                    edit = 1;
                    return edit;
                }

                PdfSignatureOptions options = new PdfSignatureOptions
                {
                    ContactInfo = c2.GetNameInfo(X509NameType.SimpleName, false),
                    Reason = textBox5,
                    Location = comboBox2,
                    Rectangle = new XRect(panel1X * 1.5, panel1Y * 1.5 + 5, panel1W, panel1H),
                    AppearanceHandler = new DefaultAppearanceHandler(textBox5, comboBox2, c2.GetNameInfo(X509NameType.SimpleName, false))
                };

                // "2" selects Pages[1]. A parse failure or an out-of-range number throws outside
                // any try in this method, so it reaches the caller instead of becoming 1.
                int l = int.Parse(textBox7);
                PdfPage page2 = document.Pages[l - 1];


                PdfDictionary page = document.Pages[l-1];
                PdfDictionary resDict = page.Elements.GetDictionary("/Resources");
                PdfDictionary fontDict = resDict.Elements.GetDictionary("/XObject");
                PdfDictionary fontDict2 = resDict.Elements.GetDictionary("/Font");
                if (fontDict == null)
                {
                    XRect rect = new XRect(panel1X * 1.5, panel1Y * 1.5 + 5, panel1W, panel1H);

                    XGraphics gfx = XGraphics.FromPdfPage(page2);
                    options.AppearanceHandler.DrawAppearance(gfx, rect);
                }
                else if (fontDict != null && fontDict2 != null)
                {
                    XRect rect = new XRect(panel1X * 1.5, panel1Y * 1.5 + 5, panel1W, panel1H);

                    XGraphics gfx = XGraphics.FromPdfPage(page2);
                    options.AppearanceHandler.DrawAppearance(gfx, rect);

                }
                else
                {
                    // Both arms return 1 when the selected page has /XObject without /Font, so
                    // nothing is signed or saved.
                    if (catalog.AcroForm.Elements.ContainsKey("/SigFlags") == true)
                    {
                        edit = 1;
                        return edit;

                    }
                    else
                    {
                        edit = 1;
                        return edit;
                    }
                }

                try
                {
                    PdfSignatureHandler signatureHandler = new PdfSignatureHandler(c2, null, options);

                    // Attach the signature handler to the document
                    signatureHandler.AttachToDocument(document);

                    // Save the document
                    document.Save(pdfOutput);

                    // 0 after the selected page was drawn on, signed and saved.
                    return edit;
                }
                catch
                {
                    edit = 1;
                    return edit;
                }
            }

            else if (comboBox1 == "Last Page")
            {


                string pdfOutput = textBox2;

                PdfDocument document = PdfReader.Open(pdfOutput, PdfDocumentOpenMode.Modify);
                // Create signature options

                PdfSignatureOptions options = new PdfSignatureOptions
                {
                    ContactInfo = c2.GetNameInfo(X509NameType.SimpleName, false),
                    Reason = textBox5,
                    Location = comboBox2,
                    Rectangle = new XRect(panel1X * 1.5, panel1Y * 1.5 + 5, panel1W, panel1H),
                    AppearanceHandler = new DefaultAppearanceHandler(textBox5, comboBox2, c2.GetNameInfo(X509NameType.SimpleName, false))
                };

                // The last page and its resources are read before the /SigFlags test below. An
                // empty document therefore throws at the index before that test is reached, and
                // the exception goes to the caller.
                PdfCatalog catalog = document.Catalog;
                int l = document.PageCount;
                PdfPage page2 = document.Pages[l - 1];

                PdfDictionary page = document.Pages[l - 1];
                PdfDictionary resDict = page.Elements.GetDictionary("/Resources");
                PdfDictionary fontDict = resDict.Elements.GetDictionary("/XObject");
                PdfDictionary fontDict2 = resDict.Elements.GetDictionary("/Font");

                // A file already carrying /SigFlags returns 1 with nothing drawn and nothing
                // saved.
                if (catalog.AcroForm.Elements.ContainsKey("/SigFlags") == true)
                {
                    edit = 1;
                    return edit;

                }
                else
                {


                    if (fontDict == null)
                    {
                        XRect rect = new XRect(panel1X * 1.5, panel1Y * 1.5 + 5, panel1W, panel1H);

                        XGraphics gfx = XGraphics.FromPdfPage(page2);
                        options.AppearanceHandler.DrawAppearance(gfx, rect);
                    }
                    else if (fontDict != null && fontDict2 != null)
                    {
                        XRect rect = new XRect(panel1X * 1.5, panel1Y * 1.5 + 5, panel1W, panel1H);

                        XGraphics gfx = XGraphics.FromPdfPage(page2);
                        options.AppearanceHandler.DrawAppearance(gfx, rect);

                    }
                    else
                    {
                        // A last page with /XObject but no /Font returns 1 without signing.
                        edit = 1;
                        return edit;
                    }


                    try
                    {
                        PdfSignatureHandler signatureHandler = new PdfSignatureHandler(c2, null, options);
                        // Attach the signature handler to the document
                        signatureHandler.AttachToDocument(document);
                        // Save the document
                        document.Save(pdfOutput);

                        return edit;
                    }
                    catch
                    {
                        // Signing or saving failures are reported as 1 instead of being thrown.
                        edit = 1;
                        return edit;
                    }
                }

                
            }
            else
            {
                // Any comboBox1 value other than the four choices returns 1 without opening a
                // file.
                edit = 1;
                return edit;
            }
        }


        /// <summary>
        /// Signs the file at textBox2 in place for the chosen page choice, like Preview but without
        /// drawing into page content and without a password step. The page and resource lookups
        /// still run, so an empty document, a bad textBox7 or a bad page index still ends the
        /// branch in its catch before signing. The rectangle and appearance handler reach the
        /// signature only through options. It returns nothing, and every exception is discarded.
        /// </summary>
        public static void Preview4(string comboBox1, string textBox1, string textBox2, string textBox7, X509Certificate2 c2, string textBox5, string comboBox2, int panel1X, int panel1Y, int panel1W, int panel1H)
        {
            if (comboBox1 == "First Page")
            {

                try
                {

                    string pdfOutput = textBox2;

                    PdfDocument d = PdfReader.Open(pdfOutput, PdfDocumentOpenMode.Modify);

                    // Create signature options

                    PdfSignatureOptions options = new PdfSignatureOptions
                    {
                        ContactInfo = c2.GetNameInfo(X509NameType.SimpleName, false),
                        Reason = textBox5,
                        Location = comboBox2,
                        Rectangle = new XRect(panel1X * 1.5, panel1Y * 1.5 + 5, panel1W, panel1H),
                        AppearanceHandler = new DefaultAppearanceHandler(textBox5, comboBox2, c2.GetNameInfo(X509NameType.SimpleName, false))
                    };

                    // Page 0 must exist even though nothing is drawn on it here; an empty document
                    // throws at this index and the outer catch ends the call.
                    PdfDictionary page = d.Pages[0];

                    PdfDictionary resDict = page.Elements.GetDictionary("/Resources");
                    PdfDictionary fontDict = resDict.Elements.GetDictionary("/XObject");
                    PdfDictionary fontDict2 = resDict.Elements.GetDictionary("/Font");
                    PdfPage page2 = d.Pages[0];

                    if (fontDict == null)
                    {
                    }
                    else if (fontDict != null && fontDict2 != null)
                    {
                    }

                    // Create the signature handler

                    try
                    {
                        // The options carry the rectangle built from the panel values; for
                        // example, panel1X 20 and panel1Y 10 give x 30 and y 20, with width and
                        // height unchanged.
                        PdfSignatureHandler signatureHandler = new PdfSignatureHandler(c2, null, options);

                        // Attach the signature handler to the document
                        signatureHandler.AttachToDocument(d);

                        // Save the document

                        d.Save(pdfOutput);
                    }
                    catch
                    {
                    }
                }
                catch
                {

                }

            }

            else if (comboBox1 == "All The Pages")
            {

                try
                {
                    string pdfOutput = textBox2;
                    PdfDocument document = PdfReader.Open(pdfOutput, PdfDocumentOpenMode.Modify);
                    // Create signature options

                    PdfSignatureOptions options = new PdfSignatureOptions
                    {
                        ContactInfo = c2.GetNameInfo(X509NameType.SimpleName, false),
                        Reason = textBox5,
                        Location = comboBox2,
                        Rectangle = new XRect(panel1X * 1.5, panel1Y * 1.5 + 5, panel1W, panel1H),
                        AppearanceHandler = new DefaultAppearanceHandler(textBox5, comboBox2, c2.GetNameInfo(X509NameType.SimpleName, false))
                    };

                    // Visits every page without changing it, then signs the document once after
                    // the loop.
                    for (int p = 0; p < document.PageCount; p++)
                    {
                        PdfDictionary page = document.Pages[p];


                        PdfDictionary resDict = page.Elements.GetDictionary("/Resources");
                        PdfDictionary fontDict = resDict.Elements.GetDictionary("/XObject");
                        PdfDictionary fontDict2 = resDict.Elements.GetDictionary("/Font");
                        PdfPage page2 = document.Pages[p];
                        if (fontDict == null)
                        {
                        }
                        else if (fontDict != null && fontDict2 != null)
                        {
                        }
                    }
                    try
                    {
                        PdfSignatureHandler signatureHandler = new PdfSignatureHandler(c2, null, options);
                        // Attach the signature handler to the document
                        signatureHandler.AttachToDocument(document);
                        // Save the document

                        document.Save(pdfOutput);
                    }
                    catch
                    {
                    }
                }
                catch
                {

                }

            }

            else if (comboBox1 == "Select A Page Number")
            {
                try
                {
                    string pdfOutput = textBox2;

                    PdfDocument document = PdfReader.Open(pdfOutput, PdfDocumentOpenMode.Modify);

                    // Create signature options

                    PdfSignatureOptions options = new PdfSignatureOptions
                    {
                        ContactInfo = c2.GetNameInfo(X509NameType.SimpleName, false),
                        Reason = textBox5,
                        Location = comboBox2,
                        Rectangle = new XRect(panel1X * 1.5, panel1Y * 1.5 + 5, panel1W, panel1H),
                        AppearanceHandler = new DefaultAppearanceHandler(textBox5, comboBox2, c2.GetNameInfo(X509NameType.SimpleName, false))
                    };

                    // 1-based: "1" selects Pages[0]; a non-numeric value throws in int.Parse and
                    // the outer catch ends the call.
                    int l = int.Parse(textBox7);
                    PdfPage page2 = document.Pages[l - 1];


                    PdfDictionary page = document.Pages[l - 1];
                    PdfDictionary resDict = page.Elements.GetDictionary("/Resources");
                    PdfDictionary fontDict = resDict.Elements.GetDictionary("/XObject");
                    PdfDictionary fontDict2 = resDict.Elements.GetDictionary("/Font");
                    if (fontDict == null)
                    {
                    }
                    else if (fontDict != null && fontDict2 != null)
                    {
                    }

                    try
                    {
                        PdfSignatureHandler signatureHandler = new PdfSignatureHandler(c2, null, options);

                        // Attach the signature handler to the document
                        signatureHandler.AttachToDocument(document);

                        // Save the document

                        document.Save(pdfOutput);
                    }
                    catch
                    {
                    }

                }
                catch
                {

                }
            }

            else if (comboBox1 == "Last Page")
            {
                try
                {

                    string pdfOutput = textBox2;

                    PdfDocument document = PdfReader.Open(pdfOutput, PdfDocumentOpenMode.Modify);
                    // Create signature options

                    PdfSignatureOptions options = new PdfSignatureOptions
                    {
                        ContactInfo = c2.GetNameInfo(X509NameType.SimpleName, false),
                        Reason = textBox5,
                        Location = comboBox2,
                        Rectangle = new XRect(panel1X * 1.5, panel1Y * 1.5 + 5, panel1W, panel1H),
                        AppearanceHandler = new DefaultAppearanceHandler(textBox5, comboBox2, c2.GetNameInfo(X509NameType.SimpleName, false))
                    };

                    // The last page index is PageCount - 1; with no pages it becomes -1 and the
                    // branch ends in its catch.
                    int l = document.PageCount;
                    PdfPage page2 = document.Pages[l - 1];

                    PdfDictionary page = document.Pages[l - 1];
                    PdfDictionary resDict = page.Elements.GetDictionary("/Resources");
                    PdfDictionary fontDict = resDict.Elements.GetDictionary("/XObject");
                    PdfDictionary fontDict2 = resDict.Elements.GetDictionary("/Font");
                    if (fontDict == null)
                    {
                    }
                    else if (fontDict != null && fontDict2 != null)
                    {
                    }

                    try
                    {
                        PdfSignatureHandler signatureHandler = new PdfSignatureHandler(c2, null, options);
                        // Attach the signature handler to the document
                        signatureHandler.AttachToDocument(document);
                        // Save the document
                        document.Save(pdfOutput);
                    }
                    catch
                    {
                    }
                }
                catch
                {

                }
            }



        }




    }
}
