/*
 * Helps a connection-building command in a 3D model document. It finds the fragment behind a
 * selected object by testing which named variables the fragment carries for each AlignMode,
 * resolves picked faces to their owners, highlights objects, and draws colored point markers for
 * two lists of connection ends. For Gusset, Flange and Bracket modes it reorders parallel lists of
 * association links, objects and faces in place, so that collinear links sit in adjacent slots and
 * unpaired ones are padded with nulls. One variant also creates a fragment copy to split a link
 * where an alignment point falls between its two LCS. The constructor sets the document and
 * decoration service, while most helpers are static and work only on their arguments, so keeping
 * links, objects and faces index-aligned is up to the caller.
 */
using g;
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Model.Model3D.Geometry;
using TFlex.Model;
using TFlex.Model.Model3D.Visual;
using TFlex.Model.Model3D;
using App.Strings;
using ParameterDialogs;
using a;
using c;
using D;
using e;
using F;
using J;
using j;
using M;
using AlignMode = Kernel.AlignMode;
using CommandContext = App.Commands.MainPlugin;
using CommandBase = App.Commands.SelectionCommand;
using FragmentOps = e.FragmentOps;

namespace RodConnections
{
    public partial class RodConnectionBuilder
    {
        List<ObjectType> allowedTypes;

        CommandContext commandContext;

        CommandBase command;

        TFlex.Model.Document document;
        /// <summary>
        /// Reads and writes the same field the constructor fills.
        /// </summary>
        public TFlex.Model.Document ActiveDocument { get { return document; } set { document = value; } }
        /// <summary>
        /// Built when the instance is created by appending a string-table entry to
        /// BoltOptions.LabelText2.
        /// </summary>
        string changeName = BoltOptions.LabelText2 + StringTable.GetString103();

        public List<ConnectionEnd> FirstEnds;

        public List<ConnectionEnd> SecondEnds;

 
        public bool AdjustStartOffset = true;

        public bool AdjustEndOffset = true;

        public List<TFlex.Model.ModelObject> FirstObjects;

        public List<TFlex.Model.ModelObject> SecondObjects;

        public List<ModelFace> FirstFaces;

        public List<ModelFace> SecondFaces;


        public string FirstLabel = StringTable.GetString86();
        public string SecondLabel = StringTable.GetString86();
        public bool ReverseFirst;
        private bool KeepOrder = true;
        private double PairDistance;
        private List<Fragment3D> Fragments;

        public bool ReverseSecond;
        public FragmentResult Result;

        public string ChangeLabel = StringTable.GetString86();
        public TFlex.Model.ModelObject SelectedObject;

        LCS ActiveLcs;

        private readonly DecorationService decorationService;

        Model3DObjectGroup objectGroup;





        /// <summary>
        /// Keeps the command context and document, resolves the decoration service once from the
        /// container into a readonly field, and turns on multiple selection in the given document.
        /// </summary>
        public RodConnectionBuilder(CommandContext context, ServiceContainer services, TFlex.Model.Document activeDocument)
         {
            commandContext = context;
            document = activeDocument;
            decorationService = services.A<DecorationService>();
            document.Selection.EnableMultipleSelection(true);
        }
        /// <summary>
        /// Thin wrapper: FragmentOps.A resolves the screen coordinates x, y in the view against the
        /// operation, and its result is returned unchanged.
        /// </summary>
        public static Point3D GetIntersectionPoint(TFlex.Model.Model3D.View3D view, TFlex.Model.Model3D.Operation operation, int x, int y)
        {
            return FragmentOps.A(view, operation, x, y);
        }
        /// <summary>
        /// Rebuilds all point markers from scratch, so repeated calls do not pile up markers. Ends
        /// of the first list are drawn red and ends of the second blue, all 5 wide. Ends whose B()
        /// is null are skipped, a null list adds nothing, and each marker is named by a fresh GUID.
        /// </summary>
        public static void ShowPointDecorations(DecorationManager manager, List<ConnectionEnd> firstEnds, List<ConnectionEnd> secondEnds)
        {
            manager.RemoveAllDecorations();

            if (firstEnds != null)
            {
                foreach (ConnectionEnd end in firstEnds)
                {
                    if (end.B() != null)
                    {
                        var point = new DecorationPoint(Guid.NewGuid().ToString(), end.B());
                        point.LineWidth = 5;
                        point.Color = System.Drawing.Color.Red;
                        manager.AddDecoration(point);
                    }
                }
            }

            // The second list is handled after this early return, so a null second list still
            // leaves the red markers of the first list in place.
            if (secondEnds == null)  return ;
            foreach (ConnectionEnd end in secondEnds)
            {
                if (end.B() != null)
                {
                    var point = new DecorationPoint(Guid.NewGuid().ToString(), end.B());
                    point.LineWidth = 5;
                    point.Color = System.Drawing.Color.Blue;
                    manager.AddDecoration(point);
                }
            }
        }

        /// <summary>
        /// Works out which object owns a picked element and, where possible, which face was picked,
        /// writing both into the ref parameters on every path. A face topology takes precedence
        /// over the selection. A TopolReference yields the owner of its topology, and the face only
        /// if a fresh reference still resolves to a ModelFace. Anything else is treated as the
        /// owner itself with no face.
        /// </summary>
        public static void ResolveTopolOwner(ModelObject selected, ModelTopol topol, ref ModelObject owner, ref ModelFace face)
        {
            if (topol != null && topol is ModelFace)
            {
                face = topol as ModelFace;
                owner = face.Owner;
            }
            else if (selected is TopolReference)
            {
                owner = (selected as TopolReference).Topol.Owner;

                // A new reference is created from the topology and its Topol is checked, instead
                // of casting the stored Topol; if any step of that chain is null, the face is
                // cleared.
                if ((selected as TopolReference).Topol != null && (selected as TopolReference).Topol.CreateReference() != null && (selected as TopolReference).Topol.CreateReference().Topol != null && (selected as TopolReference).Topol.CreateReference().Topol is ModelFace)
                    face = (selected as TopolReference).Topol.CreateReference().Topol as ModelFace;
                else face = null;
            }
            else
            {
                owner = selected;
                face = null;
            }

        }

        public void HandleKeyPress(CommandHost host, TFlex.Command.KeyCode key)
        {
         
        }
        /// <summary>
        /// A null selection, or no fragment matching the mode's predicate, gives null; otherwise
        /// the found fragment and the mode go to Logger.CreateFragmentResult.
        /// </summary>
        public FragmentResult BuildFragmentResult(ModelObject selected, AlignMode mode)
        {
            if (selected == null)  return null;
            var fragment = FindFragment(selected, true, mode);
            if (fragment == null) return null;
            return Logger.CreateFragmentResult(fragment, mode);
        }

        /// <summary>
        /// Maps the align mode to one of the variable-name predicates below and lets
        /// FragmentOps.FindFragment search from the selection, with parent search on, for a
        /// fragment that satisfies it. Butt, Lap and Tee share the revolve predicate. Modes without
        /// a case, such as Gusset or Flange, return null without searching. The related list starts
        /// empty and is not read again here.
        /// </summary>
        public static Fragment3D FindFragment(ModelObject selected, bool searchParents, AlignMode mode)
        {
            var related = new List<ModelObject>();
            switch (mode)
            {
                case AlignMode.Butt:
                case AlignMode.Lap:
                case AlignMode.Tee:
                    return FragmentOps.FindFragment(selected, true, MatchesRevolveOperation, related);
                case AlignMode.Corner:
                    return FragmentOps.FindFragment(selected, true, MatchesSketchOperation, related);
                case AlignMode.Splice:
                    return FragmentOps.FindFragment(selected, true, MatchesExtrudeOperation, related);
               case AlignMode.Cross: return FragmentOps.FindFragment(selected, true, MatchesHoleOperation, related);
                case AlignMode.Pipe: return FragmentOps.FindFragment(selected, true, MatchesBodyOperation, related);
            }
            return null;
        }
       
        /// <summary>
        /// Returns as a delegate the same predicate FindFragment uses for the mode; for modes
        /// without a case it returns RejectFragment, so the caller always gets a non-null filter,
        /// one that matches nothing.
        /// </summary>
        Func<Fragment3D, bool> GetFragmentFilter(Fragment3D fragment, AlignMode mode)
        {
            switch (mode)
            {

                case AlignMode.Butt:
                case AlignMode.Lap:
                case AlignMode.Tee:
                    return RodConnectionBuilder.MatchesRevolveOperation;
                case AlignMode.Corner:
                    return RodConnectionBuilder.MatchesSketchOperation;
                case AlignMode.Splice:
                    return RodConnectionBuilder.MatchesExtrudeOperation;
                case AlignMode.Cross: return RodConnectionBuilder.MatchesHoleOperation;
                case AlignMode.Pipe: return RodConnectionBuilder.MatchesBodyOperation;
            }

            return this.RejectFragment;

            }
        private bool RejectFragment(Fragment3D fragment)
        {
            return false;
        }
        /// <summary>
        /// Evaluates the mode's predicate directly on a fragment; unlisted modes give false, in
        /// line with the RejectFragment fallback of GetFragmentFilter.
        /// </summary>
        bool MatchesFragmentFilter(Fragment3D fragment, AlignMode mode)
        {
            switch (mode)
            {

                case AlignMode.Butt:
                case AlignMode.Lap:
                case AlignMode.Tee:
                    return MatchesRevolveOperation(fragment);
                case AlignMode.Corner:
                    return MatchesSketchOperation(fragment);
                case AlignMode.Splice:
                    return MatchesExtrudeOperation(fragment);
                case AlignMode.Cross: return MatchesHoleOperation(fragment);
                case AlignMode.Pipe:  return MatchesBodyOperation(fragment);
            }
            return false;
        }
        /// <summary>
        /// Each Matches predicate accepts only a Fragment3D and then defers to
        /// ParameterWriter.HasVariables with a fixed set of string-table names and true; null or
        /// any other operation type gives false. This set holds 18 names.
        /// </summary>
        static bool MatchesSketchOperation(Operation operation)
        {
            if (operation != null && operation is Fragment3D)
            {
                var fragment = operation as Fragment3D;
                string[] names = { StringTable.GetString104(), StringTable.GetString105(), StringTable.GetString96(),
                StringTable.GetString106(), StringTable.GetString107(), StringTable.GetString108(), StringTable.GetString62() , StringTable.GetString109() , StringTable.GetString69() , StringTable.GetString70()
                   , StringTable.GetString71() , StringTable.GetString72() , StringTable.GetString110() ,
                StringTable.GetString68() , StringTable.GetString111() , StringTable.GetString66() , StringTable.GetString112() , StringTable.GetString113() };
                return ParameterWriter.HasVariables(fragment, names, true);
            }
            return false;

        }
        /// <summary>
        /// The sketch set without GetString109, 17 names in all.
        /// </summary>
        static bool MatchesHoleOperation(Operation operation)
        {
            if (operation != null && operation is Fragment3D)
            {
                var fragment = operation as Fragment3D;
                string[] names = { StringTable.GetString104(), StringTable.GetString105(), StringTable.GetString96(),
                StringTable.GetString106(), StringTable.GetString113()
                , StringTable.GetString107(), StringTable.GetString108(), StringTable.GetString62()
                        , StringTable.GetString69() , StringTable.GetString70()
                   , StringTable.GetString71() , StringTable.GetString72() , StringTable.GetString110() ,
                StringTable.GetString68() , StringTable.GetString111() , StringTable.GetString66() , StringTable.GetString112() };
                return ParameterWriter.HasVariables(fragment, names, true);
            }
            return false;

        }
        /// <summary>
        /// A shorter set of 10 names: seven also appear in the sketch set, plus GetString114,
        /// GetString115 and GetString65.
        /// </summary>
        static bool MatchesExtrudeOperation(Operation operation)
        {
            if (operation != null && operation is Fragment3D)
            {
                var fragment = operation as Fragment3D;
                string[] names = {
                StringTable.GetString105(), StringTable.GetString114(), StringTable.GetString107(), StringTable.GetString108(), StringTable.GetString62() , StringTable.GetString69()
                   , StringTable.GetString71() , StringTable.GetString72() , StringTable.GetString115(), StringTable.GetString65()
                 };
                return ParameterWriter.HasVariables(fragment, names, true);
            }
            return false;

        }
        /// <summary>
        /// Nine names, of which only GetString107 also appears in the sketch, hole and extrude
        /// sets.
        /// </summary>
        static bool MatchesRevolveOperation(Operation operation)
        {
            if (operation != null && operation is Fragment3D)
            {
                var fragment = operation as Fragment3D;
                string[] names = {StringTable.GetString116(),
                StringTable.GetString117(), StringTable.GetString118() , StringTable.GetString119() ,
                StringTable.GetString120() , StringTable.GetString121(), StringTable.GetString122()
                   , StringTable.GetString107() , StringTable.GetString123()
                 };
                return ParameterWriter.HasVariables(fragment, names, true);
            }
            return false;

        }
        /// <summary>
        /// 18 names, sharing entries such as GetString104, GetString62 and GetString66 with the
        /// sketch set and adding nine found in no other predicate.
        /// </summary>
        static bool MatchesBodyOperation(Operation operation)
        {
            if (operation != null && operation is Fragment3D)
            {
                var fragment = operation as Fragment3D;
                string[] names = { StringTable.GetString124(), StringTable.GetString125(), StringTable.GetString111(), StringTable.GetString64(),StringTable.GetString85()
                   ,StringTable.GetString66(),StringTable.GetString126(),StringTable.GetString82(),StringTable.GetString83()
                   ,StringTable.GetString68() , StringTable.GetString69() , StringTable.GetString70() ,
                   StringTable.GetString71() , StringTable.GetString72() , StringTable.GetString73() , StringTable.GetString67() , StringTable.GetString104() , StringTable.GetString62() };
                return ParameterWriter.HasVariables(fragment, names, true);
            }
            return false;
        }

        public void ResetState() {         }
        /// <summary>
        /// Marks or unmarks one selected object. With add set, the object is appended with yellow
        /// style; otherwise the document selection is cleared and the first entry keyed by that
        /// object is removed. Either way the whole marked list, not just the change, goes to
        /// marks.Add, so the caller's list carries the full current set.
        /// </summary>
        static public void ApplyObjectMark(Document doc, List<KeyValuePair<Object3D, MarkManager.Style>> marked, MarkManager marks, ModelObject selected, bool add)
        {
            Object3D target = selected as Object3D;
            if (selected == null) return;
            if(add)
            {
                marked.Add(new KeyValuePair<Object3D, MarkManager.Style>(target, MarkManager.Style.YELLOW));
                marks.Add(marked);
            }
            else
            {
                doc.Selection.DeselectAll();
             
                    // When no entry matches, Find yields a default pair, and Remove then looks for
                    // that default pair instead.
                    marked.Remove(marked.Find(m => m.Key == target));
              

                    marks.Add(marked);
                
            }
        }

        /// <summary>
        /// List form of ApplyObjectMark: a null list does nothing. Items are cast with as, so items
        /// that are not Object3D are stored with a null key. Removal clears the selection once,
        /// drops one matching entry per item, and hands the full list to marks.Add once.
        /// </summary>
        static public void ApplyObjectMarks(Document doc, List<KeyValuePair<Object3D, MarkManager.Style>> marked, MarkManager marks, List< ModelObject> objects, bool add)
        {
            if (objects ==null) return;
            if(add)
            {
                foreach(var item in objects)
                marked.Add(new KeyValuePair<Object3D, MarkManager.Style>(item as Object3D, MarkManager.Style.YELLOW));
                marks.Add(marked);
            }
            else
            {
                doc.Selection.DeselectAll();
                foreach (var item in objects)
                {
                    marked.Remove(marked.Find(m => m.Key == item));
                }
              


                    marks.Add(marked);

            }
        }


        /// <summary>
        /// Only Corner or Splice with Apply returns true. The thirteen listed modes return false
        /// silently, as does Cancel. Any other action in Corner or Splice, and any mode not listed,
        /// logs the GetString127 message and returns false.
        /// </summary>
        static public bool IsAllowedForMode(AlignMode mode, CommandAction action)
		{
       
            switch (mode)
            {
                case AlignMode.Butt:
                case AlignMode.Lap:
                case AlignMode.Tee:
				case AlignMode.Cross:
				case AlignMode.Gusset:
				case AlignMode.Flange:
				case AlignMode.Bracket:
				case AlignMode.Base:
                case AlignMode.Cap:
				case AlignMode.Rib:
				case AlignMode.Strip:
				case AlignMode.Pipe:
				case AlignMode.Edge:
					return false;
                case AlignMode.Corner:
                case AlignMode.Splice:
					switch(action)
					{
						case CommandAction.Cancel:
							return false;
						case CommandAction.Apply:
							return true;
						default:
							Logger.A(StringTable.GetString127());
							return false;
					}

                default:
					Logger.A(StringTable.GetString127());
					return false;
            }
        }

        /// <summary>
        /// Reorders three index-aligned lists in place so that links with collinear axes sit in
        /// neighbouring slots, and pads each unpaired link with a null slot, so the result can be
        /// read two entries at a time. Runs only for Gusset, Flange and Bracket with both link
        /// lists non-empty. objects and faces must be at least as long as links; otherLinks is used
        /// only for its count, and otherFaces is cleared up to that count.
        /// </summary>
        void OrderConnectionPairs(List<AssociationLink> links, List<ModelObject> objects, List<ModelFace> faces, List<AssociationLink> otherLinks, List<ModelFace> otherFaces, AlignMode mode)
        {
            if (links == null || otherLinks == null || links.Count == 0 || otherLinks.Count == 0 || mode != AlignMode.Gusset && mode != AlignMode.Flange && mode != AlignMode.Bracket)
                return;

            // partner[i] holds the index of the link paired with i, or -1 for none.
            var partner = new List<int>(Enumerable.Repeat(-1, links.Count));

            // Greedy pairing: each link takes the first later link that ArePairsAligned reports
            // collinear, and the inner loop stops there.
            for (int i = 0; i < links.Count; i++)
            {
                for (int j = i + 1; j < links.Count; j++)
                {
                    if (ArePairsAligned(links[i], links[j]))
                    {
                        partner[i] = j;
                        partner[j] = i;
                        break;
                    }
                }
            }

            // Example: links A,B,C,D with A~C and B~D give partner [2,3,0,1]. At k=0 both slots
            // have partners and 0 is not paired with 1, so C and B swap, giving A,C,B,D and
            // partner [1,0,3,2]. Later steps find the pairs already adjacent and change nothing.
            for (int k = 0; k < links.Count - 1; k++)
            {
                // A swap needs k and k+1 both to have partners that are not each other, and k not
                // already paired with k-1; an unpaired neighbour blocks the move.
                if (partner[k] != -1 && partner[k + 1] != -1 && ((partner[k] != k + 1) || (partner[k + 1] != k)) && ((k <= 0) || (partner[k] != k - 1) || (partner[k - 1] != k)))
                {
                    // Links, objects and faces are swapped at the same indices so the three lists
                    // stay aligned.
                    var link = links[partner[k]];
                    links[partner[k]] = links[k + 1];
                    links[k + 1] = link;

                    var obj = objects[partner[k]];
                    objects[partner[k]] = objects[k + 1];
                    objects[k + 1] = obj;

                    var face = faces[partner[k]];
                    faces[partner[k]] = faces[k + 1];
                    faces[k + 1] = face;

                    // The link moved into index partner[k] keeps its former partner, and both ends
                    // of that pair are updated before k and k+1 are marked as partners, because
                    // these first two lines still read the old values.
                    partner[partner[k + 1]] = partner[k];
                    partner[partner[k]] = partner[k + 1];
                    partner[k + 1] = k;
                    partner[k] = k + 1;
                }
            }

            var orderedLinks = new List<AssociationLink>();
            var orderedObjects = new List<ModelObject>();
            var orderedFaces = new List<ModelFace>();
            // A paired link is copied as is; an unpaired one is followed by null in all three
            // lists. With A,B,C where only A and C are collinear, no swap is possible and the
            // result is A, B, null, C.
            for (int k = 0; k < links.Count; k++)
            {
                var link = links[k];
                if (partner[k] != -1)
                {
                    orderedLinks.Add(link);
                    orderedObjects.Add(objects[k]);
                    orderedFaces.Add(faces[k]);
                }
                else
                {
                    orderedLinks.Add(link);
                    orderedObjects.Add(objects[k]);
                    orderedFaces.Add(faces[k]);

                    orderedLinks.Add(null);
                    orderedObjects.Add(null);
                    orderedFaces.Add(null);
                }
            }

            // otherFaces keeps its length; every slot up to otherLinks.Count becomes null.
            for (int k = 0; k < otherLinks.Count; k++)
            {
                otherFaces[k] = null;
            }

            // The caller's list instances are refilled rather than replaced, so references held
            // elsewhere see the new order.
            links.Clear();
            links.AddRange(orderedLinks);
            objects.Clear();
            objects.AddRange(orderedObjects);
            faces.Clear();
            faces.AddRange(orderedFaces);
        }
        /// <summary>
        /// Pairs links as OrderConnectionPairs does, but with a different swap rule, and an
        /// unpaired link may be split. It is tested against each entry of otherLinks with
        /// IsPairMatch; on a match a fragment copy is made, and the link becomes two entries: the
        /// source fragment at the start LCS origin and the copy at the end LCS origin. Runs only
        /// for Gusset, Flange and Bracket with both link lists non-empty.
        /// </summary>
        void ReorderMatchedPairsWithSplit(List<AssociationLink> links, List<ModelObject> objects, List<ModelFace> faces, List<AssociationLink> otherLinks, List<ModelFace> otherFaces, AlignMode mode)
        {
            if (links == null || otherLinks == null || links.Count == 0 || otherLinks.Count == 0 || mode != AlignMode.Gusset && mode != AlignMode.Flange && mode != AlignMode.Bracket)
                return;

            var partner = new List<int>(Enumerable.Repeat(-1, links.Count));

            for (int i = 0; i < links.Count; i++)
            {
                for (int j = i + 1; j < links.Count; j++)
                {
                    if (ArePairsAligned(links[i], links[j]))
                    {
                        partner[i] = j;
                        partner[j] = i;
                        break;
                    }
                }
            }

            for (int k = 0; k < links.Count - 1; k++)
            {
                // A swap happens when k has a partner other than k+1 and k+1 does not point back
                // to k, or when k, past 0, has a partner other than k-1 and k-1 does not point
                // back; the neighbour k+1 need not have a partner.
                if ((partner[k] != -1 && partner[k] != k + 1 && partner[k + 1] != k) || (k > 0 && partner[k] != -1 && partner[k] != k - 1 && partner[k - 1] != k))
                {
                    var link = links[partner[k]];
                    links[partner[k]] = links[k + 1];
                    links[k + 1] = link;

                    var obj = objects[partner[k]];
                    objects[partner[k]] = objects[k + 1];
                    objects[k + 1] = obj;

                    var face = faces[partner[k]];
                    faces[partner[k]] = faces[k + 1];
                    faces[k + 1] = face;

                    // The element moved from k+1 into index partner[k] is marked unpaired, then k
                    // and k+1 are recorded as partners.
                    partner[partner[k]] = -1;
                    partner[k] = k + 1;
                    partner[k + 1] = k;
                }
            }

            var orderedLinks = new List<AssociationLink>();
            var orderedObjects = new List<ModelObject>();
            var orderedFaces = new List<ModelFace>();
            for (int k = 0; k < links.Count; k++)
            {
                var link = links[k];
                if (partner[k] != -1)
                {
                    orderedLinks.Add(link);
                    orderedObjects.Add(objects[k]);
                    orderedFaces.Add(faces[k]);

                    // Each paired link clears every otherFaces slot up to otherLinks.Count.
                    for (int l = 0; l < otherLinks.Count; l++)
                    {
                        otherFaces[l] = null;
                    }
                }
                else
                {
                    // The LCS found on the link under LcsNames.rw and LcsNames.rX bound the range
                    // in which an alignment point must lie for a split.
                    var startLcs = FragmentOps.A(link, LcsNames.rw) as LCS;
                    var endLcs = FragmentOps.A(link, LcsNames.rX) as LCS;

                    // The link is appended once per element of otherLinks, two entries each time,
                    // so with two other links an unpaired link yields four entries.
                    for (int l = 0; l < otherLinks.Count; l++)
                    {
                        var otherLink = otherLinks[l];
                        if (IsPairMatch(link, otherLink, startLcs, endLcs))
                        {
                            var copy = CreateFragmentCopy(link, otherLink);

                            if (copy != null)
                            {
                                // source is the fragment behind the link. A new link to it is
                                // anchored at the start LCS origin, and one to the copy at the end
                                // LCS origin, with a null face for the copy.
                                var source = link.c().a().a();
                                orderedLinks.Add(AssociationLink.Create(source, new TFlex.Model.Model3D.Geometry.Point3D(startLcs.Geometry.Origin)));
                                orderedObjects.Add(objects[k]);
                                orderedFaces.Add(faces[k]);

                                orderedLinks.Add(AssociationLink.Create(copy, new Point3D(endLcs.Geometry.Origin)));
                                orderedObjects.Add(copy);
                                orderedFaces.Add(null);

                                otherFaces[l] = null;

                                // The source and the copy each receive the value 0 for a different
                                // string-table parameter, with GetString86 as the fourth argument.
                                ParameterWriter.A(source, StringTable.GetString128(), 0, StringTable.GetString86());
                                ParameterWriter.A(copy, StringTable.GetString129(), 0, StringTable.GetString86());
                            }
                            else
                            {
                                // If no copy could be made, the link is kept with a null
                                // placeholder, just as for an other link that does not match.
                                orderedLinks.Add(link);
                                orderedObjects.Add(objects[k]);
                                orderedFaces.Add(faces[k]);

                                orderedLinks.Add(null);
                                orderedObjects.Add(null);
                                orderedFaces.Add(null);

                                otherFaces[l] = null;
                            }
                        }
                        else
                        {
                            orderedLinks.Add(link);
                            orderedObjects.Add(objects[k]);
                            orderedFaces.Add(faces[k]);

                            orderedLinks.Add(null);
                            orderedObjects.Add(null);
                            orderedFaces.Add(null);

                            otherFaces[l] = null;
                        }
                    }
                }
            }

            links.Clear();
            links.AddRange(orderedLinks);
            objects.Clear();
            objects.AddRange(orderedObjects);
            faces.Clear();
            faces.AddRange(orderedFaces);
        }

        /// <summary>
        /// A pair matches when AlignmentFactory finds an alignment between the two links' c()
        /// objects and its point lies within the range checked by IsDistanceValid.
        /// </summary>
        bool IsPairMatch(AssociationLink first, AssociationLink second, LCS startLcs, LCS endLcs)
        {
            var alignment = AlignmentFactory.GetAlignment(first.c(), second.c());

            return alignment != null && IsDistanceValid(alignment, startLcs, endLcs);
            
        }
        /// <summary>
        /// d1 is the distance between the two LCS origins, and d2 and d3 are the distances from the
        /// alignment point to each origin; the point passes when both are at most d1 minus 0.00001.
        /// Example: origins (0,0,0) and (10,0,0) with point (4,0,0) give d1=10, d2=4, d3=6, so
        /// true; point (12,0,0) gives d2=12, so false. A point off the line can still pass if it is
        /// close enough to both origins.
        /// </summary>
        bool IsDistanceValid(AlignmentInfo alignment, LCS startLcs, LCS endLcs)
        {
            if (alignment == null|| alignment.A().GetPoint()==null) return false;
            var d1 = startLcs.Geometry.Origin.Distance(endLcs.Geometry.Origin);
            var d2 = startLcs.Geometry.Origin.Distance(alignment.A().GetPoint());
            var d3 = endLcs.Geometry.Origin.Distance(alignment.A().GetPoint());

            return d1 - 0.00001 >= d2 && d1 - 0.00001 >= d3;
        }
        /// <summary>
        /// Compares each component separately against an absolute tolerance, 0.001 by default:
        /// (1,0,0) and (0.9995,0.001,0) are close, while (1,0,0) and (0.998,0,0) are not.
        /// </summary>
        bool AreDirectionsClose(BaseDirection first, BaseDirection second, double tolerance=0.001)
        {
            return Math.Abs(first.X - second.X) <= tolerance && Math.Abs(first.Y - second.Y) <= tolerance && Math.Abs(first.Z - second.Z) <= tolerance;
        }
        /// <summary>
        /// Two links count as aligned when their axes, each running from the end LCS origin to the
        /// start LCS origin, are parallel or antiparallel, and the vector joining the links also
        /// runs along the first axis, so the links are collinear.
        /// </summary>
        bool ArePairsAligned(AssociationLink first, AssociationLink second)
        {
            var firstStart = FragmentOps.A(first, LcsNames.rw) as LCS;
            var firstEnd = FragmentOps.A(first, LcsNames.rX) as LCS;
            var secondStart = FragmentOps.A(second, LcsNames.rw) as LCS;
            var secondEnd = FragmentOps.A(second, LcsNames.rX) as LCS;

            var firstAxis = ((firstStart.Geometry.Origin - firstEnd.Geometry.Origin) as BaseDirection).NormalizedVector();
            var secondAxis = ((secondStart.Geometry.Origin - secondEnd.Geometry.Origin) as BaseDirection).NormalizedVector();
            var between = (firstStart.Geometry.Origin - secondEnd.Geometry.Origin) as BaseDirection;
            // If the first start and second end coincide within 0.00001, the joining vector would
            // be zero, so the other pair of ends is tried. If those coincide too, the first link's
            // own axis is used, and the second test then passes by construction.
            if ((between as BaseDirection).Magnitude < 0.00001)
            {
                between = (secondStart.Geometry.Origin - firstEnd.Geometry.Origin) as BaseDirection;
                if ((between as BaseDirection).Magnitude < 0.00001)
                {
                    between = (firstStart.Geometry.Origin - firstEnd.Geometry.Origin) as BaseDirection;
                }
            }
            var betweenAxis = between.NormalizedVector();

            return
                (AreDirectionsClose(firstAxis, secondAxis) || AreDirectionsClose(firstAxis, Negate(secondAxis))) && 
                (AreDirectionsClose(firstAxis, betweenAxis) || AreDirectionsClose(firstAxis, Negate(betweenAxis)));
        }
        /// <summary>
        /// Same collinearity test as ArePairsAligned, but taking the values returned by V() and v()
        /// of each end in place of LCS origins.
        /// </summary>
        bool ArePointsAligned(ConnectionEnd first, ConnectionEnd second)
        {
            var firstStart = first.V();
            var firstEnd = first.v();
            var secondStart = second.V();
            var secondEnd = second.v();

            var firstAxis = ((firstStart - firstEnd) as BaseDirection).NormalizedVector();
            var secondAxis = ((secondStart - secondEnd) as BaseDirection).NormalizedVector();
            var between = firstStart - secondEnd;
            if ((between as BaseDirection).Magnitude < 0.00001)
            {
                between = secondStart - firstEnd;
                if ((between as BaseDirection).Magnitude < 0.00001)
                {
                    between = firstStart - firstEnd;
                }
            }
            var betweenAxis = between.NormalizedVector();

            return
                (AreDirectionsClose(firstAxis, secondAxis) || AreDirectionsClose(firstAxis, Negate(secondAxis))) &&
                (AreDirectionsClose(firstAxis, betweenAxis) || AreDirectionsClose(firstAxis, Negate(betweenAxis)));
        }
        /// <summary>
        /// Component-wise negation, used so that antiparallel directions are accepted too.
        /// </summary>
        Direction Negate(Direction direction)
        {
            return new Direction(-direction.X, -direction.Y, -direction.Z);
        }

        /// <summary>
        /// Builds a new fragment in the source fragment's document that copies the source: the same
        /// source LCS name and target LCS, its variables, and the value and unit of parameter
        /// ParameterNames.sG. A base transformation group on the copy's target LCS maps the
        /// source's target LCS onto the LCS found under the source LCS name. The copy is
        /// regenerated, its LCS are synced with the source by SyncFragmentLcs, and it is
        /// regenerated again through DesignResult before being returned. second is checked only for
        /// null.
        /// </summary>
        Fragment3D CreateFragmentCopy(AssociationLink first, AssociationLink second)
        {
            if (first == null || second == null)  return null;
            var ownerDocument = ((ModelObject)first.c().a().a()).Document;
            var source = first.c().a().a();
            var copy = new Fragment3D(ParameterNames.sz, ownerDocument);
            if (copy == null)  return null;

            copy.FixByFragmentLCS(source.SourceLCSName, source.TargetLCS);
            copy.GetVariablesFromFragment(source);
            ParameterWriter.A(copy, ParameterNames.sG, ParameterWriter.GetLcsOrValue(source, ParameterNames.sG), ParameterWriter.GetUnit(source, ParameterNames.sG));
            copy.Transformations.SourceCSType = TransformationLCSType.CS_TYPE_CURRENT;
            var group = copy.Transformations.AddBaseTransfGroup();
            group.SetLCS(copy.TargetLCS, false);
            var sourceLcs = ParameterWriter.GetLcsOrValue(source, source.SourceLCSName) as LCS;
            group.AddMap(LcsMapBuilder.A(source.TargetLCS, sourceLcs));

            copy.Regenerate(false);

            SyncFragmentLcs(source, copy, false);

            DesignResult.Regenerate(copy);

            return copy;

        }
    }
}
