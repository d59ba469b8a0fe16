/*
 * Rebuilds a document's area profile and its outer and inner offset profiles, measures the
 * bounding rectangle of the area profile's outer contour, and writes that rectangle into document
 * variables. Update acts only when a page with the expected name exists; it then opens a change
 * block, calls RebuildProfiles, MeasureProfile and WriteVariables in that order, closes the block
 * and saves when a matching area page exists. Measuring depends on the rebuild, because it looks
 * the profile up by the name RebuildProfiles gives it. Axis lengths come from the injected
 * IDistanceCalculator and variable names from static fields read from LocalizedStrings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TFlex.Model;
using TFlex.Model.Model2D;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using Resources;
using Parameter = TFlex.Model.Parameter;
namespace ProfileUpdating
{
    internal class ProfileUpdater : IProfileUpdater
    {
        /// <summary>
        /// Supplies the axis gaps used as the rectangle's lengths; set once through the
        /// constructor.
        /// </summary>
        private readonly IDistanceCalculator _logic;

        public ProfileUpdater(IDistanceCalculator logic) => this._logic = logic;

        /// <summary>
        /// Does nothing at all when FindPage finds no page with the expected name.
        /// </summary>
        public void Update(TFlex.Model.Document document)
        {
            TFlex.Model.Page page = FindPage(document, LocalizedStrings.PageName());
            if (page != null)
            {
                this.UpdateProfiles(document, page);
            }
        }

        /// <summary>
        /// Returns the first page whose lowercased name equals pageName, or null when none does;
        /// pageName itself is compared as given.
        /// </summary>
        private static TFlex.Model.Page FindPage(TFlex.Model.Document document, string pageName)
        {
            TFlex.Model.Page result = null;
            foreach (TFlex.Model.Page candidate in document.GetPages())
            {
                if (candidate.Name.ToLower() == pageName)
                {
                    result = candidate;
                    break;
                }
            }
            return result;
        }

        private void UpdateProfiles(TFlex.Model.Document document, TFlex.Model.Page page)
        {
            document.BeginChanges(LocalizedStrings.UpdateChangesTitle());
            // Bounds start at the opposite extremes so the first measured point replaces all four;
            // if no point is measured they stay at plus or minus Double.MaxValue.
            double x_left = Double.MaxValue;
            double x_right = Double.MinValue;
            double y_bottom = Double.MaxValue;
            double y_top = Double.MinValue;
            // Must run before MeasureProfile, which looks up the profile this call deletes and
            // recreates.
            RebuildProfiles(document);
            // Only x_left is passed by value, so MeasureProfile hands it back as its result; the
            // other three bounds are updated through ref.
            x_left = MeasureProfile(document, page, x_left, ref x_right, ref y_bottom, ref y_top);
            double a_x = this._logic.DistanceX(x_right, x_left); // Длина габаритного прямоугольника по оси Х
            double a_y = this._logic.DistanceY(y_top, y_bottom); // Длина габаритного прямоугольника по оси У
            // A gap between untouched bounds such as Double.MinValue and Double.MaxValue is
            // infinite; turning it into 0 lets the check below reset the bounds.
            a_x = Double.IsInfinity(a_x) ? 0 : a_x;
            a_y = Double.IsInfinity(a_y) ? 0 : a_y;
            // A zero length on either axis zeroes all four bounds. Example: an empty contour makes
            // MeasureProfile return x_left = 0 but leaves y_bottom = Double.MaxValue and y_top =
            // Double.MinValue, so a_y is infinite, becomes 0, and every bound is written as 0.
            if (a_x == 0 || a_y == 0)
            {
                x_left = 0;
                x_right = 0;
                y_bottom = 0;
                y_top = 0;
            }
            // Written inside the same change block as the rebuild, before EndChanges closes it.
            WriteVariables(document, x_left, x_right, y_bottom, y_top, a_x, a_y);
            document.EndChanges();
            // The save check runs only after the change block is closed.
            SaveIfProfilePage(document);
        }

        /// <summary>
        /// Uses the first area whose page name equals WorkplaneName exactly; without one, no
        /// profile is deleted or created.
        /// </summary>
        private static void RebuildProfiles(TFlex.Model.Document document)
        {
            bool found = false;
            Area area = null;
            foreach (Area candidate in document.GetAreas())
            {
                if (candidate.Page.Name == LocalizedStrings.WorkplaneName())
                {
                    found = true;
                    area = candidate;
                    break;
                }
            }
            if (found)
            {
                OffsetProfile outerProfile = null;
                AreaProfile areaProfile = null;
                OffsetProfile innerProfile = null;
                // Collects every profile in the document, not only the ones this method creates.
                List<Profile> profiles = App.Config.SafeListConverter<Profile>.ToSafeList(Document3D.GetProfiles(document));
                List<TFlex.Model.Variable> variables;
                if (profiles != null)
                {
                    // All collected profiles are deleted in their own change block before any new
                    // profile is built, so the new ones are not caught by this delete.
                    document.BeginChanges(LocalizedStrings.DeleteChangesTitle());
                    ObjectArray toDelete = new ObjectArray();
                    profiles.ForEach(m => toDelete.Add(m));
                    document.DeleteObjects(toDelete, new DeleteOptions { Silent = true });
                    document.EndChanges();
                }

                // Builds the area profile over the found area and names it SheetProfileName, the
                // name MeasureProfile searches for.
                if (areaProfile == null)
                {
                    areaProfile = new AreaProfile(document);
                    areaProfile.Area = area;
                    // Every workplane named WorkplaneName gets the same setup, so with several
                    // matches the last one ends as the work surface.
                    foreach (Workplane plane in Document3D.GetWorkplanes(document))
                    {
                        if (plane.Name == LocalizedStrings.WorkplaneName())
                        {
                            areaProfile.WorkSurface = plane;
                            // Regenerated once after the work surface is set and again after the
                            // name and export flag change.
                            areaProfile.Regenerate(true);
                            areaProfile.Name = LocalizedStrings.SheetProfileName();
                            Construction3D construction = areaProfile;
                            construction.Exported = true;
                            areaProfile.Regenerate(true);
                        }
                    }
                }
                else
                {
                    areaProfile.Regenerate(true);
                }

                // Variables are read after the area profile exists, just before the offset
                // variable is looked up.
                variables = App.Config.SafeListConverter<TFlex.Model.Variable>.ToSafeList(document.GetVariables());

                if (areaProfile != null && outerProfile == null)
                {
                    // The outer profile offsets the area profile's SheetContour by the document
                    // variable named OffsetVariableName, with rounded break fill.
                    outerProfile = new OffsetProfile(document);
                    Construction3D construction = outerProfile;
                    construction.Exported = true;
                    outerProfile.BreakFillType = OffsetProfile.BreakFill.Round;
                    var offsetVariable = variables.Find(m => m.Name == LocalizedStrings.OffsetVariableName());
                    // A missing offset variable is created with value 0, so later runs find and
                    // reuse it instead of creating another.
                    offsetVariable = offsetVariable ?? new TFlex.Model.Variable(document, LocalizedStrings.OffsetVariableName(), 0);
                    outerProfile.Offset = offsetVariable;
                    outerProfile.SourceContour = areaProfile.Geometry.SheetContour;
                    outerProfile.Name = LocalizedStrings.OffsetProfileName();
                }
                else
                {
                    outerProfile?.Regenerate(true);
                }

                if (innerProfile == null && areaProfile != null)
                {
                    // Unlike the outer one, the inner profile follows the LaminarContour with a
                    // fixed zero offset and removes inner contours.
                    innerProfile = new OffsetProfile(document);
                    Construction3D innerConstruction = innerProfile;
                    innerConstruction.Exported = true;
                    innerProfile.BreakFillType = OffsetProfile.BreakFill.Round;
                    innerProfile.SourceContour = areaProfile.Geometry.LaminarContour;
                    innerProfile.InnerContourType = OffsetProfile.InnerContour.ToRemove;
                    innerProfile.Name = LocalizedStrings.InnerProfileName();
                    innerProfile.Offset = new Parameter(0);
                }
                else
                {
                    innerProfile?.Regenerate(true);
                }
            }
        }

        /// <summary>
        /// Widens the four bounds with the polyline points of the profile named SheetProfileName,
        /// matched case-insensitively. With no such profile all bounds come back unchanged; with an
        /// empty contour x_left is returned as 0 and the ref bounds are left untouched.
        /// </summary>
        private static double MeasureProfile(TFlex.Model.Document document, TFlex.Model.Page page, double x_left, ref double x_right, ref double y_bottom, ref double y_top)
        {
            Profile profile = Document3D.GetProfiles(document).FirstOrDefault(m => m.Name.ToLower() == LocalizedStrings.SheetProfileName().ToLower());
            if (profile != null)
            {
                TFlex.Model.Model3D.Geometry.ModelBodies contour = profile.Geometry.SheetContour;
                // Point coordinates are divided by the document scale, so X = 200 with scale 2
                // gives x = 100.
                var scale = App.Controls.DocumentExtensions.GetScale(document);
                if (contour.Length == 0)
                {
                    return 0;
                }

                // Only the first body is read, and within it only outer loops, so holes never
                // affect the rectangle.
                foreach (BaseLoop loop in contour[0].Loops)
                {
                    if (loop.LoopType != LoopType.Outer)
                    {
                        continue;
                    }

                    foreach (var item in loop.Edges)
                    {
                        // Each edge is sampled as a polyline, so the bounds come from its points
                        // rather than from exact curve extremes.
                        var points = ((BaseEdge)item).GetPolyline();
                        foreach (Point3D point in points)
                        {
                            var x = point.X / scale;
                            var y = point.Y / scale;
                            if (x < x_left)
                            {
                                x_left = x;
                            }

                            if (x > x_right)
                            {
                                x_right = x;
                            }

                            if (y < y_bottom)
                            {
                                y_bottom = y;
                            }

                            if (y > y_top)
                            {
                                y_top = y;
                            }
                        }
                    }
                }
            }
            return x_left;
        }

        /// <summary>
        /// Looks up the seven named variables once, then writes through the overload below.
        /// </summary>
        private static void WriteVariables(TFlex.Model.Document document, double x_left, double x_right, double y_bottom, double y_top, double width, double height)
        {
            var (minXVariable, maxXVariable, minYVariable, maxYVariable, widthVariable, heightVariable, flagVariable) = FindVariables(document);
            WriteVariables(document, x_left, x_right, y_bottom, y_top, width, height, minXVariable, maxXVariable, minYVariable, maxYVariable, widthVariable, heightVariable, flagVariable);
        }

        /// <summary>
        /// Each of the four bound variables is updated in place when it exists and created with its
        /// value otherwise.
        /// </summary>
        private static void WriteVariables(TFlex.Model.Document document, double x_left, double x_right, double y_bottom, double y_top, double width, double height, TFlex.Model.Variable minXVariable, TFlex.Model.Variable maxXVariable, TFlex.Model.Variable minYVariable, TFlex.Model.Variable maxYVariable, TFlex.Model.Variable widthVariable, TFlex.Model.Variable heightVariable, TFlex.Model.Variable flagVariable)
        {
            if (minXVariable == null)
            {
                minXVariable = new TFlex.Model.Variable(document, MinXName, x_left);
            }
            else
            {
                minXVariable.RealValue = x_left;
            }

            if (maxXVariable == null)
            {
                maxXVariable = new TFlex.Model.Variable(document, MaxXName, x_right);
            }
            else
            {
                maxXVariable.RealValue = x_right;
            }

            if (minYVariable == null)
            {
                minYVariable = new TFlex.Model.Variable(document, MinYName, y_bottom);
            }
            else
            {
                minYVariable.RealValue = y_bottom;
            }

            if (maxYVariable == null)
            {
                maxYVariable = new TFlex.Model.Variable(document, MaxYName, y_top);
            }
            else
            {
                maxYVariable.RealValue = y_top;
            }

            // Width and height are written only when the flag variable exists and its value is
            // exactly 1; otherwise those two variables are neither created nor changed.
            if (flagVariable != null && flagVariable.RealValue == 1)
            {
                if (widthVariable == null)
                {
                    widthVariable = new TFlex.Model.Variable(document, WidthName, width);
                }
                else
                {
                    widthVariable.RealValue = width;
                }

                if (heightVariable == null)
                {
                    heightVariable = new TFlex.Model.Variable(document, HeightName, height);
                    // The new variable already carries the height, so the assignment below is not
                    // needed.
                    return;
                }
                heightVariable.RealValue = height;
            }
        }

        /// <summary>
        /// Scans every variable without stopping early, so if two share a name the last one wins;
        /// names with no variable stay null. The tuple order matches the parameters of
        /// WriteVariables.
        /// </summary>
        private static (TFlex.Model.Variable minX, TFlex.Model.Variable maxX, TFlex.Model.Variable minY, TFlex.Model.Variable maxY, TFlex.Model.Variable width, TFlex.Model.Variable height, TFlex.Model.Variable flag) FindVariables(TFlex.Model.Document document)
        {
            TFlex.Model.Variable minXVariable = null;
            TFlex.Model.Variable minYVariable = null;
            TFlex.Model.Variable maxXVariable = null;
            TFlex.Model.Variable maxYVariable = null;
            TFlex.Model.Variable widthVariable = null;
            TFlex.Model.Variable heightVariable = null;
            TFlex.Model.Variable flagVariable = null;
            foreach (TFlex.Model.Variable variable in document.GetVariables())
            {
                if (variable.Name == MinXName)
                {
                    minXVariable = variable;
                }

                if (variable.Name == MinYName)
                {
                    minYVariable = variable;
                }

                if (variable.Name == MaxXName)
                {
                    maxXVariable = variable;
                }

                if (variable.Name == MaxYName)
                {
                    maxYVariable = variable;
                }

                if (variable.Name == WidthName)
                {
                    widthVariable = variable;
                }

                if (variable.Name == HeightName)
                {
                    heightVariable = variable;
                }

                if (variable.Name == FlagName)
                {
                    flagVariable = variable;
                }
            }
            return (minXVariable, maxXVariable, minYVariable, maxYVariable, widthVariable, heightVariable, flagVariable);
        }

        /// <summary>
        /// Saves only if some area lies on a page whose lowercased name equals PageName, the same
        /// comparison FindPage makes over pages.
        /// </summary>
        private static void SaveIfProfilePage(TFlex.Model.Document document)
        {
            bool found = false;
            foreach (Area area in document.GetAreas())
            {
                if (area.Page.Name.ToLower() == LocalizedStrings.PageName())
                {
                    found = true;
                    break;
                }
            }
            if (found)
            {
                global::e.DocumentSaver.Save(document);
            }
        }

        /// <summary>
        /// Read once when the type initializes; the same strings both find and create the
        /// variables, so variables created on one run are found on the next.
        /// </summary>
        private static readonly string MinXName = LocalizedStrings.MinXVariableName();
        private static readonly string MinYName = LocalizedStrings.MinYVariableName();
        private static readonly string MaxXName = LocalizedStrings.MaxXVariableName();
        private static readonly string MaxYName = LocalizedStrings.MaxYVariableName();
        private static readonly string WidthName = LocalizedStrings.WidthVariableName();
        private static readonly string HeightName = LocalizedStrings.HeightVariableName();
        private static readonly string FlagName = LocalizedStrings.FlagVariableName();
    }
}
