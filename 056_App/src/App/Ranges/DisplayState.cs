namespace App.Ranges
{
    /// <summary>
    /// Editing state of a view (ViewController). The values follow the order of ViewController's
    /// switches; GetStateCode writes them as numbers and ParseState reads them back.
    /// </summary>
    public enum DisplayState : int
    {
        Initial = 0,
        Finished = 1,
        Modified = 2,
        Closed = 3,
    }
}
