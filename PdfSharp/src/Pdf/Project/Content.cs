using System;
using System.Windows.Forms;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Drawing.Layout;
using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
namespace PdfSharp.Pdf.Project
{
    public class Content
    {
        /// <summary>
        /// Replaces every ".pdf" in the path, e.g. "C:\\doc\\a.pdf" becomes "C:\\doc\\asigned.pdf".
        /// </summary>
        public static string text_remove(string s1)  //Deleting ".pdf" and adding "signed.pdf" String
        {
            string s2 = s1.Replace(".pdf", "signed.pdf");
            return s2;
        }

        /// <summary>
        /// Returns the extension with its dot, taken from the last '.', e.g. "C:\\doc\\a.pdf" gives
        /// ".pdf". The path must have a '\\' before that dot.
        /// </summary>
        public static string change(string s1)
        {
            string originalfilename="", filepath="";
            int count = s1.Length - 1;
            bool c;
            
            c = s1.Contains(".");
            while (s1[count] != '.')
            {

                originalfilename = s1[count].ToString() + originalfilename;
                count--;
            }
            originalfilename = s1[count].ToString() + originalfilename;
            count--;
            while (s1[count] != '\\')
            {
                filepath = s1[count].ToString() + filepath;
                count--;
            }
            return originalfilename;
            
        }
        /// <summary>
        /// Returns the file name without its extension, between the last '\\' and the last '.',
        /// e.g. "C:\\doc\\a.pdf" gives "a".
        /// </summary>
        public static string changetwice(string s1)
        {
            string originalfilename = "", filepath = "";
            int count = s1.Length - 1;
            bool c;

            c = s1.Contains(".");
            while (s1[count] != '.')
            {

                originalfilename = s1[count].ToString() + originalfilename;
                count--;
            }
            originalfilename = s1[count].ToString() + originalfilename;
            count--;
            while (s1[count] != '\\')
            {
                filepath = s1[count].ToString() + filepath;
                count--;
            }
            return filepath;
        }
        public static int Straight(int x)
        {
            return x;
        }
        public static int StraightTwice(int x)
        {
            return x;
        }
        public static int stringdelete()
        {
            return 0;
        }

        /// <summary>
        /// s1 must be exactly "Local Machine" or "Current User". Any other value, or closing the
        /// dialog without a pick, returns an empty certificate with no key.
        /// </summary>
        public static X509Certificate2 Validate(string s1)
        /*  Validation of Certificate yet it is not Full validation as Validation are so 
         * complex so through this code you validate certificate only for time .
         */
        {
            X509Certificate2 x = new X509Certificate2();
            if (s1 == "Local Machine")
            {
                X509Store st = new X509Store(StoreName.My, StoreLocation.LocalMachine); // define the store where certificates are stored
                st.Open(OpenFlags.ReadOnly | OpenFlags.OpenExistingOnly); //open the previous store
                X509Certificate2Collection cert = st.Certificates;
                /* according the valid time criteria like one which is out of date shouldn't be
                 * listed in cert collection.
                 */

                X509Certificate2Collection collection;
                // Filters by validity period only: validOnly false skips chain and revocation
                // checks.
                collection = cert.Find(X509FindType.FindByTimeValid, DateTime.Now, false);

                X509Certificate2Collection selectcollection = X509Certificate2UI.SelectFromCollection(collection, "Test Certificate Select", "Select a certificate from the following list to get information on that certificate", X509SelectionFlag.MultiSelection);

                // Several certificates may be selected, but only the first one is used.
                if (selectcollection.Count > 0)
                    x = new X509Certificate2(selectcollection[0]);
                return x;

            }
            else if (s1 == "Current User")
            {
                X509Store st = new X509Store(StoreName.My, StoreLocation.CurrentUser); // define the store where certificates are stored
                st.Open(OpenFlags.ReadOnly | OpenFlags.OpenExistingOnly); //open the previous store
                X509Certificate2Collection cert = st.Certificates;
                /* according the valid time criteria like one which is out of date shouldn't be
                 * listed in cert collection.
                 */

                X509Certificate2Collection collection;
                collection = cert.Find(X509FindType.FindByTimeValid, DateTime.Now, false);

                X509Certificate2Collection selectcollection = X509Certificate2UI.SelectFromCollection(collection, "Test Certificate Select", "Select a certificate from the following list to get information on that certificate", X509SelectionFlag.MultiSelection);

                if (selectcollection.Count > 0)
                    x = new X509Certificate2(selectcollection[0]);
                return x;

            }
            return x;
           
        }

      
       

    }
}
