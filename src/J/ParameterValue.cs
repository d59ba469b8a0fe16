using System;
using Status;

namespace J
{
    /// <summary>
    /// 006's profile value: a catalogue profile (022's SteelSection) with the material chosen for it.
    /// The setting groups keep its id text (A().ToString()) and its material
    /// (K()) and look it up again by them; SetMaterial(material) changes the material, Copy() copies the value.
    /// </summary>
    public class ParameterValue
    {
        private readonly SteelSection section;
        private string material;

        public ParameterValue(SteelSection section, string material)
        {
            this.section = section;
            this.material = material;
        }

        /// <summary>The catalogue profile.</summary>
        public SteelSection Section => section;

        /// <summary>The catalogue profile (the bend builder sweeps it along a bent path).</summary>
        public SteelSection GetProfile() => section;

        /// <summary>A mark the connector builder draws as a profile (LabelBuilder: a plain section of its sizes), no material.</summary>
        public static ParameterValue A(App.Fragments.LabelBuilder builder) => new ParameterValue(builder.Build(), string.Empty);

        public static ParameterValue FromLabel(App.Fragments.LabelBuilder builder) => A(builder);

        /// <summary>The profile's id.</summary>
        public Guid A() => section.Guid;

        /// <summary>The material.</summary>
        public string K() => material;

        public void SetMaterial(string value) => material = value;

        /// <summary>
        /// The profile section's width and height (the edit command takes the height for a profile turned by 90 or 270
        /// degrees; the path builder takes E() for a rotation that is no multiple of 180, else e()).
        /// </summary>
        public double GetWidth() => section.Dimensions.Width;

        public double GetHeight() => section.Dimensions.Height;

        public double E() => GetHeight();

        public double e() => GetWidth();

        /// <summary>The profile's id as text (what the setting groups keep of it, and the railing hands to its parts).</summary>
        public string GetIdText() => A().ToString();

        /// <summary>What the profile is used for (the path builder marks a rail's profile Sweep before sweeping it along the path).</summary>
        public ProfileUse Use { get; private set; }

        public void SetUse(ProfileUse use) => Use = use;

        /// <summary>
        /// The name of the connector a fragment of the profile is placed by (the path builder names a rail's part so): its
        /// centre's, as 049's LcsBuilder names a catalogue profile's placement corner.
        /// </summary>
        public string GetConnectorName() => j.LcsBuilder.GetPlacement(D.RectCorner.Center);

        /// <summary>
        /// The profile as a part's fragment variables with the suffix: its category, type name and title, the three
        /// names a part's profile is read back by (056's ProfileElement.CreateFromFragment looks the catalogue entry up
        /// by them: abbreviation, name, standard).
        /// </summary>
        public System.Collections.Generic.List<I.FragmentConnection> GetVariables(string suffix)
        {
            var list = new System.Collections.Generic.List<I.FragmentConnection>();
            SectionDescription description = section?.Description;
            if (description == null)
                return list;
            list.Add(Text(Localization2.ResourceStrings.CategoryVariable() + suffix, description.Abbreviation));
            list.Add(Text(Localization2.ResourceStrings.TypeNameVariable() + suffix, description.Name));
            list.Add(Text(App.Config.FragmentHelper.LookupKey028 + suffix, description.Standard));
            return list;
        }

        private static I.FragmentConnection Text(string name, string value)
        {
            var connection = new I.FragmentConnection(name);
            connection.B(value);
            return connection;
        }

        /// <summary>The value of a profile picked in the rail editor (no material: the editor keeps that beside it); none for none.</summary>
        public static ParameterValue Create(SteelSection section) => section == null ? null : new ParameterValue(section, string.Empty);

        private App.Naming.ModelData modelData;

        /// <summary>The connectors of the profile's own document, once the rail editor has read them (null: not yet).</summary>
        public App.Naming.ModelData GetModelData() => modelData;

        public void SetModelData(App.Naming.ModelData value) => modelData = value;

        /// <summary>A copy: its own profile copy and the same material.</summary>
        public ParameterValue Copy() => new ParameterValue(section.Clone(), material);
    
        /// <summary>The profile's id and material under the names the beam-profile favourite reads.</summary>
        public System.Guid Id => A();

        public string BeamMaterial() => K();

        /// <summary>
        /// The profile a part in the document was made of, read from its fragment's variables (the names with the suffix)
        /// and looked up in the catalogue (056's ProfileElement.CreateFromFragment), with the fragment's material; null
        /// when the fragment names none the catalogue holds.
        /// </summary>
        /// <summary>The edit command's name of A(fragment, settings, suffix).</summary>
        public static ParameterValue Find(TFlex.Model.Model3D.Fragment3D fragment, D.DisplaySettings settings, string suffix) => A(fragment, settings, suffix);

        /// <summary>
        /// The profile of a picked beam operation (the commands' joint: the part's fragment behind the pick), read back as A
        /// does (no suffix) with the catalogue the container holds; null for a joint without a part or a part of no profile.
        /// </summary>
        public static ParameterValue FromJoint(D.JointData joint) => joint?.Fragment == null ? null : A(joint.Fragment, App.Fragments.SharedContext.Create().A<D.DisplaySettings>(), string.Empty);

        public static ParameterValue FromJointData(D.JointData joint) => FromJoint(joint);

        public static ParameterValue A(TFlex.Model.Model3D.Fragment3D fragment, D.DisplaySettings settings, string suffix)
        {
            if (fragment == null || settings == null)
                return null;
            App.Fragments.ProfileElement element = App.Fragments.ProfileElement.CreateFromFragment(fragment, settings.Repository, suffix);
            SteelSection found = element?.GetDocument();
            return found == null ? null : new ParameterValue(found, fragment.MaterialName);
        }
}
}
