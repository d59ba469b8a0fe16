/*
 * Signals that the license forbids an update check; its message is fixed.
 */
using System;

namespace UpdateCenter.Ui
{
    public class UpdateCheckException : Exception
    {
        public UpdateCheckException()
            : base("GetApplicationUpdateCommand execution restricted by the license. Throwing InvalidLicenseException...")
        {
        }
    }
}
