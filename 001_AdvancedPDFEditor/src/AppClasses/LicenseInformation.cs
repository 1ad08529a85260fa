/*
 * Encrypts an Aspose license file with a byte-wise XOR and later decrypts it to license the Aspose
 * libraries. EncryptDecryptLicense() runs from fixed paths. It draws a random key as long as the
 * license, writes the encrypted file, then checks it by decrypting and licensing Aspose.Pdf. At
 * startup SetLicenseAspose XORs the resource bytes with the Base64 key from GetDecryptKey and
 * passes one rewound stream to nine licensing classes.
 */
using Aspose.Pdf;
using System;
using System.IO;
using System.Security.Cryptography;
using System.Security;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Text;
using AdvancedPDFEditor.Properties;
using System.Windows;
using Aspose.Words;
using Aspose.Cells;
using Aspose.Html;
using Aspose.CAD;
using Aspose.Imaging;
using Aspose.Slides;
using Aspose.Page;
using Aspose.Svg;

namespace AdvancedPDFEditor.AppClasses
{
    internal class LicenseInformation
    {
        private static string DecryptKey = GetDecryptKey();

        public static void EncryptDecryptLicense()
        {
            string encryptKey = @"d:\code\EncryptedLicense.txt";

            byte[] key;///Generated your own key

            byte[] licBytes = File.ReadAllBytes(@"d:\code\Aspose.Total.NET.lic");

            //Get Random key
            key = GenerateKey(licBytes.Length);
            // Base64 text of the random key, the same form SetLicenseAspose decodes from
            // GetDecryptKey to rebuild the key.
            string base64 = Convert.ToBase64String(key, 0, key.Length);
            File.WriteAllBytes(encryptKey, EncryptDecryptLicense(licBytes, key));

            // XORing the encrypted file with the same key restores the original license bytes for
            // the check below.
            byte[] EncrptedSign = EncryptDecryptLicense(File.ReadAllBytes(encryptKey), key);
            MemoryStream ms = new MemoryStream(EncrptedSign);

            //Apply license
            Aspose.Pdf.License license = new Aspose.Pdf.License();
            license.SetLicense(ms);

            ms.Position = 0;


        }

        public static void SetLicenseAspose()
        {

            byte[] EncrptedSign = null;
            byte[] licBytes = null;
            byte[] key;///Generated your own key





            try
            {
                licBytes = AdvancedPDFEditor.Properties.Resources.asplic;
                // The decoded key must be at least as long as the resource bytes. A shorter key,
                // or text that isn't Base64, throws and the catch logs it.
                key = Convert.FromBase64String(GetDecryptKey());
                if (licBytes != null) EncrptedSign = EncryptDecryptLicense(licBytes, key);

                // Null only when the resource was null, since the XOR step otherwise returns an
                // array. The app then closes.
                if (EncrptedSign == null)
                {
                    global::System.Windows.MessageBox.Show("Incorrect Installation, Please install again");
                    System.Environment.Exit(0);
                }
                else
                {
                    MemoryStream msEPDF = new System.IO.MemoryStream(EncrptedSign);

                    ///PDF license init
                    Aspose.Pdf.License license = new Aspose.Pdf.License();

                    // Each SetLicense reads the stream forward, so Position goes back to 0 before
                    // the next product reads the same bytes.
                    license.SetLicense(msEPDF);
                    msEPDF.Position = 0;
                    Aspose.Words.License lic = new Aspose.Words.License();
                    lic.SetLicense(msEPDF);
                    msEPDF.Position = 0;
                    Aspose.Cells.License lisCells = new Aspose.Cells.License();
                    lisCells.SetLicense(msEPDF);
                    msEPDF.Position = 0;
                    Aspose.Slides.License lisslides = new Aspose.Slides.License();
                    lisslides.SetLicense(msEPDF);
                    msEPDF.Position = 0;
                    Aspose.Page.License lisPage = new Aspose.Page.License();
                    lisPage.SetLicense(msEPDF);
                    msEPDF.Position = 0;
                    Aspose.Html.License lisHTML = new Aspose.Html.License();
                    lisHTML.SetLicense(msEPDF);
                    msEPDF.Position = 0;
                    Aspose.Svg.License lisSVG = new Aspose.Svg.License();
                    lisSVG.SetLicense(msEPDF);
                    msEPDF.Position = 0;
                    Aspose.CAD.License lisCAD = new Aspose.CAD.License();
                    lisCAD.SetLicense(msEPDF);
                    msEPDF.Position = 0;
                    Aspose.Imaging.License lisImg = new Aspose.Imaging.License();
                    lisImg.SetLicense(msEPDF);
                }
            }            
            catch (Exception e)
            {
                
                // The method name, the exception and true go to
                // cGlobalSettings.cLogger_0.method_16 instead of being rethrown, so startup
                // continues.
                cGlobalSettings.cLogger_0.method_16("SetLicenseAspose", e, true);
            }
            finally
            {
                licBytes = null;
                key = null;
                EncrptedSign = null;
               
            }

        }

        /// <summary>
        /// XORs each byte with the key byte at the same index. Because XOR undoes itself, one call
        /// both encrypts and decrypts: 0x5A ^ 0x3C = 0x66, and 0x66 ^ 0x3C = 0x5A. An empty
        /// licBytes gives an empty array.
        /// </summary>
        public static byte[] EncryptDecryptLicense(object licBytes, object key)
        {
            byte[] EncrptedSign = new byte[((byte[])(licBytes)).Length];
            for (int i = 0; i < ((byte[])(licBytes)).Length; i++)
                EncrptedSign[i] = Convert.ToByte(((byte[])(licBytes))[i] ^ ((byte[])(key))[i]);

            return EncrptedSign;
        }

        private static byte[] GenerateKey(int size)
        {
            // Fills size bytes from the cryptographic random generator, so size 0 gives an empty
            // key.
            using (
            RandomNumberGenerator rng = RandomNumberGenerator.Create())
            {
                byte[] key = new byte[size];
                rng.GetBytes(key);
                return key;
            }
        }

        public static string GetDecryptKey()
        {
            return "LICENSE_DECRYPT_KEY_PLACEHOLDER";
        }
}
}
