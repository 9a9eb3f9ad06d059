/*
 * A snapshot folder: a File that also holds child folder and file lists, which the parser fills
 * through the Add overloads. It also keeps the sort and reverse strings read from the snapshot,
 * which the diff checks before it pairs children by name.
 */
using System;
using System.Collections.Generic;

namespace foldshot
{
    [Serializable]
    public class Directory : File, ICloneable
    {
        public Directory()
            : base()
        {
            InnerDirectories = new List<Directory>();
            InnerFiles = new List<File>();
        }
        
        public void Add(Directory dir) { InnerDirectories.Add(dir); }
        public List<Directory> InnerDirectories { get; set; }
        
        public void Add(File dir) { InnerFiles.Add(dir); }
        public List<File> InnerFiles { get; set; }


        public String sort { get; set; }
        public String reverse { get; set; }

        public override object Clone()
        {            
            // MemberwiseClone is shallow, so the clone shares the same child lists as the
            // original.
            return MemberwiseClone();
        }

        public override bool IsDirectory
        {
            get
            {
                return true;
            }
        }

        public override Directory asDirectory()
        {
            return this;
        }
    }
}
