/*
 * Turns a source element, a fragment holder or a profile role description into one placement
 * record. PlaceSimple, PlaceFragment or PlaceThreaded each fill the public fields of FeaturePlacer
 * on the same instance: state, Body, Entity, SourceOperation, Length, Origin, Alignment, the three
 * axes, Kind and Variant. Most paths build an ObjectSnapshot, turn it into Body through
 * FragmentBase.CreateFromItem and store a computed thickness as Length. When the source operation
 * is a Fragment3D with a named LCS, they take the axes from that LCS and shift its origin by a
 * size scaled with the document's unit-to-meter factor; otherwise the axes come from the node's
 * coordinate system. DimensionSet.ApplyFrom copies up to five sizes out of a FragmentBase, chosen
 * by a DimensionKind, and ProfileSpec holds a copyable placement description with a
 * tolerance-based comparison. The placer fields are not cleared between calls, so a reused
 * instance keeps whatever a later call does not overwrite.
 */
using ConnectorKind = App.Placement.Profiles.ConnectorKind;
using ConnectorRoleType = App.Placement.Connectors.ConnectorRoleType;
using System;
using App.Config;
using App.Dialogs;
using App.Fragments;
using App.Model.Processing;
using App.Ranges;
using Geometry;
using Dimensioning;
using Fragments;
using Localization;
using Localization2;
using a;
using ParameterSet = App.Fragments.ParameterSet;

namespace App.Placement {

    //
    // сложные типы для информации о размерах реализации сечения элемента

    // информация о размерах элемента
    public class FeaturePlacer {


        // тип сечения
        private BuildState state;
        /// <summary>
        /// Returns the kind recorded by the last Place method that ran, or BuildState.None as set
        /// by the constructor when none has run yet.
        /// </summary>
        public BuildState State()
        {
            return state;
        }

        // исходная двутавровая балка, если имеется или null
        public FragmentBase Body;
        // исходная неравнополочная двутавровая балка, если имеется или null
        public IDimensionSet Entity;
        // операция, сформировавшая исходный профиль балки; null - исходного профиля нет или операция уже удалена из модели
        public TFlex.Model.Model3D.Operation SourceOperation;

        // толщина листа, может быть ноль
        public IValueHolder Length;

        // информация для сечения, образованного гибкой элемента
        public FeaturePlacer()
        {
            // Only the state is set here; every public field stays at its default until a Place
            // method runs, so AxisX starts out null and the axis fallback in PlaceFragment and
            // PlaceThreaded can fire on a fresh instance.
            state = BuildState.None;
        }

        // инициализация сечения гибкого элемента
        public void PlaceSimple(IFeatureElement element, IGeometryNode node)
        {
            // The element is cast to IOperationBody to reach its source document, so the cast
            // throws InvalidCastException for an element that does not implement that interface.
            // The factor returned here divides the node's local width on the next line.
            double scale = global::a.UnitScale.GetUnitToMeter(((IOperationBody)element).Source().Document);
            // Width is divided by the unit-to-meter factor and rounded to two decimals. For
            // example, with a factor of 0.001 a local width of 0.0123456 gives 12.3456, which
            // rounds to 12.35; this rounded width, not a thickness, becomes Length below.
            double width = Math.Round(node.GetLocalWidth() / scale, 2);
            state = BuildState.Flexible;
            // Body, Entity and SourceOperation come straight from the element's own accessors, and
            // this is the only Place method that builds no snapshot.
            Body = element.Context();
            Entity = element.InputParameters();
            SourceOperation = element.Operation();
            Length = new DoubleValueConstraint(width);
            // The origin comes from the builder's start interval rather than from an LCS, so no
            // half-size shift is applied on this path.
            Origin = element.Builder().GetStartInterval().Origin;
            // Axis alignment is fixed here, and the three axes are taken from the node's
            // coordinate system on every call, with no LCS lookup and no null check.
            Alignment = Alignment.Axis;
            AxisX = node.GetCoordinateSystem().Geometry.DirectionX;
            AxisY = node.GetCoordinateSystem().Geometry.DirectionY;
            AxisZ = node.GetCoordinateSystem().Geometry.DirectionZ;
            // Role kind and variant are reset to their defaults, which replaces any values left by
            // an earlier PlaceThreaded call on the same instance.
            Kind = ConnectorRoleType.Default;
            Variant = ConnectorKind.Default;
        }

        // инициализация сечения для круглой трубы
        public void PlaceFragment(ILcsHolder holder, IGeometryNode node)
        {
            state = BuildState.Pipe;
            // The three sizes start at zero and are filled by reference from the holder's source
            // data; any value the extractor leaves untouched stays zero and flows into the name,
            // the snapshot and Length.
            double first = 0.0;
            double second = 0.0;
            double thickness = 0.0;
            // The starting resource text is always replaced by one of the two branches below
            // before it is used.
            string profitAchName = ResourceStrings.CachedText004();

            DimensionBuilder.ExtractDimensionValues(holder.GetSourceData(), ref first, ref second, ref thickness);

            // The snapshot gathers category, texts and two sizes before it becomes Body through
            // FragmentBase.CreateFromItem.
            ObjectSnapshot snapshot = new ObjectSnapshot();
            // по умолчанию внешний диаметр фиксированный
            if (holder.GetSourceData().Classification != default)
            {
                // изменяем внутренний диаметр
                profitAchName = ResourceStrings2.LocalizedString1652() + ResourceStrings.abO() + second.ToString() + ResourceStrings.CachedText029() + first.ToString();
            }
            else
            {
                // изменяем внешний диаметр
                profitAchName = ResourceStrings2.ResourceText189() + ResourceStrings.abO() + first.ToString() + ResourceStrings.CachedText029() + second.ToString();
            }
            // Title and description receive the same composed string here, while most
            // PlaceThreaded branches build them from two different leading texts.
            snapshot.category = ElementKind.FlatBar;
            snapshot.title = profitAchName;
            snapshot.description = profitAchName;
            // first goes to originY and second to originX; second is also the size used for the
            // half shift of the origin below.
            snapshot.originY = first;
            snapshot.originX = second;
            this.Body = FragmentBase.CreateFromItem(snapshot);

            // Entity is replaced by a fresh, empty ParameterSet, and no values are put into it on
            // this path.
            Entity = new ParameterSet();
            SourceOperation = holder.GetOperation();

            // толщина трубы
            Length = new DoubleValueConstraint(thickness);

            // сохраняем лист только если фрагмент сохранен как фрагмент
            // если часть конструкции, то не сохраняем
            if (SourceOperation is TFlex.Model.Model3D.Fragment3D) {
                // The LCS is looked up inside the fragment by the
                // DimensionBuilder.SecondaryModeKey name; if none is found, Origin keeps whatever
                // it held before, and the axes fall back to the node only if AxisX is still null.
                TFlex.Model.Model3D.LCS fragLCS = global::App.Config.VectorMath.FindLcs((TFlex.Model.Model3D.Fragment3D) SourceOperation, DimensionBuilder.SecondaryModeKey);
                if (fragLCS != null) {
                    // необходимо чуть-чуть сместить начало фрагмента для совмещения с серединой профиля
                    Origin = fragLCS.Geometry.Origin + VectorExtensions.ScaleDirection(fragLCS.Geometry.DirectionZ, second * 0.5 * global::a.UnitScale.GetUnitToMeter(SourceOperation.Document));
                    AxisX = fragLCS.Geometry.DirectionX;
                    AxisY = fragLCS.Geometry.DirectionY;
                    AxisZ = fragLCS.Geometry.DirectionZ;
                }
            }

            // тип трубы
            Alignment = holder.GetSourceData().Mode;

            // направление по умолчанию
            if (AxisX == null)
            {
                // These node axes are used only while AxisX is still null, that is, when the
                // operation is not a Fragment3D or has no matching LCS and no earlier call on this
                // instance set the axes.
                AxisX = node.GetCoordinateSystem().Geometry.DirectionX;
                AxisY = node.GetCoordinateSystem().Geometry.DirectionY;
                AxisZ = node.GetCoordinateSystem().Geometry.DirectionZ;
            }

            // Kind and Variant go back to their defaults, so a holder-based placement never keeps
            // them from a previous PlaceThreaded call.
            Kind = ConnectorRoleType.Default;
            Variant = ConnectorKind.Default;
        }

        /// <summary>
        /// Origin is set by PlaceSimple and otherwise only inside the LCS branches, so after
        /// PlaceFragment or PlaceThreaded without a matching LCS it keeps its earlier value, which
        /// on a new instance is the field default.
        /// </summary>
        public TFlex.Model.Model3D.Geometry.BasePoint3D Origin;
        // тип трубы
        public Alignment Alignment;

        /// <summary>
        /// The three axes are always assigned together, and AxisX alone serves as the test for
        /// whether any axes have been set yet; some PlaceThreaded branches swap two LCS directions
        /// before storing them.
        /// </summary>
        public TFlex.Model.Model3D.Geometry.ModelDirection AxisX;
        public TFlex.Model.Model3D.Geometry.ModelDirection AxisY;
        public TFlex.Model.Model3D.Geometry.ModelDirection AxisZ;

        // тип ( исполнение ) сечения
        public ConnectorRoleType Kind;

        // положение элемента
        public ConnectorKind Variant;

        // инициализация сечения для элемента с сечением группы
        public void PlaceThreaded(IOperationSource source, IGeometryNode node, ConnectorKind variant)
        {

            // State, Kind and Variant are set before the Grade dispatch, so they change even when
            // no branch below matches, while every other field keeps its old value.
            state = BuildState.Profile;
            // The role data supplies the grade and every size used below; its Measure and Count
            // fields feed the formulas in each branch.
            FragmentData data = source.GetRole();

            Kind = data.Grade;
            // The BentProfile branch below reads this field, not the parameter, to pick its
            // layout, so the assignment must come before the dispatch.
            this.Variant = variant;

            // Channel and IBeam share one branch, and it is the only PlaceThreaded branch that
            // produces an IBeam snapshot.
            if (data.Grade == ConnectorRoleType.Channel || data.Grade == ConnectorRoleType.IBeam)
            {
                // швеллер или двутавр

                ObjectSnapshot snapshot = new ObjectSnapshot();
                snapshot.category = ElementKind.IBeam;
                // Title and description join Measure07, Measure08 and Measure09 with the same
                // separator resource; only their leading texts differ.
                snapshot.title = ResourceStrings.aHX() + data.Measure07.ToString() + ResourceStrings.CachedText029() + data.Measure08.ToString() + ResourceStrings.CachedText029() + data.Measure09.ToString();
                snapshot.description = ResourceStrings2.ResourceText1992() + ResourceStrings.abO() + data.Measure07.ToString() + ResourceStrings.CachedText029() + data.Measure08.ToString() + ResourceStrings.CachedText029() + data.Measure09.ToString();
                snapshot.originY = data.Measure08;
                snapshot.originX = data.Measure07;
                snapshot.offsetX2 = data.Measure09;
                // Measure10 feeds three snapshot fields, and offsetZ2 gets half of it; for
                // example, Measure10 = 8 gives scaleX = 8, offsetY = 8 and offsetZ2 = 4.
                snapshot.scaleX = data.Measure10;
                snapshot.offsetY = data.Measure10;
                snapshot.offsetZ2 = data.Measure10 * 0.5;
                this.Body = FragmentBase.CreateFromItem(snapshot);

                // Entity is reset to an empty ParameterSet in every PlaceThreaded branch except
                // the bent Channel variant, which fills it with four values.
                Entity = new ParameterSet();
                // SourceOperation decides, through the Fragment3D test below, whether an LCS is
                // searched at all; any other operation type goes straight to the node-axis
                // fallback.
                SourceOperation = source.GetOperation();

                // Thickness is two Measure14 plus (Count01 − 1) Measure15; for example, Measure14
                // = 5, Count01 = 3 and Measure15 = 10 give 10 + 20 = 30. With Count01 = 1 the
                // second term drops out, and with 0 it is subtracted.
                double thickness = 2 * data.Measure14 + (data.Count01 - 1) * data.Measure15;
                Length = new DoubleValueConstraint(thickness);

                if (SourceOperation is TFlex.Model.Model3D.Fragment3D) {
                    // Most PlaceThreaded branches find the LCS by the TextResources.LabelTwo name,
                    // while the rectangular pipe and the bent-profile variants use other resource
                    // names.
                    TFlex.Model.Model3D.LCS fragLCS = global::App.Config.VectorMath.FindLcs((TFlex.Model.Model3D.Fragment3D) SourceOperation, TextResources.LabelTwo);
                    if (fragLCS != null) {
                        // необходимо чуть-чуть сместить начало фрагмента для совмещения с серединой профиля
                        Origin = fragLCS.Geometry.Origin + VectorExtensions.ScaleDirection(fragLCS.Geometry.DirectionX, (-thickness) * 0.5 * global::a.UnitScale.GetUnitToMeter(SourceOperation.Document));
                        AxisX = fragLCS.Geometry.DirectionX;
                        AxisY = fragLCS.Geometry.DirectionY;
                        AxisZ = fragLCS.Geometry.DirectionZ;
                    }
                }

                // Axis alignment is kept for this branch, whereas every other PlaceThreaded branch
                // sets Edge.
                Alignment = Alignment.Axis;

                // направление по умолчанию
                if (AxisX == null) {
                    // Falls back to the node's axes when no LCS set AxisX; the same pattern closes
                    // every branch below.
                    AxisX = node.GetCoordinateSystem().Geometry.DirectionX;
                    AxisY = node.GetCoordinateSystem().Geometry.DirectionY;
                    AxisZ = node.GetCoordinateSystem().Geometry.DirectionZ;
                }
            }
            else if (data.Grade == ConnectorRoleType.AngledBend)
            {
                // уголок гнутый под углом

                ObjectSnapshot snapshot = new ObjectSnapshot();

                // summand and two are flags derived from Count12: 2 gives (0, 1), 3 gives (1, 0),
                // 4 gives (1, 1), any value above 4 gives (1, 0), and values of 1 or less give (0,
                // 0).
                int summand = 0;
                int two = 0; // если углы отгиба двойные, то два законцовки

                if (data.Count12 > 2)
                {
                    summand = 1;
                }
                if (data.Count12 == 4 || data.Count12 == 2)
                {
                    two = 1;
                }

                // The two flag adds twice Measure37; for example, Measure35 = 50, Measure36 = 3,
                // Measure37 = 10 and Count12 = 4 give 50 + 6 + 20 = 76, while Count12 = 3 gives
                // 56.
                double width = data.Measure35 + 2 * data.Measure36 + two * data.Measure37 * 2;

                snapshot.category = ElementKind.FlatBar;
                // The width goes to originY and Measure27 to originX, and the same two numbers are
                // joined into the title and description.
                snapshot.title = ResourceStrings2.ResourceText189() + ResourceStrings.abO() + width.ToString() + ResourceStrings.CachedText029() + data.Measure27.ToString();
                snapshot.description = ResourceStrings2.ResourceText188() + ResourceStrings.abO() + width.ToString() + ResourceStrings.CachedText029() + data.Measure27.ToString();
                snapshot.originY = width;
                snapshot.originX = data.Measure27;
                this.Body = FragmentBase.CreateFromItem(snapshot);

                Entity = new ParameterSet();
                SourceOperation = source.GetOperation();

                // summand adds Measure33 only when Count12 is above 2; for example, Measure30,
                // Measure31 and Measure32 of 2, 3 and 4 with Measure33 = 5 give 9, or 14 when
                // Count12 = 3.
                double thickness = data.Measure30 + data.Measure31 + data.Measure32 + summand * data.Measure33;
                Length = new DoubleValueConstraint(thickness);
                if (SourceOperation is TFlex.Model.Model3D.Fragment3D) {
                    TFlex.Model.Model3D.LCS fragLCS = global::App.Config.VectorMath.FindLcs((TFlex.Model.Model3D.Fragment3D) SourceOperation, TextResources.LabelTwo);
                    if (fragLCS != null) {
                        // необходимо чуть-чуть сместить начало системы координат для совмещения с серединой профиля
                        Origin = fragLCS.Geometry.Origin + VectorExtensions.ScaleDirection(fragLCS.Geometry.DirectionX, (-thickness) * 0.5 * global::a.UnitScale.GetUnitToMeter(SourceOperation.Document));
                        AxisX = fragLCS.Geometry.DirectionX;
                        AxisY = fragLCS.Geometry.DirectionY;
                        AxisZ = fragLCS.Geometry.DirectionZ;
                    }
                }

                Alignment = Alignment.Edge;

                // направление по умолчанию
                if (AxisX == null) {
                    AxisX = node.GetCoordinateSystem().Geometry.DirectionX;
                    AxisY = node.GetCoordinateSystem().Geometry.DirectionY;
                    AxisZ = node.GetCoordinateSystem().Geometry.DirectionZ;
                }
            }
            else if (data.Grade == ConnectorRoleType.RoundedBend)
            {
                // уголок гнутый с закруглениями
                ObjectSnapshot snapshot = new ObjectSnapshot();

                // The width is Measure28 plus two Measure12, so 40 and 2 give 44; the thickness
                // below uses the same formula as the Channel and IBeam branch.
                double width = data.Measure28 + 2 * data.Measure12;

                snapshot.category = ElementKind.FlatBar;
                snapshot.title = ResourceStrings2.ResourceText189() + ResourceStrings.abO() + width.ToString() + ResourceStrings.CachedText029() + data.Measure27.ToString();
                snapshot.description = ResourceStrings2.ResourceText188() + ResourceStrings.abO() + width.ToString() + ResourceStrings.CachedText029() + data.Measure27.ToString();
                snapshot.originY = width;
                snapshot.originX = data.Measure27;
                this.Body = FragmentBase.CreateFromItem(snapshot);

                Entity = new ParameterSet();
                SourceOperation = source.GetOperation();

                double thickness = (data.Count01 - 1) * data.Measure15 + 2 * data.Measure14;
                Length = new DoubleValueConstraint(thickness);
                if (SourceOperation is TFlex.Model.Model3D.Fragment3D) {
                    TFlex.Model.Model3D.LCS fragLCS = global::App.Config.VectorMath.FindLcs((TFlex.Model.Model3D.Fragment3D) SourceOperation, TextResources.LabelTwo);
                    if (fragLCS != null) {
                        // необходимо чуть-чуть сместить начало системы координат для совмещения с серединой профиля
                        Origin = fragLCS.Geometry.Origin + VectorExtensions.ScaleDirection(fragLCS.Geometry.DirectionX, (-thickness) * 0.5 * global::a.UnitScale.GetUnitToMeter(SourceOperation.Document));
                        AxisX = fragLCS.Geometry.DirectionX;
                        AxisY = fragLCS.Geometry.DirectionY;
                        AxisZ = fragLCS.Geometry.DirectionZ;
                    }
                }

                Alignment = Alignment.Edge;

                // направление по умолчанию
                if (AxisX == null) {
                    AxisX = node.GetCoordinateSystem().Geometry.DirectionX;
                    AxisY = node.GetCoordinateSystem().Geometry.DirectionY;
                    AxisZ = node.GetCoordinateSystem().Geometry.DirectionZ;
                }
            }
            else if (data.Grade == ConnectorRoleType.CornerBead)
            {
                // угловой штапик

                ObjectSnapshot snapshot = new ObjectSnapshot();

                // The layout is picked by comparing Text06 with two resource strings; if it
                // matches neither, the snapshot keeps its default field values and is still turned
                // into Body.
                if (data.Text06 == ResourceStrings.aHx())
                {
                    // This case fills seven sizes of an EqualAngle snapshot, while the other case
                    // fills only two sizes of a FlatBar.
                    snapshot.category = ElementKind.EqualAngle;
                    snapshot.title = ResourceStrings.aHY() + data.Measure38.ToString();
                    snapshot.description = ResourceStrings2.ResourceText2073() + ResourceStrings.abO() + data.Measure38.ToString();
                    snapshot.originY = data.Measure08;
                    snapshot.originX = data.Measure38;
                    snapshot.offsetX2 = data.Measure09;
                    snapshot.originZ = data.Measure39;
                    snapshot.offsetY = data.Measure41;
                    snapshot.offsetZ2 = data.Measure42;
                    snapshot.scaleZ = data.Measure40;
                }
                else if (data.Text06 == ResourceStrings.aHy())
                {
                    // In the FlatBar case Measure38 becomes originY and Measure08 originX, the
                    // reverse of the pairing the EqualAngle case uses for these two measures.
                    snapshot.category = ElementKind.FlatBar;
                    snapshot.title = ResourceStrings2.ResourceText189() + ResourceStrings.abO() + data.Measure38.ToString() + ResourceStrings.CachedText029() + data.Measure08.ToString();
                    snapshot.description = ResourceStrings2.ResourceText188() + ResourceStrings.abO() + data.Measure38.ToString() + ResourceStrings.CachedText029() + data.Measure08.ToString();
                    snapshot.originY = data.Measure38;
                    snapshot.originX = data.Measure08;
                }

                // Body is created after the Text06 test in every outcome, so both cases share the
                // Entity, thickness and placement steps below.
                this.Body = FragmentBase.CreateFromItem(snapshot);

                Entity = new ParameterSet();
                SourceOperation = source.GetOperation();

                // Measure13 counts toward the thickness only when Text07 equals the resource
                // string checked here; any other text zeroes it.
                double flange = data.Measure13;
                if (data.Text07 != ResourceStrings.aEe())
                {
                    // нет простановки полки - не округляем ее
                    flange = 0;
                }

                // Four times the flange and four times Measure12 are added; for example, Measure07
                // = 3, Measure12 = 1, Measure13 = 2 and Measure43 = 5 give 6 + 4 + 8 + 5 = 23 when
                // the flange counts, or 15 when it does not.
                double thickness = 2 * data.Measure07 + 4 * data.Measure12 + 4 * flange + data.Measure43;

                Length = new DoubleValueConstraint(thickness);
                if (SourceOperation is TFlex.Model.Model3D.Fragment3D) {
                    TFlex.Model.Model3D.LCS fragLCS = global::App.Config.VectorMath.FindLcs((TFlex.Model.Model3D.Fragment3D) SourceOperation, TextResources.LabelTwo);
                    if (fragLCS != null) {
                        // необходимо чуть-чуть сместить начало системы координат для совмещения с серединой профиля
                        Origin = fragLCS.Geometry.Origin + VectorExtensions.ScaleDirection(fragLCS.Geometry.DirectionX, (-thickness) * 0.5 * global::a.UnitScale.GetUnitToMeter(SourceOperation.Document));
                        AxisX = fragLCS.Geometry.DirectionX;
                        AxisY = fragLCS.Geometry.DirectionY;
                        AxisZ = fragLCS.Geometry.DirectionZ;
                    }
                }


                Alignment = Alignment.Edge;

                // направление по умолчанию
                if (AxisX == null) {
                    AxisX = node.GetCoordinateSystem().Geometry.DirectionX;
                    AxisY = node.GetCoordinateSystem().Geometry.DirectionY;
                    AxisZ = node.GetCoordinateSystem().Geometry.DirectionZ;
                }
            }
            else if (data.Grade == ConnectorRoleType.PipeOrRod)
            {
                // трубы и круг

                ObjectSnapshot snapshot = new ObjectSnapshot();

                // By default dc = 1, dct = 1 and ctr = 0; a Text08 equal to the resource string
                // below sets dc = 2, dct = 0 and ctr = 1, which drops Measure15 from the width,
                // doubles Measure13 and adds Measure45 to the thickness.
                int dc = 1;
                int dct = 1;
                int ctr = 0;

                if (data.Text08 == ResourceStrings.aEd())
                {
                    // круг
                    dc = 2;
                    dct = 0;
                    ctr = 1;
                }

                // For example, Measure14 = 4 and Measure15 = 20 give a width of 28 by default and
                // 8 when the Text08 test matches.
                double width = 2 * data.Measure14 + dct * data.Measure15;

                // Measure46 fills originX and, together with the width, the title and description.
                snapshot.category = ElementKind.FlatBar;
                snapshot.title = ResourceStrings2.ResourceText189() + ResourceStrings.abO() + width.ToString() + ResourceStrings.CachedText029() + data.Measure46.ToString();
                snapshot.description = ResourceStrings2.ResourceText188() + ResourceStrings.abO() + width.ToString() + ResourceStrings.CachedText029() + data.Measure46.ToString();
                snapshot.originY = width;
                snapshot.originX = data.Measure46;
                this.Body = FragmentBase.CreateFromItem(snapshot);

                Entity = new ParameterSet();
                SourceOperation = source.GetOperation();

                // нейтральную плоскость сместить изгиба
                double thickness = 2 * data.Measure12 + dc * data.Measure13 + ctr * data.Measure45;

                // With Measure12 = 1, Measure13 = 3 and Measure45 = 6, the thickness above is 2 +
                // 3 = 5 by default and 2 + 6 + 6 = 14 when the Text08 test matches.
                Length = new DoubleValueConstraint(thickness);

                if (SourceOperation is TFlex.Model.Model3D.Fragment3D) {
                    TFlex.Model.Model3D.LCS fragLCS = global::App.Config.VectorMath.FindLcs((TFlex.Model.Model3D.Fragment3D) SourceOperation, TextResources.LabelTwo);
                    if (fragLCS != null) {
                        // необходимо чуть-чуть сместить начало системы координат для совмещения с серединой профиля
                        Origin = fragLCS.Geometry.Origin + VectorExtensions.ScaleDirection(fragLCS.Geometry.DirectionX, (-thickness) * 0.5 * global::a.UnitScale.GetUnitToMeter(SourceOperation.Document));
                        AxisX = fragLCS.Geometry.DirectionX;
                        AxisY = fragLCS.Geometry.DirectionY;
                        AxisZ = fragLCS.Geometry.DirectionZ;
                    }
                }

                Alignment = Alignment.Edge;

                // направление по умолчанию
                if (AxisX == null) {
                    AxisX = node.GetCoordinateSystem().Geometry.DirectionX;
                    AxisY = node.GetCoordinateSystem().Geometry.DirectionY;
                    AxisZ = node.GetCoordinateSystem().Geometry.DirectionZ;
                }
            }
            else if (data.Grade == ConnectorRoleType.RectangularPipe)
            {
                // прямоугольная труба

                ObjectSnapshot snapshot = new ObjectSnapshot();
                snapshot.category = ElementKind.FlatBar;
                // Width and thickness are read directly from Measure48 and Measure47 without any
                // formula, and Measure49 goes to originX.
                double width = data.Measure48;
                snapshot.title = ResourceStrings2.ResourceText189() + ResourceStrings.abO() + width.ToString() + ResourceStrings.CachedText029() + data.Measure49.ToString();
                snapshot.description = ResourceStrings2.ResourceText188() + ResourceStrings.abO() + width.ToString() + ResourceStrings.CachedText029() + data.Measure49.ToString();
                snapshot.originY = width;
                snapshot.originX = data.Measure49;
                this.Body = FragmentBase.CreateFromItem(snapshot);

                Entity = new ParameterSet();
                SourceOperation = source.GetOperation();

                // нейтральную плоскость сместить изгиба
                double thickness = data.Measure47;

                Length = new DoubleValueConstraint(thickness);

                if (SourceOperation is TFlex.Model.Model3D.Fragment3D) {
                    // This branch looks up the LCS by ResourceStrings.aAv instead of the LabelTwo
                    // name used by most branches.
                    TFlex.Model.Model3D.LCS fragLCS = global::App.Config.VectorMath.FindLcs((TFlex.Model.Model3D.Fragment3D) SourceOperation, ResourceStrings.aAv());
                    if (fragLCS != null) {
                        // необходимо чуть-чуть сместить начало системы координат для совмещения с серединой профиля
                        Origin = fragLCS.Geometry.Origin + VectorExtensions.ScaleDirection(fragLCS.Geometry.DirectionY, (-(width + data.Measure39 * 0.5)) * 0.5 * global::a.UnitScale.GetUnitToMeter(SourceOperation.Document));
                        AxisX = fragLCS.Geometry.DirectionX;
                        AxisY = fragLCS.Geometry.DirectionY;
                        AxisZ = fragLCS.Geometry.DirectionZ;
                    }
                }


                Alignment = Alignment.Edge;

                // направление по умолчанию
                if (AxisX == null) {
                    AxisX = node.GetCoordinateSystem().Geometry.DirectionX;
                    AxisY = node.GetCoordinateSystem().Geometry.DirectionY;
                    AxisZ = node.GetCoordinateSystem().Geometry.DirectionZ;
                }
            }
            else if (data.Grade == ConnectorRoleType.BentProfile)
            {
                // Inside BentProfile the Variant field picks one of five layouts; for any other
                // value, only state, Kind and Variant change, and Body, Entity, Length, Origin and
                // the axes keep their earlier values.
                if (Variant == ConnectorKind.ZetaUp)
                {
                    // уголок гнутый зета - выпуклость вверх
                    ObjectSnapshot snapshot = new ObjectSnapshot();

                    // The four flags switch on in sequence as Count11 grows: 2 sets only summad, 3
                    // adds two, 4 adds three, and 5 or more sets all four, while 1 or less leaves
                    // all of them zero.
                    int summad = 0;
                    int two = 0;
                    int three = 0;
                    int four = 0;
                    if (data.Count11 > 1)
                    {
                        summad = 1; // живет полка дополнительная
                    }
                    if (data.Count11 > 2)
                    {
                        two = 1; // дополнительная полка
                    }
                    if (data.Count11 > 3)
                    {
                        three = 1; // угол надо доделать, так как третий угол туда-сюда
                    }
                    if (data.Count11 > 4)
                    {
                        four = 1; // дополнительный угол
                    }

                    // The width uses the same formula as the rounded-bend branch, Measure28 plus
                    // two Measure12, while the thickness below depends on Count11.
                    snapshot.category = ElementKind.FlatBar;
                    double width = data.Measure28 + 2 * data.Measure12;
                    snapshot.title = ResourceStrings2.ResourceText189() + ResourceStrings.abO() + width.ToString() + ResourceStrings.CachedText029() + data.Measure27.ToString();
                    snapshot.description = ResourceStrings2.ResourceText188() + ResourceStrings.abO() + width.ToString() + ResourceStrings.CachedText029() + data.Measure27.ToString();
                    snapshot.originY = width;
                    snapshot.originX = data.Measure27;
                    this.Body = FragmentBase.CreateFromItem(snapshot);

                    Entity = new ParameterSet();
                    SourceOperation = source.GetOperation();

                    // Each flag adds one size; with Count11 = 3, for example, the thickness is
                    // Measure54 + Measure14 + Measure15 + Measure50 + Measure53, leaving out
                    // Measure51 and Measure52.
                    double thickness = data.Measure54 + data.Measure14 + summad * data.Measure15 + two * data.Measure50 + three * data.Measure51 +
                        four * data.Measure52 + data.Measure53;

                    // Measure67 is converted by AngleMath.ToRadians before the cosine is taken. As the
                    // cosine nears zero, zeta grows without bound, and that carries into the
                    // origin shift.
                    double zeta = data.Measure54 + data.Measure03 / Math.Cos(AngleMath.ToRadians(data.Measure67)) * 0.5;

                    // Taking Measure54 = 2, Measure03 = 4 and Measure67 = 60 gives a cosine of
                    // 0.5, so zeta = 2 + 4 / 0.5 × 0.5 = 6, because the division happens before
                    // the halving.
                    Length = new DoubleValueConstraint(thickness);

                    if (SourceOperation is TFlex.Model.Model3D.Fragment3D) {
                        // Every bent-profile variant looks up its LCS by ResourceStrings.aHZ.
                        TFlex.Model.Model3D.LCS fragLCS = global::App.Config.VectorMath.FindLcs((TFlex.Model.Model3D.Fragment3D) SourceOperation, ResourceStrings.aHZ());
                        if (fragLCS != null) {
                            // необходимо чуть-чуть сместить начало системы координат для совмещения с серединой профиля
                            Origin = fragLCS.Geometry.Origin + VectorExtensions.ScaleDirection(fragLCS.Geometry.DirectionZ, (-data.Measure27) * 0.5 * global::a.UnitScale.GetUnitToMeter(SourceOperation.Document)) + VectorExtensions.ScaleDirection(fragLCS.Geometry.DirectionX, (-zeta + thickness * 0.5) * global::a.UnitScale.GetUnitToMeter(SourceOperation.Document));
                            AxisX = fragLCS.Geometry.DirectionX;
                            AxisY = fragLCS.Geometry.DirectionY;
                            AxisZ = fragLCS.Geometry.DirectionZ;
                        }
                    }

                    Alignment = Alignment.Edge;

                    // направление по умолчанию
                    if (AxisX == null) {
                        AxisX = node.GetCoordinateSystem().Geometry.DirectionX;
                        AxisY = node.GetCoordinateSystem().Geometry.DirectionY;
                        AxisZ = node.GetCoordinateSystem().Geometry.DirectionZ;
                    }
                }
                else if (Variant == ConnectorKind.FlangesOut)
                {
                    // уголок - полка наружу
                    // швеллер - полки наружу
                    ObjectSnapshot snapshot = new ObjectSnapshot();
                    snapshot.category = ElementKind.FlatBar;
                    // This variant reads width, originX and thickness from the same measures as
                    // the rectangular pipe branch (Measure48, Measure49 and Measure47), but it
                    // uses a different LCS name and origin shift.
                    double width = data.Measure48;
                    snapshot.title = ResourceStrings2.ResourceText189() + ResourceStrings.abO() + width.ToString() + ResourceStrings.CachedText029() + data.Measure49.ToString();
                    snapshot.description = ResourceStrings2.ResourceText188() + ResourceStrings.abO() + width.ToString() + ResourceStrings.CachedText029() + data.Measure49.ToString();
                    snapshot.originY = width;
                    snapshot.originX = data.Measure49;
                    this.Body = FragmentBase.CreateFromItem(snapshot);

                    Entity = new ParameterSet();
                    SourceOperation = source.GetOperation();

                    // нейтральную плоскость сместить изгиба
                    double thickness = data.Measure47;

                    Length = new DoubleValueConstraint(thickness);

                    if (SourceOperation is TFlex.Model.Model3D.Fragment3D) {
                        TFlex.Model.Model3D.LCS fragLCS = global::App.Config.VectorMath.FindLcs((TFlex.Model.Model3D.Fragment3D) SourceOperation, ResourceStrings.aHZ());
                        if (fragLCS != null) {
                            // необходимо чуть-чуть сместить начало системы координат для совмещения с серединой профиля
                            Origin = fragLCS.Geometry.Origin + VectorExtensions.ScaleDirection(fragLCS.Geometry.DirectionY, (data.Measure39 + width) * 0.5 * global::a.UnitScale.GetUnitToMeter(SourceOperation.Document));
                            AxisX = fragLCS.Geometry.DirectionX;
                            AxisY = fragLCS.Geometry.DirectionY;
                            AxisZ = fragLCS.Geometry.DirectionZ;
                        }
                    }


                    Alignment = Alignment.Edge;

                    // направление по умолчанию
                    if (AxisX == null) {
                        AxisX = node.GetCoordinateSystem().Geometry.DirectionX;
                        AxisY = node.GetCoordinateSystem().Geometry.DirectionY;
                        AxisZ = node.GetCoordinateSystem().Geometry.DirectionZ;
                    }
                }
                else if (Variant == ConnectorKind.FlangesIn)
                {
                    // уголок - полка внутрь
                    // швеллер - полки внутрь
                    ObjectSnapshot snapshot = new ObjectSnapshot();
                    snapshot.category = ElementKind.FlatBar;
                    // The width comes from Measure59 and originX from Measure58, while the
                    // thickness is Measure55, shared with the reversed variant.
                    double width = data.Measure59;
                    snapshot.title = ResourceStrings2.ResourceText189() + ResourceStrings.abO() + width.ToString() + ResourceStrings.CachedText029() + data.Measure58.ToString();
                    snapshot.description = ResourceStrings2.ResourceText188() + ResourceStrings.abO() + width.ToString() + ResourceStrings.CachedText029() + data.Measure58.ToString();
                    snapshot.originY = width;
                    snapshot.originX = data.Measure58;
                    this.Body = FragmentBase.CreateFromItem(snapshot);

                    Entity = new ParameterSet();
                    SourceOperation = source.GetOperation();

                    // нейтральную плоскость сместить изгиба
                    double thickness = data.Measure55;

                    Length = new DoubleValueConstraint(thickness);

                    if (SourceOperation is TFlex.Model.Model3D.Fragment3D) {
                        TFlex.Model.Model3D.LCS fragLCS = global::App.Config.VectorMath.FindLcs((TFlex.Model.Model3D.Fragment3D) SourceOperation, ResourceStrings.aHZ());
                        if (fragLCS != null) {
                            // необходимо чуть-чуть сместить начало системы координат для совмещения с серединой профиля
                            Origin = fragLCS.Geometry.Origin + VectorExtensions.ScaleDirection(fragLCS.Geometry.DirectionX, thickness * 0.5 * global::a.UnitScale.GetUnitToMeter(SourceOperation.Document)) + VectorExtensions.ScaleDirection(fragLCS.Geometry.DirectionY, data.Measure58 * 0.5 * global::a.UnitScale.GetUnitToMeter(SourceOperation.Document));
                            // Y and Z are swapped when stored, so AxisY takes the LCS Z direction
                            // and AxisZ the LCS Y direction, as in the reversed variant that
                            // follows.
                            AxisX = fragLCS.Geometry.DirectionX;
                            AxisY = fragLCS.Geometry.DirectionZ;
                            AxisZ = fragLCS.Geometry.DirectionY;
                        }
                    }


                    Alignment = Alignment.Edge;

                    // направление по умолчанию
                    if (AxisX == null) {
                        AxisX = node.GetCoordinateSystem().Geometry.DirectionX;
                        AxisY = node.GetCoordinateSystem().Geometry.DirectionY;
                        AxisZ = node.GetCoordinateSystem().Geometry.DirectionZ;
                    }
                }
                else if (Variant == ConnectorKind.FlangesInReversed)
                {
                    // уголок - полка внутрь
                    // швеллер - полки внутрь
                    ObjectSnapshot snapshot = new ObjectSnapshot();
                    snapshot.category = ElementKind.FlatBar;
                    // The width comes from Measure57 and originX from Measure60, while the Y shift
                    // below combines Measure58 with this width.
                    double width = data.Measure57;
                    snapshot.title = ResourceStrings2.ResourceText189() + ResourceStrings.abO() + width.ToString() + ResourceStrings.CachedText029() + data.Measure60.ToString();
                    snapshot.description = ResourceStrings2.ResourceText188() + ResourceStrings.abO() + width.ToString() + ResourceStrings.CachedText029() + data.Measure60.ToString();
                    snapshot.originY = width;
                    snapshot.originX = data.Measure60;
                    this.Body = FragmentBase.CreateFromItem(snapshot);

                    Entity = new ParameterSet();
                    SourceOperation = source.GetOperation();

                    // нейтральную плоскость сместить изгиба
                    double thickness = data.Measure55;

                    Length = new DoubleValueConstraint(thickness);

                    if (SourceOperation is TFlex.Model.Model3D.Fragment3D) {
                        TFlex.Model.Model3D.LCS fragLCS = global::App.Config.VectorMath.FindLcs((TFlex.Model.Model3D.Fragment3D) SourceOperation, ResourceStrings.aHZ());
                        if (fragLCS != null) {
                            // необходимо чуть-чуть сместить начало системы координат для совмещения с серединой профиля
                            Origin = fragLCS.Geometry.Origin + VectorExtensions.ScaleDirection(fragLCS.Geometry.DirectionX, (-thickness) * 0.5 * global::a.UnitScale.GetUnitToMeter(SourceOperation.Document)) + VectorExtensions.ScaleDirection(fragLCS.Geometry.DirectionY, (data.Measure58 + width) * 0.5 * global::a.UnitScale.GetUnitToMeter(SourceOperation.Document));
                            AxisX = fragLCS.Geometry.DirectionX;
                            AxisY = fragLCS.Geometry.DirectionZ;
                            AxisZ = fragLCS.Geometry.DirectionY;
                        }
                    }


                    Alignment = Alignment.Edge;

                    // направление по умолчанию
                    if (AxisX == null) {
                        AxisX = node.GetCoordinateSystem().Geometry.DirectionX;
                        AxisY = node.GetCoordinateSystem().Geometry.DirectionY;
                        AxisZ = node.GetCoordinateSystem().Geometry.DirectionZ;
                    }
                }
                else if (Variant == ConnectorKind.Channel)
                {
                    // швеллер - полки внутрь
                    // швеллер - полки наружу

                    ObjectSnapshot snapshot = new ObjectSnapshot();
                    // This is the only bent-profile variant that builds a Channel snapshot, and
                    // the only path in the class that calls setters on Entity.
                    snapshot.category = ElementKind.Channel;
                    snapshot.title = ResourceStrings2.ResourceText1982() + data.Measure56.ToString();
                    snapshot.description = ResourceStrings2.ResourceText1982() + ResourceStrings.abO() + data.Measure56.ToString();
                    snapshot.originY = data.Measure57;
                    snapshot.originX = data.Measure56;
                    snapshot.offsetX2 = data.Measure09;
                    snapshot.originZ = data.Measure39;
                    snapshot.offsetZ2 = data.Measure42;
                    snapshot.offsetY = data.Measure41;
                    snapshot.scaleX = data.Measure10;
                    snapshot.scaleZ = data.Measure66;
                    this.Body = FragmentBase.CreateFromItem(snapshot);

                    Entity = new ParameterSet();
                    // Note the pairing: Measure61 becomes the end value, Measure63 the start
                    // value, Measure62 the maximum and Measure64 the minimum.
                    double p = data.Measure61;
                    double p1 = data.Measure62;
                    double pt = data.Measure63;
                    double pt1 = data.Measure64;
                    Entity.SetEndValue(p);
                    Entity.SetStartValue(pt);
                    Entity.SetMaxValue(p1);
                    Entity.SetMinValue(pt1);

                    SourceOperation = source.GetOperation();

                    // нейтральную плоскость сместить изгиба
                    double thickness = data.Measure65;

                    // Thickness is Measure65; the origin below moves back by half of it along X
                    // and forward by half of Measure56 along Z, and the axes are stored without a
                    // swap.
                    Length = new DoubleValueConstraint(thickness);

                    if (SourceOperation is TFlex.Model.Model3D.Fragment3D) {
                        TFlex.Model.Model3D.LCS fragLCS = global::App.Config.VectorMath.FindLcs((TFlex.Model.Model3D.Fragment3D) SourceOperation, ResourceStrings.aHZ());
                        if (fragLCS != null) {
                            // необходимо чуть-чуть сместить начало системы координат для совмещения с серединой профиля
                            Origin = fragLCS.Geometry.Origin + VectorExtensions.ScaleDirection(fragLCS.Geometry.DirectionX, (-thickness) * 0.5 * global::a.UnitScale.GetUnitToMeter(SourceOperation.Document)) + VectorExtensions.ScaleDirection(fragLCS.Geometry.DirectionZ, data.Measure56 * 0.5 * global::a.UnitScale.GetUnitToMeter(SourceOperation.Document));
                            AxisX = fragLCS.Geometry.DirectionX;
                            AxisY = fragLCS.Geometry.DirectionY;
                            AxisZ = fragLCS.Geometry.DirectionZ;
                        }
                    }

                    Alignment = Alignment.Edge;

                    // направление по умолчанию
                    if (AxisX == null) {
                        AxisX = node.GetCoordinateSystem().Geometry.DirectionX;
                        AxisY = node.GetCoordinateSystem().Geometry.DirectionY;
                        AxisZ = node.GetCoordinateSystem().Geometry.DirectionZ;
                    }
                }
            }
            else if (data.Grade == ConnectorRoleType.RolledAngle)
            {
                // уголок не гнутый
                ObjectSnapshot snapshot = new ObjectSnapshot();
                // The width is Measure38 and originX is Measure09, while Measure08 serves as the
                // thickness.
                double width = data.Measure38;
                snapshot.category = ElementKind.FlatBar;
                snapshot.title = ResourceStrings2.ResourceText189() + ResourceStrings.abO() + width.ToString() + ResourceStrings.CachedText029() + data.Measure09.ToString();
                snapshot.description = ResourceStrings2.ResourceText188() + ResourceStrings.abO() + width.ToString() + ResourceStrings.CachedText029() + data.Measure09.ToString();
                snapshot.originY = width;
                snapshot.originX = data.Measure09;
                this.Body = FragmentBase.CreateFromItem(snapshot);

                Entity = new ParameterSet();
                SourceOperation = source.GetOperation();

                // нейтральную плоскость сместить изгиба
                double thickness = data.Measure08;
                
                Length = new DoubleValueConstraint(thickness);

                if (SourceOperation is TFlex.Model.Model3D.Fragment3D) {
                    TFlex.Model.Model3D.LCS fragLCS = global::App.Config.VectorMath.FindLcs((TFlex.Model.Model3D.Fragment3D) SourceOperation, TextResources.LabelTwo);
                    if (fragLCS != null) {
                        // необходимо чуть-чуть сместить начало системы координат для совмещения с серединой профиля
                        Origin = fragLCS.Geometry.Origin + VectorExtensions.ScaleDirection(fragLCS.Geometry.DirectionX, data.Measure09 * 0.5 * global::a.UnitScale.GetUnitToMeter(SourceOperation.Document));
                        // X and Z are swapped, so AxisX takes the LCS Z direction and AxisZ the
                        // LCS X direction, while Y is kept.
                        AxisX = fragLCS.Geometry.DirectionZ;
                        AxisY = fragLCS.Geometry.DirectionY;
                        AxisZ = fragLCS.Geometry.DirectionX;
                    }
                }

                Alignment = Alignment.Edge;

                // направление по умолчанию
                if (AxisX == null) {
                    AxisX = node.GetCoordinateSystem().Geometry.DirectionX;
                    AxisY = node.GetCoordinateSystem().Geometry.DirectionY;
                    AxisZ = node.GetCoordinateSystem().Geometry.DirectionZ;
                }

            }
        }
    }

    // информация о коодинатах точки по плоскости
    public class DimensionSet {
        /// <summary>
        /// The empty constructor leaves all five values at zero until ApplyFrom or direct
        /// assignment fills them.
        /// </summary>
        public DimensionSet()
        {
        }

        // создание переменной с сохранением значений
        public DimensionSet(double firstValue, double secondValue, double thirdValue, double fourthValue, double fifthValue)
        {
            FirstValue = firstValue;
            SecondValue = secondValue;
            ThirdValue = thirdValue;
            FourthValue = fourthValue;
            FifthValue = fifthValue;
        }

        // координата по оси X левого верхнего угла внешнего профиля
        public double FirstValue;

        // координата по оси Y левого верхнего угла внешнего профиля
        public double SecondValue;

        // координата по оси X левого верхнего угла внешнего профиля с учетом полей
        public double ThirdValue;

        // координата по оси Y левого верхнего угла внешнего профиля с учетом полей
        public double FourthValue;

        // в идеале, требуется размер до точки min отступа от внешнего контура
        public double FifthValue;

        // информация о точках по профилю, по которым осуществляется ориентация выноски

        // заполнение структуры с контрольными точками из сечения элемента
        public void ApplyFrom(FragmentBase fragment, DimensionKind kind)
        {
            // A null fragment leaves all five values unchanged, so a set built with the five-value
            // constructor keeps those numbers.
            if (fragment == null) {
                return;
            }
            // Each case writes only some of the five values, and the rest keep what they held
            // before the call, so ApplyFrom never resets the set.
            switch (kind)
            {
                case DimensionKind.Beam:
                // Beam and IBeam share this case. FifthValue comes from the first flag that is
                // true, checked as IsEnabled, then IsVisible, then IsSelected, taking the
                // thickness, rotation or offset X; when all three are false, FifthValue stays as
                // it was.
                case DimensionKind.IBeam: // двутавр
                    FirstValue = fragment.GetHeight();
                    SecondValue = fragment.GetWidth();
                    ThirdValue = fragment.GetScale();
                    FourthValue = fragment.GetDepth();
                    if (fragment.IsEnabled())
                    {
                        FifthValue = fragment.GetThickness();
                        return;
                    }
                    if (fragment.IsVisible())
                    {
                        FifthValue = fragment.GetRotation();
                        return;
                    }
                    if (fragment.IsSelected())
                    {
                        FifthValue = fragment.GetOffsetX();
                        return;
                    }
                    break;
                case DimensionKind.DoubleBox: // двойной колодец

                    // Only the first two values are written here, and the other three keep their
                    // earlier values.
                    FirstValue = fragment.GetHeight();
                    SecondValue = fragment.GetWidth();

                    break;
                case DimensionKind.StructuralChannel: // конструкционный швеллер
                    FirstValue = fragment.GetHeight();
                    SecondValue = fragment.GetWidth();
                    ThirdValue = fragment.GetScale();
                    FourthValue = fragment.GetDepth();
                    return;
                case DimensionKind.BentChannel: // швеллер гнутый
                    FirstValue = fragment.GetHeight();
                    SecondValue = fragment.GetWidth();
                    ThirdValue = fragment.GetScale();
                    // Both the third and the fourth value take the fragment's scale, so they are
                    // equal after this case; the rolled-angle case below does the same.
                    FourthValue = fragment.GetScale();
                    return;
                case DimensionKind.RolledAngle: // уголок не гнутый
                    FirstValue = fragment.GetHeight();
                    SecondValue = fragment.GetWidth();
                    ThirdValue = fragment.GetScale();
                    FourthValue = fragment.GetScale();
                    return;
                case DimensionKind.StructuralAngle: // конструкционный уголок
                    // Width and height trade places compared with the beam case, and so do depth
                    // and scale between the third and fourth values; the fifth value follows the
                    // same flag order as the beam case.
                    FirstValue = fragment.GetWidth();
                    SecondValue = fragment.GetHeight();
                    ThirdValue = fragment.GetDepth();
                    FourthValue = fragment.GetScale();
                    if (fragment.IsEnabled())
                    {
                        FifthValue = fragment.GetThickness();
                        return;
                    }
                    if (fragment.IsVisible())
                    {
                        FifthValue = fragment.GetRotation();
                        return;
                    }
                    if (fragment.IsSelected())
                    {
                        FifthValue = fragment.GetOffsetX();
                        return;
                    }
                    break;
                case DimensionKind.BentAngle: // гнутый уголок
                    // Only FirstValue and FourthValue are written, with the width and the height,
                    // while the second, third and fifth values stay as they were.
                    FirstValue = fragment.GetWidth();
                    FourthValue = fragment.GetHeight();
                    return;
                default:
                    // Any other kind writes the height and width, as the double-box case does;
                    // break and return behave alike here because nothing follows the switch.
                    FirstValue = fragment.GetHeight();
                    SecondValue = fragment.GetWidth();
                    break;
            }
        }
    }

    // информация для резервного копирования / востановления типа конструкции
    public class ProfileSpec {
        /// <summary>
        /// Position is rebuilt as a new Point2D from its X and Y, and Offset, Category, Tag and
        /// HasContour are copied directly; the copied strings are shared references, which is
        /// enough because strings do not change.
        /// </summary>
        public ProfileSpec Clone()
        {
            ProfileSpec copy = new ProfileSpec();
            copy.Position = new Point2D(this.Position.X, this.Position.Y);
            copy.Offset = this.Offset;
            copy.Category = this.Category;
            copy.Tag = this.Tag;

            copy.HasContour = this.HasContour;
            // Contour data is cloned only when HasContour is true and the data exists; otherwise
            // the copy's ContourData stays at its field default, even if the source holds an
            // object while HasContour is false.
            if (HasContour && ContourData != null) {
                copy.ContourData = this.ContourData.CloneParameters();
            }

            return copy;
        }

        /// <summary>
        /// Checks run in order and the first mismatch returns false: position distance against
        /// RouteTolerance.Epsilon, offset difference against RouteTolerance.AngleTolerance, then
        /// exact Category, Tag and HasContour. For example, offsets of 1.0 and 1.0 plus half the
        /// angle tolerance still match.
        /// </summary>
        internal bool IsEquivalentTo(ProfileSpec other)
        {
            if (this.Position.DistanceTo(other.Position) > RouteTolerance.Epsilon)
            {
                return false;
            }
            if (Math.Abs(this.Offset - other.Offset) > RouteTolerance.AngleTolerance)
            {
                return false;
            }
            // Category and Tag use string equality, which compares the text ordinally and is
            // case-sensitive.
            if (this.Category != other.Category)
            {
                return false;
            }
            if (this.Tag != other.Tag)
            {
                return false;
            }
            if (this.HasContour != other.HasContour)
            {
                return false;
            }
            // Contours are compared only when this side has a contour and non-null data, so when
            // this side's ContourData is null, two specs that both have HasContour set pass this
            // check without any comparison.
            if (this.HasContour && this.ContourData != null && this.ContourData.SameParameters(other.ContourData) == false)
            {
                return false;
            }
            return true;
        }

        // координаты точки вставки
        public Point2D Position;

        // угол поворота
        public double Offset;

        // тип кронштейна
        public string Category = ResourceStrings.aHV();

        // имя профиля
        public string Tag = ResourceStrings.CachedText004();

        // кронштейн с пластиной с прогонами или без
        public bool HasContour;

        // конфигурация кронштейна с пластиной
        public ClampParameters ContourData;
    }
}
