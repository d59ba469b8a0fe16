/*
 * Breaks the first wire of a 3D path into sample frames. Line edges keep their own interval, and
 * circle edges become chords of a polyline. A coordinate frame is created on the first segment and
 * carried along each following segment's tangent, so orientation stays continuous across edges.
 * Every sample records its position, orientation and the index of its source edge, and the samples
 * build up in one list that FindSample and GetSamples read.
 */
using System;
using System.Collections.Generic;
using a;
using TFlex.Model.Model3D.Geometry;

namespace App.Config
{
    /// <summary>
    /// Класс для разбиения path'а из гибов сгиба на линии-path
    /// </summary>
    public class PathSampler
    {
        /// <summary>
        /// Set by SamplePath and used to scale the frame to the path document's units.
        /// </summary>
        TFlex.Model.Model3D.Path3D sourcePath;
        int step;
        /// <summary>
        /// Количество сегментов сторон
        /// </summary>
        public int Step { get { return step; } set { step = value; } }
        public PathSampler()
        {
            this.Step = 1;
        }

        /// <summary>
        /// Список линий новых сторон
        /// </summary>
        List<PlacementDecorator> samples = new List<PlacementDecorator>();
        /// <summary>
        /// Получить сторону по номеру
        /// </summary>
        /// <param name="index">номер стронуы</param>
        /// <returns>линия</returns>
        public PlacementDecorator FindSample(int index)
        {
            // Several samples share one edge index, so this returns the first one recorded for
            // that edge, or null if there is none.
            return samples.Find(p => p.Index == index);
        }

        public List<PlacementDecorator> GetSamples()
        {
            // The internal list itself is returned, so the caller sees later additions, and
            // repeated SamplePath calls keep appending to it.
            return samples;
        }

        /// <summary>
        /// Считывание объекта и его разделение на куски
        /// </summary>
        /// <param name="path">Объект, который разбиваем</param>
        public void SamplePath(TFlex.Model.Model3D.Path3D path)
        {
            sourcePath = path;
            // The frame is shared across all edges so that each segment's orientation follows on
            // from the previous one.
            CoordinateSystem frame = null;
            // Only the first wire of the path is sampled, and edges that are neither lines nor
            // circles produce no samples.
            for (int edgeIndex = 0; edgeIndex < path.Geometry.Wire[0].Edges.Length; edgeIndex++)
            {
                BaseCurve curve = path.Geometry.Wire[0].Edges[edgeIndex].Curve;
                // A line edge is split into 100 equal parameter steps; for a circle this is reset
                // to 1, so each chord gives one sample at its start.
                int sampleCount = 100;
                List<Tuple<LineCurve, BaseInterval>> LS_newEdges = new List<Tuple<LineCurve, BaseInterval>>();

                //Если возвращается прямая линяя - пересчета не нужно, иначе идет разбиение линии на отрезки
                if (curve is LineCurve)
                {
                    // A line edge keeps its own interval from the path.
                    var line1 = path.Geometry.Wire[0].Edges[edgeIndex].Interval;
                    var line2 = curve as LineCurve;
                    LS_newEdges.Add(new Tuple<LineCurve, BaseInterval>(line2 as LineCurve, line1));
                }
                else if (curve is CircleCurve)
                {
                    List<Point3D> LS_ptsRound = new List<Point3D>();
                    BaseCurve bc = curve;
                    (bc as CircleCurve).EvalPolyline(0.01, 0.01, ref LS_ptsRound);
                    for (int i = 0; i < LS_ptsRound.Count - 1; i++)
                    {
                        Point3D sp = LS_ptsRound[i];
                        Point3D ep = LS_ptsRound[i + 1];

                        // Each pair of neighbouring polyline points becomes a line with a
                        // normalized direction and an interval from 0 to the chord length.
                        LineCurve newLine = new LineCurve(new Axis(sp, new Direction(ep - sp).NormalizedVector()));
                        Interval spep = new Interval(0, sp.Distance(ep));

                        LS_newEdges.Add(new Tuple<LineCurve, BaseInterval>(newLine, spep));
                        sampleCount = 1;
                    }
                }

                //Проходимся по полученным линиям и разбиваем их дополнительно на куски, чтобы получить сойник из Path и использовать стандартные методы огибания
                for (int j = 0; j < LS_newEdges.Count; j++)
                {
                    BaseInterval interval = LS_newEdges[j].Item2;
                    // For an interval 0..50 and 100 samples the step is 0.5, giving samples at 0,
                    // 0.5 … 49.5; the end point itself is never sampled.
                    double lineStep = (interval.End - interval.Start) / sampleCount;

                    //Создаем элементы системы координат для гиба
                    if (frame == null)
                    {
                        // The first frame has its origin at the curve start and X along the
                        // tangent; Z is some vector orthogonal to X, and Y = X × Z completes the
                        // frame.
                        frame = new CoordinateSystem(0.001);
                        if (sourcePath != null)
                            frame.PlaneSize = UnitScale.GetUnitToMeter(sourcePath.Document);
                        frame.Origin = curve.Eval(interval.Start);
                        frame.DirectionX = curve.Tangent(interval.Start);
                        frame.DirectionZ = frame.DirectionX.MakeOrtho();
                        frame.DirectionY = frame.DirectionX.CrossProduct(frame.DirectionZ);

                    }
                    else
                    {
                        // Later frames are turned along the new segment's tangent from the
                        // previous frame, not rebuilt from scratch, which keeps the twist
                        // consistent.
                        Direction dir = (LS_newEdges[j].Item1 as BaseCurve).Tangent(interval.Start);
                        frame = frame.FrameAlongDirection(dir, curve.Eval(interval.Start));
                    }


                    //Начинаем создавать куски отрезков прямых
                    for (int i = 0; i < sampleCount; i++)
                    {
                        //Создаем куски
                        double u1 = interval.Start + i * lineStep;
                        // Parameters outside the segment interval are skipped.
                        if (u1 < interval.Start || u1 > interval.End) continue;
                        Point3D p = (LS_newEdges[j].Item1 as BaseCurve).Eval(u1);
                        if (p != null)
                        {
                            PlacementDecorator sample = new PlacementDecorator();
                            sample.Origin = p;
                            sample.XDirection = (LS_newEdges[j].Item1 as BaseCurve).Tangent(u1);
                            // Every sample of a segment takes its orientation from the segment's
                            // frame.
                            sample.ZDirection = frame.DirectionZ;
                            sample.XDirection = frame.DirectionX;
                            sample.NormalDirection = frame.DirectionY;
                            // The source edge index links the sample back to its path edge for
                            // FindSample.
                            sample.Index = edgeIndex;
                            samples.Add(sample);
                        }
                    }
                }

            }
        }
    }
}
