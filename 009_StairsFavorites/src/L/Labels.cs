// Hidden strings of 009_StairsFavorites' WPF and grid labels: the table is not in the repo and is not decoded;
// each accessor returns its own name (see README).
namespace L
{
    internal static class Labels
    {
        public static string AllRowHeader => nameof(AllRowHeader);
        public static string AppliedCurveSideColumnHeader => nameof(AppliedCurveSideColumnHeader);
        public static string Direction => nameof(Direction);
        public static string FirstRun => nameof(FirstRun);
        public static string IsInterSpanColumnHeader => nameof(IsInterSpanColumnHeader);
        public static string LastRun => nameof(LastRun);
        public static string Left => nameof(Left);
        public static string NumberColumnHeader => nameof(NumberColumnHeader);
        public static string NumberText => nameof(NumberText);
        public static string Right => nameof(Right);
        public static string RunNumberColumnHeader => nameof(RunNumberColumnHeader);
        public static string RunNumberText => nameof(RunNumberText);
        public static string RunTypeColumnHeader => nameof(RunTypeColumnHeader);
        public static string SummaryRowHeader => nameof(SummaryRowHeader);
        public static string TypeColumnHeader => nameof(TypeColumnHeader);
    }
}
