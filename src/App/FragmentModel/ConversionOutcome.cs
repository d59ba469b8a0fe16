namespace App.FragmentModel
{
    internal enum ConversionOutcome
    {
        /// <summary>
        /// None is the enum's default value, so an unset outcome reads as None.
        /// </summary>
        None,
        Added,
        Updated,
        Skipped,
        /// <summary>
        /// The converter's steps name their results by several names: the run succeeded
        /// (Success, Succeeded, OK), it failed (Failed, Failure, Faulted, Error, ERROR), or the
        /// document held nothing to convert. The document processor applies the changes only on
        /// Success and adds a step's objects only on Success, so each success name is Success.
        /// </summary>
        Success,
        Succeeded = Success,
        OK = Success,
        Failed,
        Failure = Failed,
        Faulted = Failed,
        Error = Failed,
        ERROR = Failed,
        NothingToConvert,
        NothingFound
    }
}
