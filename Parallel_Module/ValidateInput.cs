/*
 * Three independent file checks that each return a bool and share no state: a certificate readable
 * from the file's signature, a strong-name public key token, and a reparse-point attribute.
 */
using System;
using System.Reflection;
using System.IO;
using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;
using System.IO.Compression;
using System.IO.IsolatedStorage;

namespace Parallel_Module
{
    public static class ValidateInput
    {
        #region Digital Certificate

        public static bool ValidateDigCert(string sFile)
        {
            try
            {
                if (File.Exists(sFile))
                {
                    // An unsigned or unreadable file makes this throw, and the catch turns that
                    // into false.
                    var cert = X509Certificate.CreateFromSignedFile(sFile);
                    if (cert != null)
                    {
                        return true;
                        
                    }
                    return false;
                }

                return false;

            }
            catch
            {
                return false;
            }
        }

        #endregion

        #region Strong Name

        public static bool ValidateStrongName(string sFile)
        {
            try
            {
                if (File.Exists(sFile))
                {
                    // A non-assembly throws and yields false; an assembly without a strong name
                    // gives an empty token array, which converts to an empty string and so also
                    // yields false.
                    var token = BitConverter.ToString(AssemblyName.GetAssemblyName(sFile).GetPublicKeyToken());
                    if (!string.IsNullOrEmpty(token))
                    {
                        return true;
                    }
                    return false;
                }

                return false;
            }
            catch
            {
                return false;
            }
        }

        #endregion

        #region SymLink

        public static bool ValidateSymLink(string sFile)
        {
            // Built outside the try, so a null or malformed path throws to the caller instead of
            // showing the message.
            FileInfo SymLinkfile = new System.IO.FileInfo(sFile);
            bool isSymLink = false;
            try
            {
                if (!File.Exists(sFile))
                {
                    // A missing file goes to the catch, so the user sees the message and the
                    // method returns false.
                    throw new Exception("File " + sFile + " does not exist..!!..");
                }

                isSymLink = (SymLinkfile.Attributes.HasFlag(FileAttributes.ReparsePoint));
            }

            catch (Exception)
            {
                MessageBox.Show("File " + sFile + " Attributes could not be read..!!..");
            }

            return isSymLink;

        }

        #endregion
    }
}
