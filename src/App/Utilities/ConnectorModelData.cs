/*
 * Holds one connector's model pieces as a record that is read-only from outside. The pieces are a
 * profile, a frame stage, a clearance parameter, three fragment lists, three flags, material,
 * finish and coating strings, a length, a width, a code and a label. Every property has a private
 * setter, and the class sets them only in its constructor.
 */
using System.Collections.Generic;

using TFlex.Model;
using TFlex.Model.Model3D;

using D;
using Dimension = global::Stairs.Catalog.Dimension;

namespace App.Utilities {
    /// <summary>
    /// Хранит данные модели соединителя.
    /// </summary>
    public class ConnectorModelData {
        public Dimension Profile { get; private set; }

        public List<Fragment3D> ShellFragments2 { get; private set; }

        public Stage Frame { get; private set; }

        public List<Fragment3D> FrameFragments2 { get; private set; }

        public Parameter Clearance { get; private set; }

        public List<Fragment3D> ClearanceFragments { get; private set; }

        public bool IsMirrored { get; private set; }

        public bool IsVisible2 { get; private set; }

        public bool IsSymmetric { get; private set; }

        public string Material { get; private set; }

        public string Finish2 { get; private set; }

        public string Coating { get; private set; }

        public Parameter Length2 { get; private set; }

        public Parameter Width { get; private set; }

        public string Code2 { get; private set; }

        public string Label2 { get; private set; }

        /// <summary>
        /// Arguments map to properties in the order they are declared. isVisible, finish, length,
        /// code and label go to the properties with the 2 suffix. No argument is checked for null.
        /// </summary>
        public ConnectorModelData( Dimension profile, List<Fragment3D> shellFragments, Stage frame, List<Fragment3D> frameFragments, Parameter clearance, List<Fragment3D> clearanceFragments, bool isMirrored, bool isVisible, bool isSymmetric, string material, string finish, string coating, Parameter length, Parameter width, string code, string label ) {
            Profile = profile;
            // Stores the caller's list itself, not a copy, so adding or removing fragments through
            // either reference changes both. The same holds for the frame and clearance lists.
            ShellFragments2 = shellFragments;
            Frame = frame;
            FrameFragments2 = frameFragments;
            Clearance = clearance;
            ClearanceFragments = clearanceFragments;
            IsMirrored = isMirrored;
            IsVisible2 = isVisible;
            IsSymmetric = isSymmetric;
            Material = material;
            Finish2 = finish;
            Coating = coating;
            Length2 = length;
            Width = width;
            Code2 = code;
            Label2 = label;
        }
    }
}
