/*
 * Reads a snapshot XML file into a Directory tree. loadfromfile takes the top-level directory
 * element and recurses through it. Each element's attributes fill a Directory or File, and child
 * directory and file elements become its children in document order. The diff relies on that order
 * being name-sorted.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Globalization;

namespace foldshot
{
    internal class FoldParser
    {
        public Directory loadfromfile(FileInfo file)
        {
            XmlDocument doc = new XmlDocument();
            // Keeps the load from fetching external DTDs or entities.
            doc.XmlResolver = null;

            doc.Load(file.FullName);

            // If the root element is not named directory this is null, and the next call throws
            // NullReferenceException.
            var first = doc.SelectSingleNode("directory");

            return BuildDirectoryRecursive(first);
        }

        private Directory BuildDirectoryRecursive(XmlNode root)
        {
            Directory parent = parseDirectoryAttributes(root);

            foreach (XmlNode n in root.ChildNodes)
            {
                // Text, comments and any other element names are ignored.
                if (n.Name.Equals("directory"))
                {
                    var child = BuildDirectoryRecursive(n);
                    parent.Add(child);
                }
                if (n.Name.Equals("file"))
                {
                    var file = parseFileAttributes(n);
                    parent.Add(file);
                }
            }

            return parent;
        }

        private File parseFileAttributes(XmlNode node)
        {
            File result = new File();
            parseAttributes(result, node);
            return result;
        }

        private Directory parseDirectoryAttributes(XmlNode node)
        {
            Directory result = new Directory();
            parseAttributes(result, node);

            // Both attributes are optional; when either is absent on one side, the diff skips its
            // sort check.
            var sortAttribute = node.Attributes.GetNamedItem("sort");
            result.sort = sortAttribute != null ? sortAttribute.Value : null;

            var reverseAttribute = node.Attributes.GetNamedItem("reverse");
            result.reverse = reverseAttribute!=null ? reverseAttribute.Value : null;
            

            return result;
        }

        /// <summary>
        /// name, absolutePath, size and date are required; a missing one throws
        /// NullReferenceException, which the caller's error handler does not catch. The date
        /// must be exactly yyyyMMddTHHmmss in invariant culture, and the size must fit in UInt64.
        /// </summary>
        private void parseAttributes(File file, XmlNode node)
        {
            file.name = node.Attributes.GetNamedItem("name").Value;
            file.absolutePath = node.Attributes.GetNamedItem("absolutePath").Value;
            file.size = UInt64.Parse(node.Attributes.GetNamedItem("size").Value);
            string dt = node.Attributes.GetNamedItem("date").Value;
            file.lastModified = DateTime.ParseExact(dt, "yyyyMMddTHHmmss", CultureInfo.InvariantCulture);
        }


    }
}
