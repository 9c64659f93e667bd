/*
 * Keeps, for each PathTypes value, an ordered list of IPathHandler objects with the newest first.
 * Reading the indexer creates an empty list for a type on first use, and Add puts a handler at the
 * front of its type's list. Default lazily builds a shared mapping with the standard handlers
 * added in a fixed order. For a type served by more than one of them, the handler added later
 * comes first.
 */
using System;
using System.Collections;
using Microsoft.Win32;
using System.IO;

namespace CYVETO.CodeAuditor.Business.PathHandlers
{
    public class PathHandlerMapping
    {
        private static PathHandlerMapping _DefaultMapping;

        public int Count
        {
            get
            {
                // Count covers every type that has a list, including empty ones created just by
                // reading the indexer.
                return this._Mapping.Count;
            }
        }

        public PathHandlerList this[PathTypes type]
        {
            get
            {
                // Reading the indexer changes the mapping, because a missing type gets an empty
                // list that is stored and returned.
                if (!this._Mapping.Contains(type))
                {
                    this._Mapping.Add(type, new PathHandlerList());
                }
                return (PathHandlerList)this._Mapping[type];
            }
        }

        public PathHandlerMapping()
        {
        }

        /// <summary>
        /// Add path handler depend on its Type. Note: the last added handler takes the priority.
        /// </summary>
        /// <param name="h">Path handler</param>
        public void Add(IPathHandler h)
        {
            // The handler's own HandlePathType picks its list.
            this[h.HandlePathType].AddFirst(h);
        }

        public static PathHandlerMapping Default
        {
            get
            {
                // The mapping is built on the first read and the same instance is returned
                // afterwards.
                if (_DefaultMapping == null)
                {
                    _DefaultMapping = new PathHandlerMapping();
                    _DefaultMapping.Add(new FilePathHandler());
                    _DefaultMapping.Add(new AccessFilePathHandler());
                    _DefaultMapping.Add(new XenuFilePathHandler());
                    _DefaultMapping.Add(new FolderPathHandler());
                    _DefaultMapping.Add(new UrlPathHandler());
                    _DefaultMapping.Add(new VSFileHandler());
                    _DefaultMapping.Add(new SingleUrlPathHandler());
                }
                return _DefaultMapping;
            }
        }

        /// <summary>
        /// Keys are PathTypes values, and each value is a PathHandlerList.
        /// </summary>
        private Hashtable _Mapping = new Hashtable();

    }

    /// <summary>
    /// A typed list of handlers whose internal constructor means only the mapping creates
    /// instances.
    /// </summary>
    public class PathHandlerList : System.Collections.CollectionBase
    {
        internal PathHandlerList()
        {
        }

        public IPathHandler this[int index]
        {
            get
            {
				return (IPathHandler)InnerList[index];
            }
            set
            {
                InnerList[index] = value;
            }
        }

        public void AddFirst(IPathHandler h)
        {
            // Inserting at 0 reverses the order of adding, so adding A then B gives [B, A].
            this.InnerList.Insert(0, h);
        }
    }
}
