/*
 * Stores a key string in a small XML file, reads it back, and turns configured key-file names into
 * full paths. WriteKeyFile puts the key in a CDATA section inside a Key element under a KeyFile
 * root. ReadKeyFile expects that same layout, with the declaration first. ResolveKeyFile maps '@'
 * names to the application startup folder and '~/' names to the web root, or, when there is no web
 * request, to the folder above the assembly's.
 */
using System;
using System.Reflection;
using System.IO;
using System.Xml;
using System.Web;
using System.Windows.Forms;

namespace FENVOZO.Lib.SingleSignOn {
    public class MediumTrustSecurity {
        public static void WriteKeyFile(string path, string key) {
            XmlDocument doc = new XmlDocument();
            // The declaration names utf-16, and XmlDocument.Save on a stream writes in the
            // encoding the declaration names.
            doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-16", null));
            XmlElement keyFile = doc.CreateElement("KeyFile");
            doc.AppendChild(keyFile);

            XmlElement keyElm = doc.CreateElement("Key");
            XmlCDataSection cdata = doc.CreateCDataSection(key);
            keyFile.AppendChild(keyElm);
            keyElm.AppendChild(cdata);

            // FileMode.Create replaces any existing file at path.
            using (FileStream fstm = new FileStream(path, FileMode.Create)) {
                doc.Save(fstm);
                fstm.Flush();
                fstm.Close();
            }
        }

        public static string ReadKeyFile(string path) {
            string key = string.Empty;
            try {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                using (FileStream fstm = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)) {
                    doc.Load(fstm);
                    fstm.Close();
                }
                // Child 0 is the XML declaration and child 1 the KeyFile root; the root's first
                // child is Key, whose InnerText is the CDATA text.
                key = doc.ChildNodes[1].FirstChild.InnerText;
            }
            catch (IOException ioe) {
                throw new ApplicationException("Cannot read local key file.\r\n" + ioe.Message, ioe);
            }
            catch (ArgumentNullException ane) {
                throw new ApplicationException("No keyfile name was supplied.\r\n" + ane.Message, ane);
            }

            return key;
        }

        public static string ResolveKeyFile(string filename) {

            if (filename != null) {
                if (filename.StartsWith("@")) {
                    // Replace drops every '@', not only the leading one; for example '@sso.xkey'
                    // becomes the startup folder plus 'sso.xkey'.
                    filename = Path.Combine(
                        Application.StartupPath.TrimEnd(Path.DirectorySeparatorChar),
                        filename.Replace("@", ""));
                }
                else if (filename.StartsWith("~/")) {
                    if (HttpContext.Current != null) filename = HttpContext.Current.Server.MapPath(filename);
                    else {
                        var asm = Assembly.GetExecutingAssembly();
                        var uri = new Uri(asm.CodeBase);
                        // The two GetDirectoryName calls climb from the assembly file to its
                        // folder's parent, so C:\app\bin\Lib.dll gives C:\app.
                        var dir = Path.GetDirectoryName(Path.GetDirectoryName(uri.LocalPath));
                        filename = Path.Combine(dir, filename.Replace("~/", ""));
                    }
                }
            }

            return filename;
        }

    }
}
