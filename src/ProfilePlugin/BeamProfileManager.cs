/*
 * Wraps the profile document service taken from the resolver. GetBeamProfile returns its current
 * edit context and SetBeamProfile passes a section back to it, and each call writes one log line
 * before and one after the service call. The class also keeps a beam type and a state code, which
 * UpdateState works out from a result source's response. The constructor starts them at Initial
 * and None, with no initial dimensions.
 */
namespace ProfilePlugin
{
    using System;
    using A;
    using a;
    using D;
    using c;
    using E;
    using NLog;
    using Bootstrap;
    using I;
    using Localization;
    using BeamProfileData = DocumentAccess.ProfileEditContext;
    using BeamProfile = Status.SteelSection;
    using BeamProfileService = DocumentAccess.IDocumentHandler;
    class BeamProfileManager
    {
        private BeamType beamType;
        private ProfileState state;
        private Status.SectionDimensions dimensions;
        private Status.SectionDimensions initialDimensions;
        private readonly DocumentContext documentContext;
        private readonly ILogger log;
        private readonly IResolver services;

        public BeamProfileManager(DocumentContext provider, ILogger logger, IResolver container) {
            documentContext = provider;
            log = logger;
            services = container;
            state = ProfileState.Initial;
            beamType = BeamType.None;
            initialDimensions = null;
        }

        public BeamProfileData GetBeamProfile() {
            log.Info(StringTable.Text18());
            // The service is resolved on each call, not held in a field, so every read and write
            // goes to whatever instance the resolver returns at that moment.
            var customProfile =  services.Resolve<BeamProfileService>().A();
            log.Info(StringTable.Text19());
            return customProfile;
        }

        public void SetBeamProfile(BeamProfile profile) {
            log.Info(StringTable.Text20());
            services.Resolve<BeamProfileService>().b(profile);
            log.Info(StringTable.Text21());
        }

        /// <summary>
        /// The result has two tiers. A response whose a() is anything but true gives Failed and
        /// leaves beamType unchanged. Otherwise beamType is copied from A() and then classified:
        /// Custom gives Special, None gives Empty, and every other type gives Selected.
        /// </summary>
        private void UpdateState() {
            var response = ResultSource.B().Invoke();
            if(response.a() == true) {
                beamType = response.A();
                if(beamType == BeamType.Custom) {
                    state = ProfileState.Special;
                    return;
                }
                if(beamType != BeamType.None) {
                    state = ProfileState.Selected;
                    return;
                }
                state = ProfileState.Empty;
                return;
            }
            state = ProfileState.Failed;
        }

        /// <summary>
        /// The numeric values are explicit, from 0 to 6. Initial (0) is the value the constructor
        /// assigns.
        /// </summary>
        [Obsolete]
        enum ProfileState
        {
            Initial = 0,
            Special = 1,
            Selected = 2,
            Pending = 3,
            Cancelled = 4,
            Empty = 5,
            Failed = 6
        }
    }
}
