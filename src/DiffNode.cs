/*
 * Holds the result of comparing two directory trees. Each node pairs the entry from side A with
 * the entry from side B and records a comparison state. A directory node holds lists of child
 * directory nodes and child file nodes. These lists can be set directly. Once a loader is
 * assigned, they are instead filled on first read by a function that takes A and B and returns
 * both lists together.
 */
using System;
using System.Collections.Generic;

namespace foldshot
{
    /// <summary>
    /// One compared entry: A and B are the entry on side A and on side B, the same object for an
    /// entry present on one side only.
    /// </summary>
    public class DiffNode<T>
    {
        public T A { get; set; }
        public T B { get; set; }
        public DiffState State { get; set; }
    }
    public class FileDiffNode : DiffNode<File>
    {
    }
    public class DirectoryDiffNode : DiffNode<Directory>
    {

        private List<FileDiffNode> innerFileNodes;
        
        private bool lazyloading = false;

        private Func<Directory, Directory, Tuple<List<DirectoryDiffNode>, List<FileDiffNode>>> lazyloader;
        /// <summary>
        /// Assigning a loader drops the cached file list and switches the node to lazy filling, so
        /// the next read of the file list calls the loader.
        /// </summary>
        public Func<Directory, Directory, Tuple<List<DirectoryDiffNode>, List<FileDiffNode>>> LazyLoader
        {
            get
            {
                return lazyloader;
            }
            set
            {
                innerFileNodes = null;
                lazyloading = true;
                lazyloader = value;
            }
        }

        public List<FileDiffNode> InnerFileNodes { get{ 
            if(innerFileNodes==null && lazyloading)
            {
                    // One loader call fills both lists, so reading either property first also
                    // fills the other, and the other getter then skips its own call. If the loader
                    // returns a null list, the next read of that property calls the loader again.
                    var result = lazyloader(A, B);
                    innerDirectoryNodes = result.Item1;
                    innerFileNodes = result.Item2;
            }
            return innerFileNodes; 
        
        } set { innerFileNodes = value; } }

        private List<DirectoryDiffNode> innerDirectoryNodes;
        public List<DirectoryDiffNode> InnerDirectoryNodes { get { 
            if(innerDirectoryNodes==null && lazyloading)
            {
                var result=lazyloader(A,B);
                innerDirectoryNodes=result.Item1;
                innerFileNodes=result.Item2;
            }
            return innerDirectoryNodes; 
        } set { innerDirectoryNodes = value; } }
    }
}
