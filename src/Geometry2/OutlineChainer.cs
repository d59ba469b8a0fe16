namespace Geometry2
{
    using System;
    using TFlex.Drawing;
    using Shapes;
    using System.Collections.Generic;
    using TFlex.Model.Model2D;
    using TFlex.Model;

    /// <summary>
    /// zur Beschreibung von Linien
    /// </summary>
    [Obsolete("muss neu strukturiert werden")]
    public class OutlineChainer
    {
        /// <summary>
        /// Liste der gemeinsamen Linien
        /// </summary>
        private List<OutlineBase> segments;

        /// <summary>
        /// gibt an ob der Auszug geschlossen
        /// ist
        /// </summary>
        private bool isClosed;

        /// <summary>
        /// gibt an ob der Auszug geschlossen
        /// ist
        /// </summary>
        public bool IsClosed() => isClosed;

        /// <summary>
        /// Dictionary mit Linienzügen x[idxLinienzug](y[idxLinienzügePosition](LinieneBogen))
        /// </summary>
        private System.Collections.Generic.Dictionary<int, List<OutlineBase>> chains = new System.Collections.Generic.Dictionary<int, List<OutlineBase>>();

        public OutlineChainer()
        {
            this.segments = new List<OutlineBase>();
        }

        /// <summary>
        /// fügt eine Linie als getrenntes
        /// Objekt hinzu
        /// </summary>
        /// <param name="segment">die hinzuzufügende Linie</param>
        public void AddSegment(OutlineBase segment)
        {
            segments.Add(segment);
        }

        /// <summary>
        /// erstellt Linienzüge
        /// </summary>
        public void ChainSegments(double tolerance = 1E-06)
        {
            // Chains are built greedily: each pass takes the first remaining segment whose end
            // lies within tolerance of the current end.
            if (this.segments.Count > 1)
            {
                var result = new Dictionary<int, List<OutlineBase>>();
                // bestehende Listen werden untersucht
                // es wird geprüft, wo weitere
                // dazugehängt werden können 
                // bis entweder keine Linien/Bögen
                // mehr übrig sind oder der
                // Linienzug wieder geschlossen
                // ist.
                // bool wird gesetzt, falls die Startverbindung und
                // Endverbindung verbunden werden müssen.

                // Arbeitsliste wird angelegt
                var workList = new List<OutlineBase>();
                // aktueller Linienzug wird angelegt
                var currentChain = new List<OutlineBase>();
                workList.AddRange(segments);
                // Startobjekt wird angelegt und in den Linienzug aufgenommen
                var current = segments[0];
                currentChain.Add(current);
                // current.IsReversed(bool) stores the reversed flag that IsReversed() returns later.
                current.IsReversed(false);
                // Startobjekt wird aus der Arbeitsliste entfernt
                workList.RemoveAt(0);
                // Verbindung wird auf den Endpunkt gesetzt
                var reversed = false;
                // Schleife bis keine Objekte mehr vorhanden sind.
                while (workList.Count > 0)
                {
                    // eine Bearbeitung hat stattgefunden
                    var processed = false;
                    // in der Arbeitsliste wird nach dem nächsten Element gesucht
                    for (var index = 0; index < workList.Count; index++)
                    {
                        // falls eigene Schleife (Kreis) nach anderem Objekt suchen
                        if (!reversed)
                        {
                            // Anfang an den Anfang anhängen
                            if (global::GeometryTools.GeometryMath.DistanceTo(current.EndPoint(), workList[index].StartPoint()) < tolerance)
                            {
                                current = workList[index];
                                currentChain.Add(workList[index]);
                                workList.RemoveAt(index);
                                reversed = false;
                                current.IsReversed(false);
                                processed = true;
                                break;
                            }

                            // Anfang an das Ende anhängen
                            if (!(global::GeometryTools.GeometryMath.DistanceTo(current.EndPoint(), workList[index].EndPoint()) < tolerance))
                                continue;
                            current = workList[index];
                            currentChain.Add(workList[index]);
                            workList.RemoveAt(index);
                            reversed = true;
                            current.IsReversed(true);
                            processed = true;
                            break;
                        }

                        // Ende an den Anfang anhängen
                        if (global::GeometryTools.GeometryMath.DistanceTo(current.StartPoint(), workList[index].StartPoint()) < tolerance)
                        {
                            current = workList[index];
                            currentChain.Add(workList[index]);
                            workList.RemoveAt(index);
                            reversed = false;
                            current.IsReversed(false);
                            processed = true;
                            break;
                        }

                        // Ende an das Ende anhängen
                        if (!(global::GeometryTools.GeometryMath.DistanceTo(current.StartPoint(), workList[index].EndPoint()) < tolerance))
                            continue;
                        current = workList[index];
                        currentChain.Add(workList[index]);
                        workList.RemoveAt(index);
                        reversed = true;
                        current.IsReversed(true);
                        processed = true;
                        break;
                    }

                    // falls keine Bearbeitung vorgenommen wurde, gehört dieser Linienzug zu einem
                    // neuen Zug
                    if (!processed)
                    {
                        // No segment connects, so the chain is stored and a new one starts with
                        // the next free segment.
                        result.Add(result.Count, currentChain);
                        currentChain = new List<OutlineBase>();
                        // das erste Object wird aus der Liste entfernt
                        current = workList[0];
                        currentChain.Add(current);
                        workList.RemoveAt(0);

                        reversed = false;
                    }
                }

                // The last open chain is stored as well.
                result.Add(result.Count, currentChain);

                this.chains = result;
            }
            else if (segments.Count == 1)
                this.chains = new Dictionary<int, List<OutlineBase>> { { 0, segments } };
        }

        public void Verify(double tolerance)
        {
        }

        /// <summary>
        /// prüft ob Linienzug geschlossen ist
        /// </summary>
        /// <remarks>setzt isClosed so wie letzter
        /// Linienzug</remarks>
        public void CheckClosed(double tolerance = 1E-06)
        {
            // isClosed is set once any chain closes and is never reset to false.
            foreach (var chain in this.chains)
            {
                var chainSegments = (List<OutlineBase>)chain.Value;
                var count = chainSegments.Count;
                // A chain whose last segment is reversed closes at that segment's start point.
                if (!chainSegments[0].IsReversed() && chainSegments[count - 1].IsReversed())
                {
                    // Start an Ende verbunden
                    // Abstand (x,y) im 2d Raum rechnen & prüfen, ob Linien auf einer Gerade liegen
                    if (global::GeometryTools.GeometryMath.DistanceTo(chainSegments[count - 1].StartPoint(), chainSegments[0].StartPoint()) <= tolerance)
                        this.isClosed = true;
                }
                else if (!chainSegments[0].IsReversed() && !chainSegments[count - 1].IsReversed() && global::GeometryTools.GeometryMath.DistanceTo(chainSegments[count - 1].EndPoint(), chainSegments[0].StartPoint()) <= tolerance)
                    this.isClosed = true;
            }
        }

        /// <summary>
        /// erstellt aus den Linienzügen neue Konturen
        /// </summary>
        /// <returns></returns>
        public Outline[] CreateOutlines(Document document, Page page, double tolerance = 1E-06)
        {
            var outlines = new List<Outline>();
            foreach (var chain in this.chains)
            {
                var chainSegments = (List<OutlineBase>)chain.Value;
                if (!this.isClosed)
                    this.CheckClosed(tolerance);
                // A chain is closed back to its first node when, as in CheckClosed, its last
                // segment's free end lies on its first segment's start.
                var last = chainSegments[chainSegments.Count - 1];
                var closeChain = !chainSegments[0].IsReversed() && global::GeometryTools.GeometryMath.DistanceTo(last.IsReversed() ? last.StartPoint() : last.EndPoint(), chainSegments[0].StartPoint()) <= tolerance;
                Node Node1 = null;
                Node Node2 = null;
                Node Node3 = null;
                for (var index = 0; index < chainSegments.Count; index++)
                {
                    TFlex.Model.Model2D.Outline outline = null;
                    if (index == 0)
                        outline = chainSegments[index].CreateOutline(document, page, Node2, out Node2, out Node1);
                    else if (index == chainSegments.Count - 1 & closeChain)
                        outline = chainSegments[index].CreateOutline(document, page, Node2, out Node2, out Node3, Node1);
                    else
                        outline = chainSegments[index].CreateOutline(document, page, Node2, out Node2, out Node3);
                    outlines.Add(outline);
                }
            }

            return outlines.ToArray();
        }

        /// <summary>
        /// löscht die Liste
        /// </summary>
        public void Clear()
        {
            // Only the input segments are cleared; existing chains and isClosed stay.
            segments.Clear();
        }
    }
}
