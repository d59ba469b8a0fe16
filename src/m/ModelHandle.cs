using TFlex.Dialogs;

namespace m
{
    /// <summary>
    /// The preview of a rod connection's model in its window: 035's DocumentPreviewHost (the model's file, the
    /// document's name, the values of its variables) under the names the windows call it by.
    /// </summary>
    public class ModelHandle : Measurement.DocumentPreviewHost
    {
        public ModelHandle(string filePath, string documentName, A.ControlItem[] items) : base(filePath, documentName, items)
        {
        }

        public BaseControl A() => RootControl;

        public BaseControl GetControl() => RootControl;

        public BaseControl CreateControl() => RootControl;

        public BaseControl Control => RootControl;

        public void Update(A.ModelRecord record) => ShowPreview(record);

        public void A(A.ModelRecord record) => ShowPreview(record);

        public void SetRecord(A.ModelRecord record) => ShowPreview(record);
    }
}
