/*
 * Creates and configures 3D fragments in a document. Each fragment is fixed to a local coordinate
 * system (LCS) built from two nodes, fixed to an existing LCS, or fixed to a connector, and then
 * receives the property values that BuildPropertyPairs gathers from the shared
 * IFragmentParameters. The mutable lcsName ties the location methods to the builders. GetKindName
 * stores a location's LCS name, GetKind maps that name back to a kind, GetPosition turns the kind
 * into an anchor offset, and several CreateFragment overloads fix to that name. Most creators open
 * a change transaction only when none is active, and commit or cancel only the transaction they
 * opened.
 */
using a;
using Fragments.Localization;
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace Fragments
{
    internal class FragmentBuilder : IFragmentBuilder
    {
        /// <summary>
        /// Supplies the fragment file label and every value written by BuildPropertyPairs. Its
        /// values are read at each call rather than copied at construction.
        /// </summary>
        private readonly IFragmentParameters parameters;

        /// <summary>
        /// Name of the fragment LCS to fix to. The constructor sets it and GetKindName overwrites
        /// it. GetKind reads it, and so do the overloads that fall back to a default name when it
        /// is null or empty.
        /// </summary>
        private string lcsName;

        public FragmentBuilder(IFragmentParameters parameters, string lcsName)
        {
            this.parameters = parameters;
            this.lcsName = lcsName;
        }

        /// <summary>
        /// Builds a fragment between two nodes. Its length variable receives their distance divided
        /// by the document scale, and a temporary PointsLCS is fixed either at the midpoint (the
        /// default) or at point1 (jointByPoint). A null document throws. Any later exception
        /// cancels the transaction this call opened and is rethrown.
        /// </summary>
        public TFlex.Model.Model3D.Fragment3D CreateFragment(TFlex.Model.Document document,
            TFlex.Model.Model3D.Node3D point1,
            TFlex.Model.Model3D.Node3D point2,
            bool jointByPoint = false)
        {
            if (document == null)
            {
                throw new ArgumentNullException(StringTable.GetString07());
            }

            // Do not open a new transaction changes since we do not know here for what reason the LCS is created
            bool toRollbackAtError = false;
            // toRollbackAtError records whether this call owns the transaction. Only then does the
            // call commit at the end or cancel on error, so an outer caller's transaction is left
            // untouched.
            if (!document.IsChanging())
            {
                document.BeginChanges(StringTable.GetString08());
                toRollbackAtError = true;
            }
            try
            {
                // Create a new LCS fragment first
                var lcsFragment = new TFlex.Model.Model3D.Fragment3D(this.parameters.Label, document);
                App.Controls.FragmentExtensions.ResetOperation(lcsFragment);

                // Set the variable to the LKS fragment that equals distance between the selected points in meters 

                var meterInMmCoef = App.Controls.DocumentExtensions.GetScale(document);
                // Example: nodes 1500 apart with GetScale returning 1000 give varLength 1.5.
                double varLength = point1.Geometry.Point.Distance(point2.Geometry.Point) /
                                   meterInMmCoef;      //вычислим длину в метрах
                // The null check covers a fragment without this variable; in that case no length
                // is written.
                var fragmentVariableValue = lcsFragment.GetVariableValue(lengthVariableName, true);
                if (fragmentVariableValue != null)
                {
                    fragmentVariableValue.RealValue = varLength;
                }

                var temporaryLCS =
                    new PointsLCS(document); //Создадим временную СК между точками, которую мы будем фиксировать

                // Default branch: the origin is the midpoint of the two nodes and the X axis
                // points towards point2. The LCS is fixed to the fragment LCS named centerLcsName,
                // whatever lcsName holds.
                if (!jointByPoint)
                {
                    // Create temporary center point node for LCS fixing
                    var centerPointNode = new CoordinateNode3D(document);
                    // Midpoint per axis, divided by the scale. With p1.X = 0, p2.X = 100 and scale
                    // 1000, X becomes 50 / 1000 = 0.05.
                    centerPointNode.X =
                        (point1.Geometry.Point.X + (point2.Geometry.Point.X - point1.Geometry.Point.X) / 2) /
                        meterInMmCoef;
                    centerPointNode.Y =
                        (point1.Geometry.Point.Y + (point2.Geometry.Point.Y - point1.Geometry.Point.Y) / 2) /
                        meterInMmCoef;
                    centerPointNode.Z =
                        (point1.Geometry.Point.Z + (point2.Geometry.Point.Z - point1.Geometry.Point.Z) / 2) /
                        meterInMmCoef;
                    // Regenerated so that its Geometry.Point exists before it is read as the LCS
                    // origin.
                    centerPointNode.Regenerate();

                    // Create the point LCS
                    temporaryLCS.PointToOrigin = centerPointNode.Geometry.Point;
                    temporaryLCS.PointToAxisX = point2.Geometry.Point;
                    lcsFragment.FixByFragmentLCS(centerLcsName, temporaryLCS);

                        
                } else 
                {
                    
                    // Creates a document Variable whose name and expression come from the string
                    // table. The two node names are inserted after the same replacement is applied
                    // to each. This variable later replaces the plain distance in the fragment's
                    // length variable.
                    var lksFix = new Variable(document, StringTable.GetString09(), StringTable.GetString10() + point1.Name.Replace(StringTable.GetString11(), StringTable.GetString12()) + StringTable.GetString13() + point2.Name.Replace(StringTable.GetString11(), StringTable.GetString12()) + StringTable.GetString14());
                    // Create the point LCS
                    temporaryLCS.PointToOrigin = point1.Geometry.Point;
                    temporaryLCS.PointToAxisX = point2.Geometry.Point;

                    // Takes the first document LCS named axisLcsName. If one exists, its Z
                    // direction becomes the Y direction of the temporary LCS, which is then
                    // switched around X three times and regenerated.
                    var lcsZ = Document3D.GetLCSs(document).FirstOrDefault(l => l.Name == axisLcsName);
                    
                    if (lcsZ != null)
                    {
                        temporaryLCS.DirectionToAxisY = lcsZ.Geometry.DirectionZ;
                        temporaryLCS.SwitchAroundX();
                        temporaryLCS.SwitchAroundX();
                        temporaryLCS.SwitchAroundX();
                        temporaryLCS.Regenerate();
                    }
                    else
                    {
                        // Without the axis LCS, Y is oriented from the line and the global Z axis.
                        // vector1 is the unit direction from point1 to point2, and ScalarProduct
                        // is its cosine with Z.
                        var vector1 = (point2.Geometry.Point - point1.Geometry.Point).NormalizedVector();
                        var vector2 = new TFlex.Model.Model3D.Geometry.Direction(0, 0, 1);
                        var ScalarProduct = ScalarProductViaProjections(vector2, vector1);
                        // Only an exact cosine of 1 or -1 (a line along Z) skips setting a Y
                        // point. Otherwise Z × vector1 is horizontal and perpendicular to the
                        // line. For point1 (0,0,0) and point2 (10,0,0), vector1 is (1,0,0) and
                        // vector3 is (0,1,0).
                        if (ScalarProduct != 1  && ScalarProduct != -1)
                        {
                            var vector3 = vector2.CrossProduct(vector1).NormalizedVector();
                            // Helper node one unit from point1 along vector3; the unit vector is
                            // added before dividing by the scale. The node is marked auxiliary and
                            // serves as the Y axis point.
                            var pointLcs = new CoordinateNode3D(document) { X = (point1.Geometry.Point.X + vector3.X) / meterInMmCoef, 
                                                                            Y = (point1.Geometry.Point.Y + vector3.Y) / meterInMmCoef, 
                                                                            Z = (point1.Geometry.Point.Z + vector3.Z) / meterInMmCoef };
                            pointLcs.Regenerate();
                            pointLcs.Auxiliary = true;
                            temporaryLCS.PointToAxisY = pointLcs.Geometry.Point;
                        }
                    }
                    // In this overload the temporary LCS is marked auxiliary only in the joint
                    // branch.
                    temporaryLCS.Auxiliary = true;

                    if (fragmentVariableValue != null)
                    {
                        // Replaces the distance written above with the Variable lksFix.
                        fragmentVariableValue.RealValue = lksFix;
                    }
                    // Fixes to lcsName, or to the string-table default when lcsName is null or
                    // empty.
                    lcsFragment.FixByFragmentLCS(!string.IsNullOrEmpty(this.lcsName) ? this.lcsName : StringTable.GetString15(), temporaryLCS);
                                            
                }
                // Regenerated after either branch has set its points and before the properties are
                // written.
                temporaryLCS.Regenerate();
                this.SetFragmentProperties(lcsFragment, document);
                // Fragments from this overload are excluded from new BOMs.
                lcsFragment.IncludeInNewBom = IncludeInBom.No;
                if (toRollbackAtError)
                {
                    document.EndChanges();
                }
                return lcsFragment;
            }
            catch (Exception)
            {
                // Cancels only its own transaction, and the exception propagates either way, so a
                // caller's transaction is left for the caller to handle.
                if (toRollbackAtError)
                {
                    document.CancelChanges();
                }
                throw;
            }
        }
        /// <summary>
        /// Same flow as the overload above, except that the supplied direction sets the Y axis. It
        /// is applied unconditionally in the midpoint branch and only when non-null in the joint
        /// branch, and the axis LCS is never looked up. Each branch regenerates the temporary LCS
        /// before fixing to it.
        /// </summary>
        public TFlex.Model.Model3D.Fragment3D CreateFragment(TFlex.Model.Document document,
            TFlex.Model.Model3D.Node3D point1,
            TFlex.Model.Model3D.Node3D point2,
            TFlex.Model.Model3D.Geometry.ModelDirection direction,
            bool jointByPoint = false)
        {
            if (document == null)
            {
                throw new ArgumentNullException(StringTable.GetString07());
            }

            // Do not open a new transaction changes since we do not know here for what reason the LCS is created
            bool toRollbackAtError = false;
            if (!document.IsChanging())
            {
                document.BeginChanges(StringTable.GetString08());
                toRollbackAtError = true;
            }
            try
            {
                // Create a new LCS fragment first
                var lcsFragment = new TFlex.Model.Model3D.Fragment3D(this.parameters.Label, document);
                App.Controls.FragmentExtensions.ResetOperation(lcsFragment);
                // Set the variable to the LKS fragment that equals distance between the selected points in meters 
                var meterInMmCoef = App.Controls.DocumentExtensions.GetScale(document);
                double varLength = point1.Geometry.Point.Distance(point2.Geometry.Point) / meterInMmCoef;      //вычислим длину в метрах
                var fragmentVariableValue = lcsFragment.GetVariableValue(lengthVariableName, true);
                if (fragmentVariableValue != null)
                {
                    fragmentVariableValue.RealValue = varLength;
                }
                var temporaryLCS = new PointsLCS(document); //Создадим временную СК между точками, которую мы будем фиксировать
                if (!jointByPoint)
                {
                    // Create temporary center point node for LCS fixing
                    var centerPointNode = new CoordinateNode3D(document);
                    centerPointNode.X =
                        (point1.Geometry.Point.X + (point2.Geometry.Point.X - point1.Geometry.Point.X) / 2) / meterInMmCoef;
                    centerPointNode.Y =
                        (point1.Geometry.Point.Y + (point2.Geometry.Point.Y - point1.Geometry.Point.Y) / 2) / meterInMmCoef;
                    centerPointNode.Z =
                        (point1.Geometry.Point.Z + (point2.Geometry.Point.Z - point1.Geometry.Point.Z) / 2) / meterInMmCoef;
                    centerPointNode.Regenerate();
                    // Create the point LCS
                    temporaryLCS.PointToOrigin = centerPointNode.Geometry.Point;
                    temporaryLCS.PointToAxisX = point2.Geometry.Point;
                    // Assigned even when direction is null, unlike in the joint branch below.
                    temporaryLCS.DirectionToAxisY = direction;
                    temporaryLCS.Regenerate();
                    lcsFragment.FixByFragmentLCS(centerLcsName, temporaryLCS);
                }
                else
                {
                    var lksFix = new Variable(document, StringTable.GetString09(), StringTable.GetString10() + point1.Name.Replace(StringTable.GetString11(), StringTable.GetString12()) + StringTable.GetString13() + point2.Name.Replace(StringTable.GetString11(), StringTable.GetString12()) + StringTable.GetString14());
                    // Create the point LCS
                    temporaryLCS.PointToOrigin = point1.Geometry.Point;
                    temporaryLCS.PointToAxisX = point2.Geometry.Point;
                    if (direction != null)
                    {
                        temporaryLCS.DirectionToAxisY = direction;
                    }
                    // Auxiliary only in the joint branch, as in the other two-node overload.
                    temporaryLCS.Auxiliary = true;
                    if (fragmentVariableValue != null)
                    {
                        // Replaces the distance written above with lksFix.
                        fragmentVariableValue.RealValue = lksFix;
                    }

                    temporaryLCS.Regenerate();
                    lcsFragment.FixByFragmentLCS(!string.IsNullOrEmpty(this.lcsName) ? this.lcsName : StringTable.GetString15(), temporaryLCS);
                }
                this.SetFragmentProperties(lcsFragment, document);
                lcsFragment.IncludeInNewBom = IncludeInBom.No;
                if (toRollbackAtError)
                {
                    document.EndChanges();
                }
                return lcsFragment;
            }
            catch (Exception)
            {
                if (toRollbackAtError)
                {
                    document.CancelChanges();
                }
                throw;
            }
        }


        /// <summary>
        /// Fixes a new fragment to an existing LCS. A null document or LCS returns null without
        /// opening a transaction. The fallback LCS name here is the fragment's GetDefaultLCS rather
        /// than the string-table default. On any exception, the owned transaction is cancelled and
        /// null is returned instead of rethrowing, so callers must check the result.
        /// </summary>
        public TFlex.Model.Model3D.Fragment3D CreateFragment(TFlex.Model.Document document, LCS lksSketch, string lksSketchName = "")
        {
            if (document == null || lksSketch == null)
            {
                return null;
            }

            // Do not open a new transaction changes since we do not know here for what reason the fragment is created
            bool toRollbackAtError = false;
            if (!document.IsChanging())
            {
                document.BeginChanges(StringTable.GetString08());
                toRollbackAtError = true;
            }

            try
            {
                // Create a new LKS fragment
                var lksFragment = new TFlex.Model.Model3D.Fragment3D(this.parameters.Label, document);
                App.Controls.FragmentExtensions.ResetOperation(lksFragment);

                // Whitespace-only names are ignored here. The overload taking lksSketchCsName
                // checks only for null or empty, so it applies them.
                if (!string.IsNullOrWhiteSpace(lksSketchName))
                {
                    // Sets the fragment's own Name, which is separate from the LCS name it is
                    // fixed to.
                    lksFragment.Name = lksSketchName;
                }

                // Fix the LKS to the center or to the external LKS element
                lksFragment.FixByFragmentLCS(
                    !string.IsNullOrEmpty(this.lcsName) ? this.lcsName : lksFragment.GetDefaultLCS(),
                    lksSketch);
                // Regenerated after fixing and before the properties are written.
                lksFragment.Regenerate();

                this.SetFragmentProperties(lksFragment, document);

                lksFragment.IncludeInNewBom = IncludeInBom.No;
                if (toRollbackAtError)
                {
                    document.EndChanges();
                }
                
                return lksFragment;
            }
            catch (Exception)
            {
                if (toRollbackAtError)
                {
                    document.CancelChanges();
                }

                return null;
            }
        }

        /// <summary>
        /// Creates an unfixed fragment with no transaction and no null check. Exceptions are
        /// swallowed: the result is null if construction failed, and otherwise it is the fragment
        /// as far as setup got. This is the only creator here that sets IncludeInNewBom to Custom.
        /// </summary>
        public TFlex.Model.Model3D.Fragment3D CreateFragment(TFlex.Model.Document document)
        {
            TFlex.Model.Model3D.Fragment3D lksFragment = null;

            try
            {
                // Create a new LKS fragment
                lksFragment = new TFlex.Model.Model3D.Fragment3D(this.parameters.Label, document);
                App.Controls.FragmentExtensions.ResetOperation(lksFragment);
                lksFragment.Regenerate();
                this.SetFragmentProperties(lksFragment, document);

                lksFragment.IncludeInNewBom = IncludeInBom.Custom;
            }
            catch (Exception)
            {
            }

            return lksFragment;
        }

        /// <summary>
        /// Like the LCS overload above, but the fragment LCS name is supplied. That name must be
        /// non-empty, and the document and LCS must be non-null, or the call returns null. The
        /// transaction uses a different string-table label. Failures also return null after an
        /// owned transaction is cancelled.
        /// </summary>
        public TFlex.Model.Model3D.Fragment3D CreateFragment(
            TFlex.Model.Document document,
            TFlex.Model.Model3D.LCS lksSketch,
            string lksSketchCsName,
            string lksSketchName = "")
        {
            if (document == null || lksSketch == null || string.IsNullOrEmpty(lksSketchCsName))
            {
                return null;
            }

            // Do not open a new transaction changes since we do not know here for what reason the fragment is created
            bool toRollbackAtError = false;
            if (!document.IsChanging())
            {
                document.BeginChanges(StringTable.GetString16());
                toRollbackAtError = true;
            }

            try
            {
                // Create a new LKS fragment
                var lksFragment = new TFlex.Model.Model3D.Fragment3D(this.parameters.Label, document);
                App.Controls.FragmentExtensions.ResetOperation(lksFragment);

                if (!string.IsNullOrEmpty(lksSketchName))
                {
                    lksFragment.Name = lksSketchName;
                }

                // Fix the LKS to the center or to the external LKS element
                lksFragment.FixByFragmentLCS(lksSketchCsName, lksSketch);
                lksFragment.Regenerate();

                this.SetFragmentProperties(lksFragment, document);

                lksFragment.IncludeInNewBom = IncludeInBom.No;

                if (toRollbackAtError)
                {
                    document.EndChanges();
                }

                return lksFragment;
            }
            catch (Exception)
            {
                if (toRollbackAtError)
                {
                    document.CancelChanges();
                }

                return null;
            }
        }

        /// <summary>
        /// Fixes a new fragment to a connector with no transaction and no null checks, so
        /// exceptions reach the caller. Here lksSketchName names the fragment's LCS, with the
        /// default LCS used when it is empty; it does not name the fragment. Properties go through
        /// ApplyProperties, and the source LCS is regenerated with false after the fragment is set
        /// up.
        /// </summary>
        public TFlex.Model.Model3D.Fragment3D BuildFragment(TFlex.Model.Document document, TFlex.Model.Model3D.LCS lksSketch,
            string lksSketchName = "")
        {
            // Create a new LKS fragment
            TFlex.Model.Model3D.Fragment3D lksFragment =
                new TFlex.Model.Model3D.Fragment3D(this.parameters.Label, document);
            App.Controls.FragmentExtensions.ResetOperation(lksFragment);

            // Fix the LKS to the center or to the external LKS element
            lksFragment.FixByFragmentLCSToConnector(
                string.IsNullOrEmpty(lksSketchName) ? lksFragment.GetDefaultLCS() : lksSketchName,
                lksSketch);
            lksFragment.Regenerate();

            this.ApplyProperties(lksFragment);

            lksFragment.IncludeInNewBom = IncludeInBom.No;
            lksSketch.Regenerate(false);
            return lksFragment;
        }

        /// <summary>
        /// Builds a connector-fixed end fragment whose LCS name is chosen in this order:
        /// lksSketchName, then parameters.Description, then the fragment's default LCS. Because the
        /// parameter has a non-empty default, the caller must pass null or empty explicitly to
        /// reach the later choices. Properties go through ApplyEndProperties, and no transaction is
        /// opened.
        /// </summary>
        public TFlex.Model.Model3D.Fragment3D CreateEndFragment(TFlex.Model.Document document, TFlex.Model.Model3D.LCS lksSketch,
            string lksSketchName = "LKS_ENDE")
        {
            // Create a new LKS fragment
            TFlex.Model.Model3D.Fragment3D lksFragment =
                new TFlex.Model.Model3D.Fragment3D(this.parameters.Label, document);
            App.Controls.FragmentExtensions.ResetOperation(lksFragment);

            if (lksFragment != null)
            {
                // Fix the LKS to the center or to the external LKS element
                if (!string.IsNullOrEmpty(lksSketchName))
                {
                    lksFragment.FixByFragmentLCSToConnector(lksSketchName, lksSketch);
                }
                else if (!string.IsNullOrEmpty(this.parameters.Description))
                {
                    lksFragment.FixByFragmentLCSToConnector(this.parameters.Description, lksSketch);
                }
                else
                {
                    lksFragment.FixByFragmentLCSToConnector(lksFragment.GetDefaultLCS(), lksSketch);
                }

                lksFragment.Regenerate();

                this.ApplyEndProperties(lksFragment);

                lksFragment.IncludeInNewBom = IncludeInBom.No;
            }

            return lksFragment;
        }

        /// <summary>
        /// Writes the current property pairs into an existing fragment through ApplyProperties. A
        /// null document returns silently. An exception cancels an owned transaction and is
        /// swallowed, so the caller gets no signal of failure.
        /// </summary>
        public void AddFragment(TFlex.Model.Model3D.Fragment3D lcsFragment, TFlex.Model.Document document)
        {
            if (document == null)
            {
                return;
            }

            // Do not open a new transaction changes since we do not know here for what reason the fragment is created
            bool toRollbackAtError = false;
            if (!document.IsChanging())
            {
                document.BeginChanges(StringTable.GetString17());
                toRollbackAtError = true;
            }

            try
            {
                this.ApplyProperties(lcsFragment);

                if (toRollbackAtError)
                {
                    document.EndChanges();
                }
            }
            catch (Exception)
            {
                if (toRollbackAtError)
                {
                    document.CancelChanges();
                }
            }


        }
        /// <summary>
        /// Anchor offset for the current GetKind. X is ±LengthTolerance/2 and Y is ±Length/2,
        /// following the kind's corner or edge position. Example: Code2 with LengthTolerance 20 and
        /// Length 100 gives (10, 50). Kinds without a case, including the Code6 fallback, give (0,
        /// 0).
        /// </summary>
        public TFlex.Drawing.Point GetPosition()
        {
            TFlex.Drawing.Point anchorPoint = new TFlex.Drawing.Point(0.0, 0.0);
            switch (this.GetKind())
            {
                case ItemKind.Code2:
                    anchorPoint = new TFlex.Drawing.Point(this.parameters.LengthTolerance / 2.0, this.parameters.Length / 2.0);
                    break;
                case ItemKind.Code3:
                    anchorPoint = new TFlex.Drawing.Point(0.0, this.parameters.Length / 2.0);
                    break;
                case ItemKind.Code4:
                    anchorPoint = new TFlex.Drawing.Point(-this.parameters.LengthTolerance / 2.0, this.parameters.Length / 2.0);
                    break;
                case ItemKind.Code5:
                    anchorPoint = new TFlex.Drawing.Point(this.parameters.LengthTolerance / 2.0, 0.0);
                    break;
                case ItemKind.Code7:
                    anchorPoint = new TFlex.Drawing.Point(-this.parameters.LengthTolerance / 2.0, 0.0);
                    break;
                case ItemKind.Code8:
                    anchorPoint = new TFlex.Drawing.Point(this.parameters.LengthTolerance / 2.0, -this.parameters.Length / 2.0);
                    break;
                case ItemKind.Code9:
                    anchorPoint = new TFlex.Drawing.Point(0.0, -this.parameters.Length / 2.0);
                    break;
                case ItemKind.Code10:
                    anchorPoint = new TFlex.Drawing.Point(-this.parameters.LengthTolerance / 2.0, -this.parameters.Length / 2.0);
                    break;
            }

            return anchorPoint;
        }

        /// <summary>
        /// Maps a kind to its string-table LCS name and stores it in lcsName. That changes later
        /// GetKind and GetPosition results and the LCS used by the overloads that read lcsName.
        /// Code0 and Code6 share the centre name. Kinds without a case return the current lcsName
        /// unchanged.
        /// </summary>
        public string GetKindName(ItemKind location)
        {
            string lksSketchName = this.lcsName;
            switch (location)
            {
                case ItemKind.Code4:
                    lksSketchName = StringTable.GetString18(); // Top-Left
                    break;
                case ItemKind.Code3:
                    lksSketchName = StringTable.GetString19(); // Top-Center
                    break;
                case ItemKind.Code2:
                    lksSketchName = StringTable.GetString20(); // Top-Right
                    break;
                case ItemKind.Code5:
                    lksSketchName = StringTable.GetString21(); // Middle-Right
                    break;
                case ItemKind.Code0:
                case ItemKind.Code6:
                    lksSketchName = StringTable.GetString04(); // Center
                    break;
                case ItemKind.Code7:
                    lksSketchName = StringTable.GetString22(); // Middle-Left
                    break;
                case ItemKind.Code8:
                    lksSketchName = StringTable.GetString23(); // Bottom-Right
                    break;
                case ItemKind.Code9:
                    lksSketchName = StringTable.GetString24(); // Bottom-Center
                    break;
                case ItemKind.Code10:
                    lksSketchName = StringTable.GetString25(); // Bottom-Left
                    break;
                case ItemKind.Code11:
                    lksSketchName = StringTable.GetString26();
                    break;
                default:
                    break;
            }

            this.lcsName = lksSketchName;
            return lksSketchName;
        }

        /// <summary>
        /// Reverses GetKindName by comparing lcsName with the same strings. A null or unmatched
        /// name gives Code6, as does the centre name. Code0 is never returned, so
        /// GetKindName(Code0) followed by GetKind yields Code6.
        /// </summary>
        public ItemKind GetKind()
        {
            ItemKind lksLocation = ItemKind.Code6;
            if (this.lcsName == StringTable.GetString20())
            {
                lksLocation = ItemKind.Code2;
            }
            else if (this.lcsName == StringTable.GetString19())
            {
                lksLocation = ItemKind.Code3;
            }
            else if (this.lcsName == StringTable.GetString18())
            {
                lksLocation = ItemKind.Code4;
            }
            else if (this.lcsName == StringTable.GetString21())
            {
                lksLocation = ItemKind.Code5;
            }
            else if (this.lcsName == StringTable.GetString04())
            {
                lksLocation = ItemKind.Code6;
            }
            else if (this.lcsName == StringTable.GetString22())
            {
                lksLocation = ItemKind.Code7;
            }
            else if (this.lcsName == StringTable.GetString23())
            {
                lksLocation = ItemKind.Code8;
            }
            else if (this.lcsName == StringTable.GetString24())
            {
                lksLocation = ItemKind.Code9;
            }
            else if (this.lcsName == StringTable.GetString25())
            {
                lksLocation = ItemKind.Code10;
            }
            else if (this.lcsName == StringTable.GetString26())
            {
                lksLocation = ItemKind.Code11;
            }

            return lksLocation;
        }
        /// <summary>
        /// Names read once from the string table at type initialization: the midpoint fix target,
        /// the axis LCS looked up in joint mode, and the fragment length variable.
        /// </summary>
        private static readonly string centerLcsName = StringTable.GetString27();
        private static readonly string axisLcsName = StringTable.GetString28();
        private static readonly string lengthVariableName = StringTable.GetString29();

        /// <summary>
        /// Dot product of two directions. For unit vectors it equals the cosine of the angle
        /// between them, so 1 or -1 means parallel. Example: (0,0,1) and (1,0,0) give 0.
        /// </summary>
        double ScalarProductViaProjections(TFlex.Model.Model3D.Geometry.Direction firstDirection, TFlex.Model.Model3D.Geometry.Direction secondDirection)
        {
            return firstDirection.X * secondDirection.X + firstDirection.Y * secondDirection.Y + firstDirection.Z * secondDirection.Z;
        }

        /// <summary>
        /// Задание основных свойств для эскиза LKS
        /// </summary>
        private void SetFragmentProperties(TFlex.Model.Model3D.Fragment3D lksFragment, TFlex.Model.Document document)
        {
            // Writes the pairs through SetVariableValues together with the document, then hides
            // helper objects. The CreateFragment overloads use this path.
            var assoc = this.BuildPropertyPairs();

            App.Controls.FragmentExtensions.SetVariableValues(lksFragment, document, assoc);
            App.Controls.FragmentExtensions.HideHelperObjects(lksFragment);
        }

        private void ApplyProperties(TFlex.Model.Model3D.Fragment3D lksFragment)
        {
            // Writes the same pairs through SetParameterValues, which takes no document.
            // BuildFragment and AddFragment use this path.
            var assoc = this.BuildPropertyPairs();
            App.Controls.FragmentExtensions.SetParameterValues(lksFragment, assoc);
            App.Controls.FragmentExtensions.HideHelperObjects(lksFragment);
        }

        /// <summary>
        /// End fragments use a different FragmentExtensions setter for their properties than
        /// ApplyProperties does.
        /// </summary>
        private void ApplyEndProperties(TFlex.Model.Model3D.Fragment3D lksFragment)
        {
            var assoc = this.BuildPropertyPairs();
            App.Controls.FragmentExtensions.SetParameterValuesStrict(lksFragment, assoc);
            App.Controls.FragmentExtensions.HideHelperObjects(lksFragment);
        }

        /// <summary>
        /// Keys for BuildPropertyPairs, each read once from the string table. Their order here
        /// matches the order of the pairs there.
        /// </summary>
        private static readonly string lengthKey = StringTable.GetString30();

        private static readonly string lengthToleranceKey = StringTable.GetString31();

        private static readonly string heightKey = StringTable.GetString32();

        private static readonly string heightToleranceKey = StringTable.GetString33();

        private static readonly string depthKey = StringTable.GetString34();

        private static readonly string depthToleranceKey = StringTable.GetString35();

        private static readonly string radiusToleranceKey = StringTable.GetString36();

        private static readonly string typeKey = StringTable.GetString37();

        private static readonly string abbreviationKey = StringTable.GetString38();

        private static readonly string nameKey = StringTable.GetString39();

        private static readonly string standardKey = StringTable.GetString40();

        private static readonly string radiusKey = StringTable.GetString41();


        private static readonly string idKey = StringTable.GetString42();

        private static readonly string guidKey = StringTable.GetString43();

        private static readonly string blankKey = StringTable.GetString44();

        private static readonly string itemNameKey = StringTable.GetString45();

        private static readonly string zeroKey1 = StringTable.GetString46();

        private static readonly string zeroKey2 = StringTable.GetString47();

        private static readonly string zeroKey3 = StringTable.GetString48();

        private static readonly string filePathKey = StringTable.GetString49();
        /// <summary>
        /// Builds a new array of 20 key/value pairs from the current parameters on each call. Sizes
        /// are passed as stored, the unit type goes through ModelTypeConverter, and the Guid is
        /// passed as its string. One key gets an empty string and three get the int 0. Units and
        /// its Description are dereferenced without checks, so a null there throws, and inside a
        /// transaction-wrapped creator that cancels the owned transaction.
        /// </summary>
        internal KeyValuePair<string, object>[] BuildPropertyPairs()
        {
            var assocAdditVaule = new KeyValuePair<string, object>[]{
                    new KeyValuePair<string, object>(lengthKey, this.parameters.Length),

                    new KeyValuePair<string, object>(lengthToleranceKey, this.parameters.LengthTolerance),

                    new KeyValuePair<string, object>(heightKey, this.parameters.Height),

                    new KeyValuePair<string, object>(heightToleranceKey, this.parameters.HeightTolerance),

                    new KeyValuePair<string, object>(depthKey, this.parameters.Depth),

                    new KeyValuePair<string, object>(depthToleranceKey, this.parameters.DepthTolerance),

                    new KeyValuePair<string, object>(radiusToleranceKey, this.parameters.RadiusTolerance),

                    new KeyValuePair<string, object>(typeKey, ModelTypeConverter.ToVariableValue(this.parameters.Units.Description.Type)),

                    new KeyValuePair<string, object>(abbreviationKey, this.parameters.Units.Description.Abbreviation),

                    new KeyValuePair<string, object>(nameKey, this.parameters.Units.Description.Name),

                    new KeyValuePair<string, object>(standardKey, this.parameters.Units.Description.Standard),

                    new KeyValuePair<string, object>(radiusKey, this.parameters.Radius),

                    new KeyValuePair<string, object>(idKey, this.parameters.Units.Id),

                    new KeyValuePair<string, object>(guidKey, this.parameters.Units.Guid.ToString()),

                    new KeyValuePair<string, object>(blankKey, string.Empty),
                    new KeyValuePair<string, object>(itemNameKey, this.parameters.Name),

                    new KeyValuePair<string, object>(zeroKey1, 0),

                    new KeyValuePair<string, object>(zeroKey2, 0),

                    new KeyValuePair<string, object>(zeroKey3, 0),

                    new KeyValuePair<string, object>(filePathKey, this.parameters.Units.FilePath),
            };
            return assocAdditVaule;
        }
    }
}
