using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace PdfSharp.Pdf.Security
{
    /// <summary>
    /// The standard security handler of ISO 32000-1 §7.6.3 and ISO 32000-2 §7.6.4: checks a password
    /// against the /Encrypt dictionary, derives the file key, and decrypts strings and streams with
    /// RC4 (revisions 2 to 4), AES-128 (revision 4) or AES-256 (revisions 5 and 6).
    /// </summary>
    internal sealed class PdfStandardSecurityHandler
    {
        static readonly byte[] Padding =
        {
            0x28, 0xBF, 0x4E, 0x5E, 0x4E, 0x75, 0x8A, 0x41, 0x64, 0x00, 0x4E, 0x56, 0xFF, 0xFA, 0x01, 0x08,
            0x2E, 0x2E, 0x00, 0xB6, 0xD0, 0x68, 0x3E, 0x80, 0x2F, 0x0C, 0xA9, 0xFE, 0x64, 0x53, 0x69, 0x7A,
        };

        static readonly byte[] AesSalt = { 0x73, 0x41, 0x6C, 0x54 };

        readonly int revision, keyLength, permissions;
        readonly byte[] ownerValue, userValue, documentId, key;
        readonly bool encryptMetadata;
        readonly PdfDictionary cryptFilters;

        // The crypt filter methods (/CFM) for strings and streams: /V2, /AESV2, /AESV3 or /None.
        readonly string stringMethod, streamMethod;

        /// <summary>
        /// Checks password as the owner and as the user password and derives the file key; throws
        /// InvalidOperationException when it is neither.
        /// </summary>
        public PdfStandardSecurityHandler(PdfDictionary encrypt, byte[] documentId, string password)
        {
            string filter = encrypt.Elements.GetName("/Filter");
            if (filter != "/Standard")
                throw new NotSupportedException("The security handler " + filter + " is not supported.");
            int version = encrypt.Elements.GetInteger("/V");
            revision = encrypt.Elements.GetInteger("/R");
            permissions = encrypt.Elements.GetInteger("/P");
            encryptMetadata = !(encrypt.Elements["/EncryptMetadata"] is PdfBoolean flag) || flag.Value;
            cryptFilters = encrypt.Elements.GetDictionary("/CF");
            this.documentId = documentId ?? new byte[0];
            if (version == 1 || version == 2)
                stringMethod = streamMethod = "/V2";
            else if (version == 4 || version == 5)
            {
                stringMethod = FilterMethod(encrypt.Elements.GetName("/StrF"));
                streamMethod = FilterMethod(encrypt.Elements.GetName("/StmF"));
            }
            else
                throw new NotSupportedException("Encryption version /V " + version + " is not supported.");

            int valueLength = revision >= 5 ? 48 : 32;
            ownerValue = Slice((encrypt.Elements["/O"] as PdfString)?.Bytes, 0, valueLength);
            userValue = Slice((encrypt.Elements["/U"] as PdfString)?.Bytes, 0, valueLength);
            if (revision >= 5)
            {
                byte[] utf8 = Slice(Encoding.UTF8.GetBytes(password), 0, 127);
                if (Hash(utf8, Slice(ownerValue, 32, 8), userValue).SequenceEqual(Slice(ownerValue, 0, 32)))
                {
                    HasOwnerPermissions = true;
                    key = UnwrapKey(Hash(utf8, Slice(ownerValue, 40, 8), userValue), encrypt, "/OE");
                }
                else if (Hash(utf8, Slice(userValue, 32, 8), new byte[0]).SequenceEqual(Slice(userValue, 0, 32)))
                    key = UnwrapKey(Hash(utf8, Slice(userValue, 40, 8), new byte[0]), encrypt, "/UE");
                DocumentSecurityLevel = PdfDocumentSecurityLevel.Encrypted256BitAes;
            }
            else
            {
                int bits = encrypt.Elements.ContainsKey("/Length") ? encrypt.Elements.GetInteger("/Length") : version == 4 ? 128 : 40;
                keyLength = revision == 2 ? 5 : Math.Max(5, Math.Min(16, bits / 8));
                byte[] padded = Pad(password);
                key = CheckUserPassword(RecoverUserPassword(padded));
                HasOwnerPermissions = key != null;
                key = key ?? CheckUserPassword(padded);
                DocumentSecurityLevel = keyLength == 5 ? PdfDocumentSecurityLevel.Encrypted40Bit
                    : streamMethod == "/AESV2" || stringMethod == "/AESV2" ? PdfDocumentSecurityLevel.Encrypted128BitAes
                    : PdfDocumentSecurityLevel.Encrypted128Bit;
            }
            if (key == null)
                throw new InvalidOperationException("The password is wrong: it is neither the user nor the owner password of the document.");
        }

        /// <summary>
        /// True when the document was opened with its owner password.
        /// </summary>
        public bool HasOwnerPermissions { get; }

        public PdfDocumentSecurityLevel DocumentSecurityLevel { get; }

        /// <summary>
        /// Decrypts in place the strings and the stream within item, an indirect object as read. A
        /// cross-reference stream, the /Contents of a signature and, with /EncryptMetadata false,
        /// metadata streams stay as they are.
        /// </summary>
        public void DecryptObject(PdfItem item, int objectNumber, int generation)
        {
            if (item is PdfString text)
                text.Bytes = Decrypt(text.Bytes, stringMethod, objectNumber, generation);
            else if (item is PdfArray array)
            {
                foreach (PdfItem element in array.Elements)
                    DecryptObject(element, objectNumber, generation);
            }
            else if (item is PdfDictionary dict)
            {
                string type = dict.Elements.GetName("/Type");
                foreach (string name in dict.Elements.Keys)
                {
                    if (name != "/Contents" || (type != "/Sig" && type != "/DocTimeStamp"))
                        DecryptObject(dict.Elements[name], objectNumber, generation);
                }
                if (dict.Stream != null && type != "/XRef" && (encryptMetadata || type != "/Metadata"))
                    dict.Stream = Decrypt(dict.Stream, StreamMethod(dict), objectNumber, generation);
            }
        }

        /// <summary>
        /// Gives the method (/CFM) of a named crypt filter; /Identity and a missing name mean none.
        /// </summary>
        string FilterMethod(string name)
        {
            if (name == null || name == "/Identity")
                return "/None";
            string method = cryptFilters?.Elements.GetDictionary(name)?.Elements.GetName("/CFM") ?? "/None";
            if (method != "/None" && method != "/V2" && method != "/AESV2" && method != "/AESV3")
                throw new NotSupportedException("The crypt filter method " + method + " is not supported.");
            return method;
        }

        /// <summary>
        /// Gives the method for a stream: the /StmF one, unless its first filter is /Crypt, which
        /// names its own crypt filter in /DecodeParms (by default /Identity).
        /// </summary>
        string StreamMethod(PdfDictionary dict)
        {
            PdfItem filter = dict.Elements["/Filter"], parms = dict.Elements["/DecodeParms"];
            if (filter is PdfArray filters)
            {
                filter = filters.Elements.FirstOrDefault();
                parms = parms is PdfArray parmsArray ? parmsArray.Elements.FirstOrDefault() : parms;
            }
            if ((filter as PdfName)?.Value != "/Crypt")
                return streamMethod;
            return FilterMethod((parms as PdfDictionary)?.Elements.GetName("/Name") ?? "/Identity");
        }

        byte[] Decrypt(byte[] data, string method, int objectNumber, int generation)
        {
            if (method == "/None")
                return data;
            if (method == "/AESV3")
                return AesDecrypt(key, data);
            // Algorithm 1: the object key hashes the file key with the object number and generation.
            byte[] objectKey = Slice(Md5(key, new[] { (byte)objectNumber, (byte)(objectNumber >> 8), (byte)(objectNumber >> 16),
                (byte)generation, (byte)(generation >> 8) }, method == "/AESV2" ? AesSalt : new byte[0]), 0, Math.Min(key.Length + 5, 16));
            return method == "/V2" ? Rc4(objectKey, data) : AesDecrypt(objectKey, data);
        }

        /// <summary>
        /// Algorithm 7: derives the RC4 key from the (padded) owner password and decrypts /O with it,
        /// which gives the padded user password.
        /// </summary>
        byte[] RecoverUserPassword(byte[] paddedOwner)
        {
            byte[] hash = Md5(paddedOwner);
            for (int i = 0; revision >= 3 && i < 50; i++)
                hash = Md5(hash);
            byte[] rc4Key = Slice(hash, 0, keyLength);
            if (revision == 2)
                return Rc4(rc4Key, ownerValue);
            byte[] result = ownerValue;
            for (int i = 19; i >= 0; i--)
                result = Rc4(rc4Key.Select(b => (byte)(b ^ i)).ToArray(), result);
            return result;
        }

        /// <summary>
        /// Algorithms 2, 4 and 5: computes the file key for a padded user password and gives it when
        /// it reproduces /U (the first 16 bytes from revision 3 on), else null.
        /// </summary>
        byte[] CheckUserPassword(byte[] padded)
        {
            byte[] p = { (byte)permissions, (byte)(permissions >> 8), (byte)(permissions >> 16), (byte)(permissions >> 24) };
            byte[] noMetadata = revision >= 4 && !encryptMetadata ? new byte[] { 0xFF, 0xFF, 0xFF, 0xFF } : new byte[0];
            byte[] hash = Md5(padded, ownerValue, p, documentId, noMetadata);
            for (int i = 0; revision >= 3 && i < 50; i++)
                hash = Md5(Slice(hash, 0, keyLength));
            byte[] fileKey = Slice(hash, 0, keyLength);
            if (revision == 2)
                return Rc4(fileKey, Padding).SequenceEqual(userValue) ? fileKey : null;
            byte[] check = Md5(Padding, documentId);
            for (int i = 0; i < 20; i++)
                check = Rc4(fileKey.Select(b => (byte)(b ^ i)).ToArray(), check);
            return check.SequenceEqual(Slice(userValue, 0, 16)) ? fileKey : null;
        }

        /// <summary>
        /// Algorithm 2.B (revision 6) or plain SHA-256 (revision 5) of password, salt and the 48-byte
        /// /U value (empty for the user password).
        /// </summary>
        byte[] Hash(byte[] password, byte[] salt, byte[] userKey)
        {
            byte[] k;
            using (SHA256 sha = SHA256.Create())
                k = sha.ComputeHash(Concat(password, salt, userKey));
            if (revision == 5)
                return k;
            byte[] e = null;
            for (int round = 0; round < 64 || e[e.Length - 1] > round - 32; round++)
            {
                byte[] block = Concat(password, k, userKey);
                byte[] k1 = Concat(Enumerable.Repeat(block, 64).ToArray());
                e = AesCbc(true, Slice(k, 0, 16), Slice(k, 16, 16), k1, 0, k1.Length);
                // The first 16 bytes as a big-endian number modulo 3: 256 leaves 1 modulo 3.
                int choice = e.Take(16).Sum(b => b) % 3;
                using (HashAlgorithm next = choice == 0 ? SHA256.Create() : choice == 1 ? (HashAlgorithm)SHA384.Create() : SHA512.Create())
                    k = next.ComputeHash(e);
            }
            return Slice(k, 0, 32);
        }

        /// <summary>
        /// Decrypts /UE or /OE (AES-256, no padding, a zero IV) with the intermediate key to the file key.
        /// </summary>
        static byte[] UnwrapKey(byte[] intermediate, PdfDictionary encrypt, string entry)
        {
            byte[] wrapped = Slice((encrypt.Elements[entry] as PdfString)?.Bytes, 0, 32);
            return AesCbc(false, intermediate, new byte[16], wrapped, 0, wrapped.Length / 16 * 16);
        }

        /// <summary>
        /// Decrypts an AES string or stream: a 16-byte IV, then CBC blocks whose PKCS#7 padding is removed.
        /// </summary>
        static byte[] AesDecrypt(byte[] aesKey, byte[] data)
        {
            int count = (data.Length - 16) / 16 * 16;
            if (count <= 0)
                return new byte[0];
            byte[] plain = AesCbc(false, aesKey, Slice(data, 0, 16), data, 16, count);
            int pad = plain[plain.Length - 1];
            return pad >= 1 && pad <= 16 ? Slice(plain, 0, plain.Length - pad) : plain;
        }

        static byte[] AesCbc(bool encrypt, byte[] aesKey, byte[] iv, byte[] data, int offset, int count)
        {
            using (Aes aes = Aes.Create())
            {
                aes.Mode = CipherMode.CBC;
                aes.Padding = PaddingMode.None;
                using (ICryptoTransform transform = encrypt ? aes.CreateEncryptor(aesKey, iv) : aes.CreateDecryptor(aesKey, iv))
                    return transform.TransformFinalBlock(data, offset, count);
            }
        }

        static byte[] Rc4(byte[] rc4Key, byte[] data)
        {
            byte[] s = Enumerable.Range(0, 256).Select(i => (byte)i).ToArray();
            for (int i = 0, j = 0; i < 256; i++)
            {
                j = (j + s[i] + rc4Key[i % rc4Key.Length]) & 255;
                byte t = s[i]; s[i] = s[j]; s[j] = t;
            }
            byte[] result = new byte[data.Length];
            for (int n = 0, i = 0, j = 0; n < data.Length; n++)
            {
                i = (i + 1) & 255;
                j = (j + s[i]) & 255;
                byte t = s[i]; s[i] = s[j]; s[j] = t;
                result[n] = (byte)(data[n] ^ s[(s[i] + s[j]) & 255]);
            }
            return result;
        }

        /// <summary>
        /// A revision 2 to 4 password: its Latin-1 bytes, cut or completed to 32 with the standard padding.
        /// </summary>
        static byte[] Pad(string password)
        {
            byte[] bytes = Slice(Encoding.GetEncoding(28591).GetBytes(password), 0, 32);
            return Concat(bytes, Slice(Padding, 0, 32 - bytes.Length));
        }

        static byte[] Md5(params byte[][] parts)
        {
            using (MD5 md5 = MD5.Create())
                return md5.ComputeHash(Concat(parts));
        }

        static byte[] Concat(params byte[][] parts)
        {
            return parts.SelectMany(part => part).ToArray();
        }

        /// <summary>
        /// Up to count bytes of data from start; fewer when data is shorter, none when it is null.
        /// </summary>
        static byte[] Slice(byte[] data, int start, int count)
        {
            return (data ?? new byte[0]).Skip(start).Take(count).ToArray();
        }
    }
}
