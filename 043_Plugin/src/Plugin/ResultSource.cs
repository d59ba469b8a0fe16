using System;

namespace ProfilePlugin
{
    /// <summary>
    /// The answer to a profile request (written for the build from its one caller, the profile manager's state rule,
    /// which nothing calls): whether a profile was answered, and its beam type. No request is answered through it in
    /// the repo, so it answers that none succeeded.
    /// </summary>
    internal static class ResultSource
    {
        private static readonly BeamTypeResult unanswered = new BeamTypeResult(false, global::a.BeamType.None);

        public static Func<BeamTypeResult> B() => () => unanswered;
    }
}
