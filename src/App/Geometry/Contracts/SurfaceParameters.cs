/*
 * Defines two data carriers for building surfaces. SurfaceReferences is a mutable holder of the
 * curve points, point collections, plane and directions a surface is built from. SurfaceParameters
 * is a value type of eight numbers that can be filled from a fragment, a profile source, a
 * document's named variables, an XML element or an export context, and can be written back to the
 * last two. The XML form keys each slot by its own attribute name. The export context instead
 * stores the slots as an indexed list in an order that differs from the field order, and
 * WriteParameters and ReadParameters share that mapping, so a round trip restores every field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using App.Fragments;
using Dialogs;
using Localization2;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace App.Geometry.Contracts {
    /// <summary>
    /// Field storage with paired getters and setters only. Nothing is validated, and every
    /// reference stays null until its setter is called.
    /// </summary>
    public class SurfaceReferences {

        private C.CurvePoint firstPoint;
        private C.CurvePoint secondPoint;
        private C.CurvePointCollection firstCurve;
        private C.CurvePointCollection secondCurve;
        private C.CurvePointCollection thirdCurve;
        private C.CurvePointCollection fourthCurve;
        private C.CurvePointCollection fifthCurve;
        private C.CurvePointCollection sixthCurve;
        private C.CurvePointCollection seventhCurve;
        private C.CurvePoint firstReference;
        private C.CurvePoint secondReference;
        private TFlex.Model.Model3D.Geometry.Plane referencePlane;
        private BaseDirection firstDirection;
        private BaseDirection secondDirection;

        public SurfaceReferences() {
        }

        public C.CurvePoint FirstPoint() {
            return firstPoint;
        }

        public void SetFirstPoint(C.CurvePoint value) {
            firstPoint = value;
        }

        public C.CurvePoint SecondPoint() {
            return secondPoint;
        }

        public void SetSecondPoint(C.CurvePoint value) {
            secondPoint = value;
        }

        public C.CurvePointCollection FirstCurve() {
            return firstCurve;
        }

        public void SetFirstCurve(C.CurvePointCollection value) {
            firstCurve = value;
        }

        public C.CurvePointCollection SecondCurve() {
            return secondCurve;
        }

        public void SetSecondCurve(C.CurvePointCollection value) {
            secondCurve = value;
        }

        public C.CurvePointCollection ThirdCurve() {
            return thirdCurve;
        }

        public void SetThirdCurve(C.CurvePointCollection value) {
            thirdCurve = value;
        }

        public C.CurvePointCollection FourthCurve() {
            return fourthCurve;
        }

        public void SetFourthCurve(C.CurvePointCollection value) {
            fourthCurve = value;
        }

        public C.CurvePointCollection FifthCurve() {
            return fifthCurve;
        }

        public void SetFifthCurve(C.CurvePointCollection value) {
            fifthCurve = value;
        }

        public C.CurvePointCollection SixthCurve() {
            return sixthCurve;
        }

        public void SetSixthCurve(C.CurvePointCollection value) {
            sixthCurve = value;
        }

        public C.CurvePointCollection SeventhCurve() {
            return seventhCurve;
        }

        public void SetSeventhCurve(C.CurvePointCollection value) {
            seventhCurve = value;
        }

        public C.CurvePoint FirstReference() {
            return firstReference;
        }

        public void SetFirstReference(C.CurvePoint value) {
            firstReference = value;
        }

        public C.CurvePoint SecondReference() {
            return secondReference;
        }

        public void SetSecondReference(C.CurvePoint value) {
            secondReference = value;
        }

        public TFlex.Model.Model3D.Geometry.Plane ReferencePlane() {
            return referencePlane;
        }

        public void SetReferencePlane(TFlex.Model.Model3D.Geometry.Plane value) {
            referencePlane = value;
        }

        public BaseDirection FirstDirection() {
            return firstDirection;
        }

        public void SetFirstDirection(BaseDirection value) {
            firstDirection = value;
        }

        public BaseDirection SecondDirection() {
            return secondDirection;
        }

        public void SetSecondDirection(BaseDirection value) {
            secondDirection = value;
        }
    }
    /// <summary>
    /// Being a struct, assigning or passing a SurfaceParameters copies all eight values, so
    /// ReadFromDocument or ReadParameters called on a copy does not change the original. A default
    /// instance has all slots at zero.
    /// </summary>
    public struct SurfaceParameters {
        public double firstParameter;
        public double secondParameter;
        public double thirdParameter;
        public double fourthParameter;
        public double fifthParameter;
        public double sixthParameter;
        public double seventhParameter;
        public double eighthParameter;
        public const string ParametersName = "parameters";
        /// <summary>
        /// Reads each value once, so later changes to the fragment are not reflected here.
        /// </summary>
        public SurfaceParameters(FragmentBase fragment) {
            firstParameter = fragment.GetWidth();
            secondParameter = fragment.GetHeight();
            thirdParameter = fragment.GetThickness();
            fourthParameter = fragment.GetRotation();
            fifthParameter = fragment.GetOffsetX();
            sixthParameter = fragment.GetDepth();
            seventhParameter = fragment.GetScale();
            eighthParameter = fragment.GetOffsetY();
        }
        /// <summary>
        /// The profile accessors map to the same eight slots, in the same order, as the fragment
        /// constructor, which is what keeps the two sources interchangeable.
        /// </summary>
        public SurfaceParameters(D.IProfileSource profile) {
            firstParameter = profile.GetWidth();
            secondParameter = profile.GetHeight();
            thirdParameter = profile.GetThickness();
            fourthParameter = profile.GetRotation();
            fifthParameter = profile.GetOffsetX();
            sixthParameter = profile.GetDepth();
            seventhParameter = profile.GetScale();
            eighthParameter = profile.GetOffsetY();
        }

        /// <summary>
        /// Scans every variable in the document and assigns a slot when the variable's name matches
        /// one of the resource strings. Variables with no match are skipped, and slots without a
        /// matching variable keep their current values. When two variables match the same name, the
        /// later one in enumeration order wins.
        /// </summary>
        public void ReadFromDocument(TFlex.Model.Document document) {
            foreach (TFlex.Model.Variable variable in document.GetVariables()) {
                if(((TFlex.Model.ModelObject)variable).Name == ResourceStrings.Id()) {
                    firstParameter = variable.RealValue;
                } else if(((TFlex.Model.ModelObject)variable).Name == ResourceStrings.Mt()) {
                    secondParameter = variable.RealValue;
                } else if(((TFlex.Model.ModelObject)variable).Name == ResourceStrings.PY()) {
                    thirdParameter = variable.RealValue;
                } else if(((TFlex.Model.ModelObject)variable).Name == ResourceStrings.ZY()) {
                    fourthParameter = variable.RealValue;
                } else if(((TFlex.Model.ModelObject)variable).Name == ResourceStrings.Zy()) {
                    fifthParameter = variable.RealValue;
                } else if(((TFlex.Model.ModelObject)variable).Name == ResourceStrings.pu()) {
                    sixthParameter = variable.RealValue;
                } else if(((TFlex.Model.ModelObject)variable).Name == ResourceStrings.Zx()) {
                    seventhParameter = variable.RealValue;
                } else if(((TFlex.Model.ModelObject)variable).Name.ToLower().Trim() == ResourceStrings.zB()) {
                    eighthParameter = variable.RealValue;
                }
            }
        }
        /// <summary>
        /// Builds one element holding all eight values as attributes. Each value is formatted with
        /// the culture named by ResourceStrings.yD(), so the output does not depend on the current
        /// thread's culture.
        /// </summary>
        public System.Xml.XmlNode ToXmlNode(System.Xml.XmlDocument doc) {
            System.Xml.XmlElement node = doc.CreateElement(ResourceStrings.aGt());

            System.Xml.XmlAttribute startX = doc.CreateAttribute(ResourceStrings.aEe());
            startX.Value = firstParameter.ToString(new System.Globalization.CultureInfo(ResourceStrings.yD()));
            System.Xml.XmlAttribute radiusOuter = doc.CreateAttribute(ResourceStrings.aGU());
            radiusOuter.Value = secondParameter.ToString(new System.Globalization.CultureInfo(ResourceStrings.yD()));

            System.Xml.XmlAttribute thickness = doc.CreateAttribute(ResourceStrings.aGu());
            thickness.Value = thirdParameter.ToString(new System.Globalization.CultureInfo(ResourceStrings.yD()));
            System.Xml.XmlAttribute startY = doc.CreateAttribute(ResourceStrings.aGV());
            startY.Value = fourthParameter.ToString(new System.Globalization.CultureInfo(ResourceStrings.yD()));

            System.Xml.XmlAttribute height = doc.CreateAttribute(ResourceStrings.aGv());
            height.Value = fifthParameter.ToString(new System.Globalization.CultureInfo(ResourceStrings.yD()));
            System.Xml.XmlAttribute distance2D =
                    doc.CreateAttribute(ResourceStrings.aGW());
            distance2D.Value = sixthParameter.ToString(new System.Globalization.CultureInfo(ResourceStrings.yD()));

            System.Xml.XmlAttribute distance3D = doc.CreateAttribute(ResourceStrings.aGw());
            distance3D.Value = seventhParameter.ToString(new System.Globalization.CultureInfo(ResourceStrings.yD()));
            System.Xml.XmlAttribute startZ = doc.CreateAttribute(ResourceStrings.aGX());
            startZ.Value = eighthParameter.ToString(new System.Globalization.CultureInfo(ResourceStrings.yD()));

            // Appends the attributes in slot order. FromXmlNode looks them up by name, so this
            // order does not affect reading.
            node.Attributes.Append(startX);
            node.Attributes.Append(radiusOuter);
            node.Attributes.Append(thickness);
            node.Attributes.Append(startY);
            node.Attributes.Append(height);
            node.Attributes.Append(distance2D);
            node.Attributes.Append(distance3D);
            node.Attributes.Append(startZ);
            return node;
        }
        /// <summary>
        /// Starts from a zeroed struct and fills only the slots whose attribute is present, so a
        /// missing attribute yields 0 for that slot rather than an error.
        /// </summary>
        public static SurfaceParameters FromXmlNode(System.Xml.XmlNode profileNode) {
            SurfaceParameters ribPair = new SurfaceParameters();
            System.Xml.XmlAttribute startX = profileNode.Attributes[ResourceStrings.aEe()];
            System.Xml.XmlAttribute radiusOuter = profileNode.Attributes[ResourceStrings.aGU()];
            System.Xml.XmlAttribute thickness =
                    profileNode.Attributes[ResourceStrings.aGu()];
            System.Xml.XmlAttribute startY = profileNode.Attributes[ResourceStrings.aGV()];
            System.Xml.XmlAttribute height = profileNode.Attributes[ResourceStrings.aGv()];
            System.Xml.XmlAttribute distance2D =
                    profileNode.Attributes[ResourceStrings.aGW()];
            System.Xml.XmlAttribute distance3D =
                    profileNode.Attributes[ResourceStrings.aGw()];
            System.Xml.XmlAttribute startZ = profileNode.Attributes[ResourceStrings.aGX()];

            if(startX != null) {
                ribPair.firstParameter = XmlAttributeExtensions.ToDouble(startX);
            }
            if(radiusOuter != null) {
                ribPair.secondParameter = XmlAttributeExtensions.ToDouble(radiusOuter);
            }
            if(thickness != null) {
                ribPair.thirdParameter = XmlAttributeExtensions.ToDouble(thickness);
            }
            if(startY != null) {
                ribPair.fourthParameter = XmlAttributeExtensions.ToDouble(startY);
            }
            if(height != null) {
                ribPair.fifthParameter = XmlAttributeExtensions.ToDouble(height);
            }
            if(distance2D != null) {
                ribPair.sixthParameter = XmlAttributeExtensions.ToDouble(distance2D);
            }
            if(distance3D != null) {
                ribPair.seventhParameter = XmlAttributeExtensions.ToDouble(distance3D);
            }
            if(startZ != null) {
                ribPair.eighthParameter = XmlAttributeExtensions.ToDouble(startZ);
            }
            return ribPair;
        }

        /// <summary>
        /// Replaces context.aH with a new list of eight entries, where aG holds the entry's list
        /// position and af the value. The slot order is second, first, sixth, fourth, fifth, third,
        /// seventh, eighth, so a secondParameter of 12.5 becomes the entry with aG 0 and af 12.5.
        /// </summary>
        public void WriteParameters(A.ExportContext context) {
            List<A.ItemValue> parameters = new List<A.ItemValue>();
            A.ItemValue m1 = new A.ItemValue();
            m1.aG = 0;
            m1.af = secondParameter;
            parameters.Add(m1);
            A.ItemValue m2 = new A.ItemValue();
            m2.aG = 1;
            m2.af = firstParameter;
            parameters.Add(m2);
            A.ItemValue m3 = new A.ItemValue();
            m3.aG = 2;
            m3.af = sixthParameter;
            parameters.Add(m3);
            A.ItemValue m4 = new A.ItemValue();
            m4.aG = 3;
            m4.af = fourthParameter;
            parameters.Add(m4);
            A.ItemValue m5 = new A.ItemValue();
            m5.aG = 4;
            m5.af = fifthParameter;
            parameters.Add(m5);
            A.ItemValue m6 = new A.ItemValue();
            m6.aG = 5;
            m6.af = thirdParameter;
            parameters.Add(m6);
            A.ItemValue m7 = new A.ItemValue();
            m7.aG = 6;
            m7.af = seventhParameter;
            parameters.Add(m7);
            A.ItemValue m8 = new A.ItemValue();
            m8.aG = 7;
            m8.af = eighthParameter;
            parameters.Add(m8);
            context.aH = parameters;
        }
        /// <summary>
        /// Reads by list position rather than by aG, using the same order as WriteParameters. A
        /// shorter list fills only the leading positions and leaves the other fields unchanged; a
        /// count of 3, for example, sets only second, first and sixth.
        /// </summary>
        public void ReadParameters(A.ExportContext context) {
            if(context.aH.Count > 0) {
                secondParameter = context.aH[0].af;
            }
            if(context.aH.Count > 1) {
                firstParameter = context.aH[1].af;
            }
            if(context.aH.Count > 2) {
                sixthParameter = context.aH[2].af;
            }
            if(context.aH.Count > 3) {
                fourthParameter = context.aH[3].af;
            }
            if(context.aH.Count > 4) {
                fifthParameter = context.aH[4].af;
            }
            if(context.aH.Count > 5) {
                thirdParameter = context.aH[5].af;
            }
            if(context.aH.Count > 6) {
                seventhParameter = context.aH[6].af;
            }
            if(context.aH.Count > 7) {
                eighthParameter = context.aH[7].af;
            }
        }
    }
}
