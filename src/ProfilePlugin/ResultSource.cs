using System;

namespace ProfilePlugin
{
    /// <summary>
    /// The answer to a profile request (read by the profile manager's state rule,
    /// which nothing calls): whether a profile was answered, and its beam type.
    /// It answers that none succeeded.
    /// </summary>
    internal static class ResultSource
    {
        private static readonly BeamTypeResult unanswered = new BeamTypeResult(false, global::a.BeamType.None);

        public static Func<BeamTypeResult> B() => () => unanswered;
    }
}
