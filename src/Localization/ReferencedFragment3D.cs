/*
 * A 3D fragment that keeps an index of its reference objects, sorted into lists by kind, together
 * with the document's 3D paths whose names begin with the fragment's name. Regenerate runs the
 * base regeneration and then rebuilds this index, while Rebuild rebuilds the index without
 * regenerating. References stays null until one of these methods or the setter runs.
 */
using Localization;
using System;
using System.Collections.Generic;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace Localization
{
    public class ReferencedFragment3D : Fragment3D
    {
        public ReferencedFragment3D.ReferenceCollection References
        {
            get
            {
                return this.references;
            }
            set
            {
                this.references = value;
            }
        }

        public override void Regenerate(bool full)
        {
            // The base regeneration runs first so the index is built from the fragment's updated
            // references.
            base.Regenerate(full);
            // A new collection replaces the old one, so lists obtained earlier from References
            // keep their old contents.
            this.references = new ReferencedFragment3D.ReferenceCollection(this);
            this.references.LoadPaths(base.Document, this);
        }

        public void Rebuild()
        {
            this.references = new ReferencedFragment3D.ReferenceCollection(this);
            this.references.LoadPaths(base.Document, this);
        }

        public override object Clone()
        {
            return base.Clone();
        }

        /// <summary>
        /// The arguments are handed to the base constructor in the order name, document.
        /// </summary>
        public ReferencedFragment3D(Document document, string name) : base(name, document)
        {

        }

        public ReferencedFragment3D(Document document, FileLink fileLink) : base(fileLink)
        {

        }

        private ReferencedFragment3D.ReferenceCollection references;
        public class ReferenceCollection
        {
            /// <summary>
            /// Each non-null reference goes into the list for the first kind it matches, checked in
            /// the order LCS, node, workplane, profile, path; references of any other kind are not
            /// kept.
            /// </summary>
            public ReferenceCollection(Fragment3D fragment3D)
            {
                this.lcsReferences = new List<ReferenceLCS>();
                this.nodeReferences = new List<ReferenceNode3D>();
                this.workplaneReferences = new List<ReferenceWorkplane>();
                this.profileReferences = new List<ReferenceProfile>();
                this.pathReferences = new List<ReferencePath>();
                this.fragment = fragment3D;
                foreach (Object3D object3D in fragment3D.Reference)
                {
                    if (object3D != null)
                    {
                        if (object3D is ReferenceLCS)
                        {
                            this.lcsReferences.Add(object3D as ReferenceLCS);
                        }
                        else if (object3D is ReferenceNode3D)
                        {
                            this.nodeReferences.Add(object3D as ReferenceNode3D);
                        }
                        else if (object3D is ReferenceWorkplane)
                        {
                            this.workplaneReferences.Add(object3D as ReferenceWorkplane);
                        }
                        else if (object3D is ReferenceProfile)
                        {
                            this.profileReferences.Add(object3D as ReferenceProfile);
                        }
                        else if (object3D is ReferencePath)
                        {
                            this.pathReferences.Add(object3D as ReferencePath);
                        }
                    }
                }
            }

            public Fragment3D Fragment()
            {
                return this.fragment;
            }


            /// <summary>
            /// These accessors return the stored lists themselves, so changes a caller makes show
            /// up in the collection.
            /// </summary>
            public List<ReferenceLCS> LcsReferences()
            {
                return this.lcsReferences;
            }


            public List<ReferenceNode3D> NodeReferences()
            {
                return this.nodeReferences;
            }


            public List<ReferenceWorkplane> WorkplaneReferences()
            {
                return this.workplaneReferences;
            }

            /// <summary>
            /// Returns null until LoadPaths has run.
            /// </summary>
            public List<Path3D> Paths3D()
            {
                return this.paths3D;
            }


            public List<ReferenceProfile> ProfileReferences()
            {
                return this.profileReferences;
            }


            public List<ReferencePath> PathReferences()
            {
                return this.pathReferences;
            }

            
            /// <summary>
            /// Replaces paths3D with each 3D path of the document whose name starts with the
            /// fragment's name. Because this is a prefix match, a fragment named F1 also collects a
            /// path named F10.
            /// </summary>
            public void LoadPaths(Document document, Fragment3D fragment3D)
            {
                // This uses the document and fragment arguments, not the stored fragment; both
                // callers here pass the owning fragment and its document.
                ICollection<Path3D> paths = Document3D.GetPaths3D(document);
                this.paths3D = new List<Path3D>();
                foreach (Path3D path3D in paths)
                {
                    if (path3D.Name.StartsWith(fragment3D.Name))
                    {
                        this.paths3D.Add(path3D);
                    }
                }
            }

            private List<ReferenceLCS> lcsReferences;

            private List<ReferenceNode3D> nodeReferences;

            private List<ReferenceWorkplane> workplaneReferences;

            private List<ReferenceProfile> profileReferences;

            private List<ReferencePath> pathReferences;

            private Fragment3D fragment;

            private List<Path3D> paths3D;
        }
    }
}
