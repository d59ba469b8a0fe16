/*
 * Wraps the given content as an Element named by a string table text. RequiredKeys, IsExecutable
 * and IsDeferred return readonly fields.
 */
using App.ReportEngine;
using App.Reports.Strings;

namespace App.Reports
{
    public class ReportAliasOption : Element
    {
        private readonly string[] _requiredKeys;
        private readonly bool _isExecutable;
        private readonly bool _isDeferred;

        public ReportAliasOption(string content) : base(StringTable.GetText256(), content)
        {
        }

        public override string[] RequiredKeys()
        {
            return _requiredKeys;
        }

        public override bool IsExecutable()
        {
            return _isExecutable;
        }

        public override bool IsDeferred()
        {
            return _isDeferred;
        }
    }
}
