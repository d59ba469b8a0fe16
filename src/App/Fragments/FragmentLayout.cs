/*
 * Holds the settings for placing one fragment, along with two lists of its connection nodes: a
 * start list and an end list. The full constructor stores the numeric and enum settings. It then
 * picks a pair of start node names and a pair of end node names by quadrant, and looks up each
 * name in the given 3D fragment through ConnectorLookup.C, keeping only the nodes it finds. When
 * the check mode is not cxs, the lookup uses the first quadrant's name tables, although the stored
 * quadrant keeps the value passed in. All other members are accessors for reading or replacing
 * these values afterwards.
 */
using App.Fragments.Railings;
using DialogOptions = Gui.DialogOptions;
using EdgeKind = Gui.EdgeKind;
using ConnectorLookup = E.ConnectorLookup;
#pragma warning disable 1591

namespace App.Fragments
{
    
    
    /// <summary>
    /// Класс ограждения
    /// </summary>
    public class FragmentLayout
    {
        
        /// <summary>
        /// Start nodes in name-table order; each reference carries the table position it came from.
        /// SetStartNodes can replace this list with another one, or with null.
        /// </summary>
        private System.Collections.Generic.List<NodeReference> startNodes;

        /// <summary>
        /// End nodes, kept the same way as the start nodes.
        /// </summary>
        private System.Collections.Generic.List<NodeReference> endNodes;

        /// <summary>
        /// Slot, quadrant and mode are set only by the full constructor and have getters but no
        /// setters; the parameterless constructor leaves them at their defaults.
        /// </summary>
        private int slot;

        private Gui.BendConstants.QuadrantKind quadrant;

        private Gui.BendConstants.CheckMode mode;

        private Gui.CurveKind profile;
        
        /// <summary>
        /// Level is set by neither constructor, so it stays 0 until SetLevel is called.
        /// </summary>
        private int level;

        private double offset;
        
        private double spacing;

        private double margin;

        private ParameterDialogs.Settings.Kind anchor;
        
        public System.Collections.Generic.List<NodeReference> GetStartNodes()
        {
            return this.startNodes;
        }
        
        public void SetStartNodes(System.Collections.Generic.List<NodeReference> h)
        {
            this.startNodes = h;
        }
        
        public System.Collections.Generic.List<NodeReference> GetEndNodes()
        {
            return this.endNodes;
        }
        
        public void SetEndNodes(System.Collections.Generic.List<NodeReference> h)
        {
            this.endNodes = h;
        }
        
        public int GetSlot()
        {
            return this.slot;
        }
        
        public Gui.BendConstants.QuadrantKind GetQuadrant()
        {
            return this.quadrant;
        }
        
        public Gui.BendConstants.CheckMode GetMode()
        {
            return this.mode;
        }

        public Gui.CurveKind GetProfile()
        {
            return this.profile;
        }
        
        public void SetProfile(Gui.CurveKind h)
        {
            this.profile = h;
        }
        
        /// <summary>
        /// Returns 0 rather than failing when the list was replaced with null. After the full
        /// constructor the count can be 0, 1 or 2, because names that are not found are skipped.
        /// </summary>
        public int GetStartNodeCount()
        {
            if (this.startNodes == null)
            {
                return 0;
            }
            return this.startNodes.Count;
        }
        
        /// <summary>
        /// Same null handling as GetStartNodeCount, applied to the end list.
        /// </summary>
        public int GetEndNodeCount()
        {
            if (this.endNodes == null)
            {
                return 0;
            }
            return this.endNodes.Count;
        }
        
        public double GetHeight()
        {
            return this.height;
        }
        
        public void SetHeight(double h)
        {
            this.height = h;
        }
        
        public double GetWidth()
        {
            return this.width;
        }
        
        public void SetWidth(double h)
        {
            this.width = h;
        }
        
        public ParameterDialogs.Settings.Kind GetAnchor()
        {
            return this.anchor;
        }
        
        public void SetAnchor(ParameterDialogs.Settings.Kind h)
        {
            this.anchor = h;
        }
        
        public double GetSpacing()
        {
            return this.spacing;
        }
        
        public void SetSpacing(double h)
        {
            this.spacing = h;
        }
        
        public double GetMargin()
        {
            return this.margin;
        }
        
        public void SetMargin(double h)
        {
            this.margin = h;
        }
        
        public double GetOffset()
        {
            return this.offset;
        }
        
        public void SetOffset(double h)
        {
            this.offset = h;
        }
        
        /// <summary>
        /// The default of 180 for height and width applies only to the parameterless constructor;
        /// the full constructor overwrites both with its arguments.
        /// </summary>
        private double height = 180;

        private double width = 180;
        
        /// <summary>
        /// Start-name tables for the four quadrants, two names each. Neighbouring quadrants share
        /// one name: quadrants 0 and 1 share the second name, 1 and 2 share the first, 2 and 3 the
        /// second, and 3 and 0 the first.
        /// </summary>
        private static System.Collections.Generic.List<string> startNamesQuadrant0 = new System.Collections.Generic.List<string>(new string[] {
                    App.Text.Railings.StringTable.GetString643(),
                    App.Text.Railings.StringTable.GetString644()});

        private static System.Collections.Generic.List<string> startNamesQuadrant1 = new System.Collections.Generic.List<string>(new string[] {
                    App.Text.Railings.StringTable.GetString645(),
                    App.Text.Railings.StringTable.GetString644()});

        private static System.Collections.Generic.List<string> startNamesQuadrant2 = new System.Collections.Generic.List<string>(new string[] {
                    App.Text.Railings.StringTable.GetString645(),
                    App.Text.Railings.StringTable.GetString646()});

        private static System.Collections.Generic.List<string> startNamesQuadrant3 = new System.Collections.Generic.List<string>(new string[] {
                    App.Text.Railings.StringTable.GetString643(),
                    App.Text.Railings.StringTable.GetString646()});

        /// <summary>
        /// End-name tables follow the same sharing pattern as the start tables. A name's position
        /// in its table becomes the index of the node reference built from it.
        /// </summary>
        private static System.Collections.Generic.List<string> endNamesQuadrant0 = new System.Collections.Generic.List<string>(new string[] {
                    App.Text.Railings.StringTable.GetString647(),
                    App.Text.Railings.StringTable.GetString648()});

        private static System.Collections.Generic.List<string> endNamesQuadrant1 = new System.Collections.Generic.List<string>(new string[] {
                    App.Text.Railings.StringTable.GetString649(),
                    App.Text.Railings.StringTable.GetString648()});

        private static System.Collections.Generic.List<string> endNamesQuadrant2 = new System.Collections.Generic.List<string>(new string[] {
                    App.Text.Railings.StringTable.GetString649(),
                    App.Text.Railings.StringTable.GetString650()});

        private static System.Collections.Generic.List<string> endNamesQuadrant3 = new System.Collections.Generic.List<string>(new string[] {
                    App.Text.Railings.StringTable.GetString647(),
                    App.Text.Railings.StringTable.GetString650()});

        /// <summary>
        /// Конструктор
        /// </summary>
        public FragmentLayout()
        {
            // Empty lists let AddStartNode and the count methods work straight away without a null
            // check.
            this.startNodes = new System.Collections.Generic.List<NodeReference>();
            this.endNodes = new System.Collections.Generic.List<NodeReference>();
        }

        /// <summary>
        /// Конструктор
        /// </summary>
        public FragmentLayout(TFlex.Model.Model3D.Fragment3D h, Gui.BendConstants.CheckMode i, Gui.BendConstants.QuadrantKind j, int k, Gui.CurveKind l, double m, double n, double o, double p, double q, ParameterDialogs.Settings.Kind r)
        {
            // Argument mapping: k is slot, j quadrant, i mode, l profile, m height, n width, o
            // spacing, p margin, q offset, r anchor, and h is the fragment whose nodes are looked
            // up.
            this.startNodes = new System.Collections.Generic.List<NodeReference>();
            this.endNodes = new System.Collections.Generic.List<NodeReference>();
            this.slot = k;
            this.quadrant = j;
            this.mode = i;
            this.profile = l;
            this.height = m;
            this.width = n;
            this.spacing = o;
            this.margin = p;
            this.offset = q;
            this.anchor = r;
            // j2 is a local copy used only to choose the name tables; the field keeps j. For
            // example, if mode is not cxs and j is cFW, GetQuadrant returns cFW but the nodes come
            // from the quadrant 0 tables.
            Gui.BendConstants.QuadrantKind j2 = j;
            if (i != Gui.BendConstants.CheckMode.cxs)
            {
                j2 = Gui.BendConstants.QuadrantKind.cFU;
            }
            // The switch has no default case, so a quadrant outside these four values adds no
            // nodes and leaves both lists empty.
            switch(j2)
            {
                case Gui.BendConstants.QuadrantKind.cFU:
                    // The loop counter is passed as the node index. If the first name is not
                    // found, the list holds a single reference whose index is 1, not 0.
                    for (int num = 0; num < FragmentLayout.startNamesQuadrant0.Count; num++)
                    {
                        this.AddNode(h, FragmentLayout.startNamesQuadrant0[num], num, NodeRole.cGa);
                    }
                    for (int i2 = 0; i2 < FragmentLayout.endNamesQuadrant0.Count; i2++)
                    {
                        this.AddNode(h, FragmentLayout.endNamesQuadrant0[i2], i2, NodeRole.cGB);
                    }
                    break;
                case Gui.BendConstants.QuadrantKind.cFT:
                    for (int j3 = 0; j3 < FragmentLayout.startNamesQuadrant1.Count; j3++)
                    {
                        this.AddNode(h, FragmentLayout.startNamesQuadrant1[j3], j3, NodeRole.cGa);
                    }
                    for (int k2 = 0; k2 < FragmentLayout.endNamesQuadrant1.Count; k2++)
                    {
                        this.AddNode(h, FragmentLayout.endNamesQuadrant1[k2], k2, NodeRole.cGB);
                    }
                    break;
                case Gui.BendConstants.QuadrantKind.cFV:
                    for (int l2 = 0; l2 < FragmentLayout.startNamesQuadrant2.Count; l2++)
                    {
                        this.AddNode(h, FragmentLayout.startNamesQuadrant2[l2], l2, NodeRole.cGa);
                    }
                    for (int m2 = 0; m2 < FragmentLayout.endNamesQuadrant2.Count; m2++)
                    {
                        this.AddNode(h, FragmentLayout.endNamesQuadrant2[m2], m2, NodeRole.cGB);
                    }
                    break;
                case Gui.BendConstants.QuadrantKind.cFW:
                    for (int n2 = 0; n2 < FragmentLayout.startNamesQuadrant3.Count; n2++)
                    {
                        this.AddNode(h, FragmentLayout.startNamesQuadrant3[n2], n2, NodeRole.cGa);
                    }
                    for (int num2 = 0; num2 < FragmentLayout.endNamesQuadrant3.Count; num2++)
                    {
                        this.AddNode(h, FragmentLayout.endNamesQuadrant3[num2], num2, NodeRole.cGB);
                    }
                    break;
            }
        }
        
        /// <summary>
        /// Looks up the name i in fragment h, wraps the node found with index j, and files it by
        /// role k. It returns without adding anything when the fragment is null or the name is not
        /// found.
        /// </summary>
        private void AddNode(TFlex.Model.Model3D.Fragment3D h, string i, int j, NodeRole k)
        {
            if (h == null)
            {
                return;
            }
            // A null result from the lookup means no node has that name; the step is skipped
            // silently rather than reported.
            TFlex.Model.Model3D.Node3D node3D = global::Localization.ConnectorLookup.C(h, i);
            if (node3D == null)
            {
                return;
            }
            NodeReference item = new NodeReference(node3D, j);
            // cGa goes to the start list and cGB to the end list. Any other role builds the
            // reference but adds it to neither list.
            if (k == NodeRole.cGa)
            {
                this.startNodes.Add(item);
            }
            if (k != NodeRole.cGB)
            {
                return;
            }
            this.endNodes.Add(item);
        }

        /// <summary>
        /// Appends a reference the caller has already built, with no lookup and no duplicate check;
        /// its index is whatever the caller gave it.
        /// </summary>
        public void AddStartNode(NodeReference m)
        {
            this.startNodes.Add(m);
        }

        /// <summary>
        /// Level is reachable only through these internal accessors and plays no part in the node
        /// lookup.
        /// </summary>
        internal void SetLevel(int _state)
        {
            this.level = _state;
        }

        internal int GetLevel()
        {
            return this.level;
        }
    }
}

#pragma warning restore 1591
