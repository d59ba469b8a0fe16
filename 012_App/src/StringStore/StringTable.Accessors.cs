namespace StringStore
{
    /// <summary>
    /// Accessors of the table that its other files call and it does not hold: each returns its
    /// own name (hidden strings are not decoded).
    /// </summary>
    internal partial class StringTable
    {
        internal static string StringAt1266() => nameof(StringAt1266);
        internal static string StringAt1267() => nameof(StringAt1267);
        internal static string StringAt1268() => nameof(StringAt1268);
        internal static string StringAt1269() => nameof(StringAt1269);
        internal static string StringAt1270() => nameof(StringAt1270);
        internal static string StringAt1271() => nameof(StringAt1271);
        internal static string StringAt1274() => nameof(StringAt1274);
        internal static string mK() => nameof(mK);
        internal static string CollectFragmentsElapsed() => nameof(CollectFragmentsElapsed);
        internal static string CollectFragmentsFailed() => nameof(CollectFragmentsFailed);
        internal static string CollectFragmentsFinished() => nameof(CollectFragmentsFinished);
        internal static string CollectFragmentsStarted() => nameof(CollectFragmentsStarted);
        internal static string ConverterElapsed() => nameof(ConverterElapsed);
        internal static string ConverterFailed() => nameof(ConverterFailed);
        internal static string ConverterFinished() => nameof(ConverterFinished);
        internal static string ConverterFoundNothing() => nameof(ConverterFoundNothing);
        internal static string ConverterGaveNoResult() => nameof(ConverterGaveNoResult);
        internal static string ConverterStarted() => nameof(ConverterStarted);
        internal static string CopyParametersFinished() => nameof(CopyParametersFinished);
        internal static string CopyParametersStarted() => nameof(CopyParametersStarted);
        internal static string ExportNotifierFinished() => nameof(ExportNotifierFinished);
        internal static string ExportNotifierStarted() => nameof(ExportNotifierStarted);
        internal static string FifthStepFinished() => nameof(FifthStepFinished);
        internal static string FifthStepStarted() => nameof(FifthStepStarted);
        internal static string FirstStepFinished() => nameof(FirstStepFinished);
        internal static string FirstStepStarted() => nameof(FirstStepStarted);
        internal static string FourthStepFinished() => nameof(FourthStepFinished);
        internal static string FourthStepStarted() => nameof(FourthStepStarted);
        internal static string FragmentConversionFailed() => nameof(FragmentConversionFailed);
        internal static string FragmentSkipped() => nameof(FragmentSkipped);
        internal static string FragmentSourceFinished() => nameof(FragmentSourceFinished);
        internal static string FragmentSourceStarted() => nameof(FragmentSourceStarted);
        internal static string GroupClassIdKey() => nameof(GroupClassIdKey);
        internal static string OperationElapsed() => nameof(OperationElapsed);
        internal static string OperationFailed() => nameof(OperationFailed);
        internal static string OperationFinished() => nameof(OperationFinished);
        internal static string OperationStarted() => nameof(OperationStarted);
        internal static string PlacementFinished() => nameof(PlacementFinished);
        internal static string PlacementStarted() => nameof(PlacementStarted);
        internal static string SeventhStepFinished() => nameof(SeventhStepFinished);
        internal static string SeventhStepStarted() => nameof(SeventhStepStarted);
        internal static string SteelProductClassIdText() => nameof(SteelProductClassIdText);
        internal static string StringAt1376() => nameof(StringAt1376);
        internal static string StringAt1377() => nameof(StringAt1377);
        internal static string StringAt1450() => nameof(StringAt1450);
        internal static string StringAt1451() => nameof(StringAt1451);
        internal static string StringAt1452() => nameof(StringAt1452);
        internal static string StringAt1453() => nameof(StringAt1453);
        internal static string StringAt1454() => nameof(StringAt1454);
        internal static string StringAt1455() => nameof(StringAt1455);
        internal static string StringAt1456() => nameof(StringAt1456);
        internal static string StringAt1457() => nameof(StringAt1457);
        internal static string StringAt1458() => nameof(StringAt1458);
        internal static string StringAt1459() => nameof(StringAt1459);
        internal static string StringAt1460() => nameof(StringAt1460);
        internal static string StringAt1461() => nameof(StringAt1461);
        internal static string StringAt1462() => nameof(StringAt1462);
        internal static string StringAt1463() => nameof(StringAt1463);
        internal static string StringAt1464() => nameof(StringAt1464);
        internal static string StringAt1465() => nameof(StringAt1465);
        internal static string UndoName() => nameof(UndoName);
    }
}
