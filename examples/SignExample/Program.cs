using System;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using PdfSharp.Pdf.Project;

namespace SignExample
{
    /// <summary>
    /// Signs a copy of a PDF: picks a certificate from the "Current User" store, copies INPUT to
    /// INPUTsigned.pdf, and stamps and signs the copy unless it is signed already.
    /// </summary>
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length < 5)
            {
                Console.WriteLine("usage: SignExample.exe INPUT.pdf MODE PAGE REASON LOCATION");
                Console.WriteLine("MODE: \"First Page\", \"Last Page\", \"All The Pages\" or \"Select A Page Number\"");
                return 2;
            }
            string input = Path.GetFullPath(args[0]);
            // Only the file name is changed: text_remove replaces every ".pdf" in what it is given,
            // folders too, and leaves a name without a lower-case ".pdf" as it is. Copying a file
            // onto itself empties it under Mono, so such a name is refused.
            string output = Path.Combine(Path.GetDirectoryName(input), Content.text_remove(Path.GetFileName(input)));
            if (output == input)
            {
                Console.WriteLine("INPUT must end in \".pdf\".");
                return 2;
            }
            X509Certificate2 certificate;
            try
            {
                certificate = Content.Validate("Current User");
            }
            catch (CryptographicException e)
            {
                // Validate opens the store with OpenExistingOnly: under Mono a user without a
                // certificate has no "My" store yet.
                Console.WriteLine("No certificate store: " + e.Message);
                return 1;
            }
            // An empty certificate (dialog cancelled) has no handle, and its HasPrivateKey throws.
            if (certificate.Handle == IntPtr.Zero || !certificate.HasPrivateKey)
            {
                Console.WriteLine("No certificate with a private key was picked.");
                return 1;
            }
            File.Copy(input, output, true);
            if (Context.Preview3(output) == 1)
            {
                Console.WriteLine("Already signed: " + output);
                return 1;
            }
            int result = Context.Preview2(args[1], input, output, args[2], certificate, args[3], args[4], 20, 20, 200, 60);
            Console.WriteLine(result == 0 ? "Signed: " + output : "Not signed: the file is signed already, the page was refused or signing failed.");
            return result;
        }
    }
}
