using Licensing;

namespace D
{
    /// <summary>
    /// The access guard: commands may run only while the licence check answers yes (the check itself is the licence
    /// checker's).
    /// </summary>
    public class DW
    {
        private readonly ILicenseChecker checker;

        public DW(ILicenseChecker checker)
        {
            this.checker = checker;
        }

        public bool A() => checker.IsLicensed();
    }
}
