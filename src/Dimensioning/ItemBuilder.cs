/*
 * Produces universal beam fragments. A builder holds a Guid, code and label. BuildItem looks up
 * the section with that Guid in an optional record repository, or else uses a locally built
 * default section, then wraps it and stamps the label and code on it. Static defaults read from
 * ResourceStrings seed these values in Create and CreateEmpty. Resolve bypasses builder state and
 * matches the default Guid directly.
 */
using System;
using a;
using App.Fragments;
using D;
using Localization2;

namespace Dimensioning
{
    public class ItemBuilder
    {
        #region Fields

        private Guid _guid;
        private string _series;
        private string _description;
        private readonly global::Profiles.IRecordRepository _context;

        #endregion
        #region Internal state

        /// <summary>
        /// These are read once, when the class is first used; each factory parses _dbGuid again
        /// with new Guid, which throws if the resource text is not in a Guid format.
        /// </summary>
        private static string _dbGuid = ResourceStrings.UniversalBeamGuid();
        private static string _dbSeries = ResourceStrings.UniversalBeamSeries();
        private static string _dbDescription = ResourceStrings.UniversalBeamDescription();

        #endregion
        #region Accessors

        public Guid GetGuid()
        {
            return _guid;
        }

        public void SetGuid(Guid value)
        {
            _guid = value;
        }

        public string GetCode()
        {
            return _series;
        }

        public void SetCode(string value)
        {
            _series = value;
        }

        public string GetLabel()
        {
            return _description;
        }

        public void SetLabel(string value)
        {
            _description = value;
        }

        #endregion
        #region Public methods

        /// <summary>
        /// Looks up the catalogue entry whose Guid equals the builder's current Guid, falling back
        /// to the built-in profile when none is found or the builder has no catalogue. Key text and
        /// display name come from the builder's own label and code, not from the entry.
        /// </summary>
        public FragmentBase BuildItem()
        {
            // With no repository the null-conditional yields null, so the default section is used;
            // FindUniversalBeam reads the Guid at call time, so a SetGuid made before BuildItem
            // changes which entry matches.
            var dbValue = _context?.FindFirst(FindUniversalBeam);
            if (dbValue == null) dbValue = GetModelDefaultValue();
            var param = FragmentBase.Wrap(dbValue);
            param.SetKeyText(GetLabel());
            param.SetDisplayName(GetCode());
            return param;
        }

        /// <summary>
        /// Sets the Guid and code but leaves the label null, so BuildItem on this instance passes
        /// null to SetKeyText unless SetLabel is called first.
        /// </summary>
        public ItemBuilder(global::Profiles.IRecordRepository context)
        {
            _context = context;
            SetGuid(new Guid(_dbGuid));
            SetCode(_dbSeries);
        }

        /// <summary>
        /// Copies identity from an existing fragment; _context stays null, so BuildItem here never
        /// queries a repository.
        /// </summary>
        public ItemBuilder(FragmentBase bean)
        {
            SetGuid(bean.GetGuid());
            SetCode(bean.GetDisplayName());
            SetLabel(bean.GetLabelText());
        }

        public static FragmentBase Create(global::Profiles.IRecordRepository context)
        {
            var instance = new ItemBuilder(context);
            instance.SetGuid(new Guid(_dbGuid));
            instance.SetCode(_dbSeries);
            instance.SetLabel(_dbDescription);
            return instance.BuildItem();
        }

        public static IProfileSource Resolve(global::Profiles.IRecordRepository context)
        {
            // Matches the default Guid rather than any builder's, and returns a LookupMatch
            // carrying the default description and series instead of a wrapped fragment.
            var dbValue = context.FindFirst(item => item.Guid == new Guid(_dbGuid));
            if (dbValue == null) dbValue = GetModelDefaultValue();
            return new LookupMatch(dbValue, _dbDescription, null, _dbSeries);
        }

        public static ItemBuilder CreateEmpty()
        {
            var instance = new ItemBuilder();
            instance.SetGuid(new Guid(_dbGuid));
            instance.SetCode(_dbSeries);
            instance.SetLabel(_dbDescription);
            return instance;
        }

        #endregion

        #region Private methods

        /// <summary>
        /// A new section is built on every call, so each caller receives its own instance.
        /// </summary>
        private static global::Status.SteelSection GetModelDefaultValue()
        {
            return new global::Status.SteelSection(183, new Guid(_dbGuid), ResourceStrings.UniversalBeamName())
            {
                Description = new global::Status.SectionDescription(
                    ResourceStrings.UniversalBeamDescriptionCode(),
                    ResourceStrings.UniversalBeamDescriptionName(),
                    ResourceStrings.UniversalBeamDescriptionNote(),
                    (global::Status.StatusCode)ElementKind.UniversalBeam),
                Dimensions = new global::Status.SectionDimensions(200d, 100d, 5.6, 8.5, 12d, 0d, 0d, 0d, 0d)
            };
        }

        private bool FindUniversalBeam(global::Status.SteelSection value) { return value.Guid == GetGuid(); }

        /// <summary>
        /// Reached only through CreateEmpty, which fills all three values; _context stays null.
        /// </summary>
        private ItemBuilder()
        { }

        #endregion
    }
}
