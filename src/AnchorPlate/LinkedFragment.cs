using System.Collections.Generic;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace AnchorPlate
{
    /// <summary>
    /// An anchor plate made from the plate's library part (FragmentPaths): Create inserts the part into the document,
    /// fixes it by its origin LCS on the plate's LCS and gives the part's variables the plate's settings; Update gives
    /// them again. A plate already in the document (LoadMode.Existing, or one picked from the context menu) reads its
    /// settings back from its fragment's variables. LargeHoleSettingsId is the
    /// id of the saved settings of large holes (read at the start from the plug-in's state).
    /// </summary>
    public class LinkedFragment : PlateFragment
    {
        public static string LargeHoleSettingsId;

        private readonly Document document;
        private Fragment3D fragment;
        private readonly GeometryKind kind;

        public LinkedFragment(AnchorPlateData data, Document document)
        {
            this.data = data;
            this.document = document;
        }

        public LinkedFragment(Fragment3D fragment, LoadMode mode)
        {
            this.fragment = fragment;
            document = fragment?.Document;
            data = ReadData(fragment);
        }

        public LinkedFragment(Fragment3D fragment, GeometryKind kind) : this(fragment, LoadMode.Existing)
        {
            this.kind = kind;
        }

        public override Fragment3D GetFragment() => fragment;

        public override void Create()
        {
            fragment = new Fragment3D(FragmentPaths.PlateFolder() + FragmentPaths.PlateFileName(), document);
            Update();
        }

        public override void Update()
        {
            if (fragment == null)
                return;
            if (lcs != null)
                fragment.FixByFragmentLCS(FragmentItem.OriginLcsName, lcs);
            foreach (KeyValuePair<string, Parameter> value in Values(data))
            {
                FragmentVariableValue variable = fragment.GetVariableValue(value.Key, true);
                if (variable != null && variable.IsReal)
                    variable.RealValue = value.Value;
            }
            FragmentVariableValue material = fragment.GetVariableValue(nameof(AnchorPlateData.GetMaterial).Substring(3), true);
            if (material != null && material.IsText)
                material.TextValue = data.GetMaterial();
            fragment.MaterialName = data.GetMaterial();
            fragment.Regenerate(true);
        }

        /// <summary>The plate's sizes by the names of the part's variables (the settings' own names).</summary>
        internal static IEnumerable<KeyValuePair<string, Parameter>> Values(AnchorPlateData data)
        {
            if (data == null)
                yield break;
            yield return Pair(nameof(AnchorPlateData.GetHeight), data.GetHeight());
            yield return Pair(nameof(AnchorPlateData.GetWidth1), data.GetWidth1());
            yield return Pair(nameof(AnchorPlateData.GetWidth2), data.GetWidth2());
            yield return Pair(nameof(AnchorPlateData.GetLength), data.GetLength());
            yield return Pair(nameof(AnchorPlateData.GetDepth), data.GetDepth());
            yield return Pair(nameof(AnchorPlateData.GetMaterialstaerke), data.GetMaterialstaerke());
            yield return Pair(nameof(AnchorPlateData.GetOuterEdgeDist), data.GetOuterEdgeDist());
            yield return Pair(nameof(AnchorPlateData.GetBoreholeThread), data.GetBoreholeThread());
            yield return Pair(nameof(AnchorPlateData.GetTopEdgeDist), data.GetTopEdgeDist());
            yield return Pair(nameof(AnchorPlateData.GetCylinderLength), data.GetCylinderLength());
            yield return Pair(nameof(AnchorPlateData.GetMiddleholeWidth), data.GetMiddleholeWidth());
            yield return Pair(nameof(AnchorPlateData.GetMiddleholeHeight), data.GetMiddleholeHeight());
            yield return Pair(nameof(AnchorPlateData.GetMiddleholeDiameter), data.GetMiddleholeDiameter());
            yield return Pair(nameof(AnchorPlateData.GetGrundform), new Parameter((int)data.GetGrundform()));
            yield return Pair(nameof(AnchorPlateData.GetMiddleholeType), new Parameter((int)data.GetMiddleholeType()));
        }

        private static KeyValuePair<string, Parameter> Pair(string name, Parameter value)
            => new KeyValuePair<string, Parameter>(name.Substring(3), value);

        /// <summary>The settings a plate in the document was made with, read from its fragment's variables.</summary>
        private static AnchorPlateData ReadData(Fragment3D fragment)
        {
            var data = new AnchorPlateData();
            if (fragment == null)
                return data;
            foreach (KeyValuePair<string, Parameter> value in Values(data))
            {
                FragmentVariableValue variable = fragment.GetVariableValue(value.Key, false);
                if (variable != null && variable.IsReal)
                    value.Value.Value = variable.RealValue.Value;
            }
            if (!string.IsNullOrEmpty(fragment.MaterialName))
                data.SetMaterial(fragment.MaterialName);
            return data;
        }

        /// <summary>A plate picked from the context menu is an item of the command's list of existing plates.</summary>
        public static implicit operator FragmentItem(LinkedFragment plate) => new FragmentItem(plate, plate.GetData(), null, null, null);
    }
}
