/*
 * One entry read from a snapshot, with its name, modification time, byte size and path.
 * IsDirectory and asDirectory let callers switch to Directory without a cast.
 */
using System;

namespace foldshot
{
    [Serializable]
    public class File : ICloneable
    {
        public String name { get; set; }
        public DateTime lastModified { get; set; }
        public ulong size { get; set; }
        public String absolutePath { get; set; }

        public virtual bool IsDirectory { get { return false; } }
        public virtual Directory asDirectory() { return null; }

        public virtual object Clone()
        {
            return MemberwiseClone();
        }
    }
}
