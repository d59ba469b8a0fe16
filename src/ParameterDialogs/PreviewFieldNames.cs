using App.Naming;

namespace ParameterDialogs
{
    /// <summary>
    /// The fields the railing editors' previews read and set on their states under these names (capitals
    /// first, in declaration order), by type and use: the preview document's file name is the one both states take from
    /// the same table entry (PageState.Category, PreviewState.Header: key 348, the file the previews open through
    /// BendLineBuilder.ResolveDocumentPath); the chosen position is the index that starts at -1 (SelectedIndex,
    /// CurrentIndex: the editors set -1 when nothing is chosen); the parameter panel's start and end flags are its two
    /// other whole numbers (Rank, Priority), the choice editor's highlighted part its one (Order).
    /// </summary>
    internal static class PreviewFieldNames
    {
        extension(PageState x)
        {
            public string cgO => x.Category;

            public int cgQ
            {
                get => x.Rank;
                set => x.Rank = value;
            }

            public int cgq
            {
                get => x.Priority;
                set => x.Priority = value;
            }

            public int cgR
            {
                get => x.SelectedIndex;
                set => x.SelectedIndex = value;
            }
        }

        extension(PreviewState x)
        {
            public int cgL
            {
                get => x.Order;
                set => x.Order = value;
            }

            public int cgl
            {
                get => x.CurrentIndex;
                set => x.CurrentIndex = value;
            }

            public string cgM => x.Header;
        }
    }
}
