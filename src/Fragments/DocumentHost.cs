/*
 * Abstract base that opens a model document when it is constructed and keeps it until Dispose
 * closes and disposes it. Subclasses implement CreateItem to turn fragment parameters into model
 * items. ParameterNames exposes key strings that are read from the localization string table.
 */
using System;
using Fragments.Localization;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace Fragments
{
    public abstract class DocumentHost : IFragmentSession, IDisposable
    {
        protected readonly TFlex.Model.Document ModelDocument;

        private readonly App.Controls.DocumentOpener documentFactory;

        public abstract IModelItem CreateItem(IFragmentParameters profileShapeSketchParams);

        protected DocumentHost(IFragmentParameters profileShapeSketchParams)
        {
            this.documentFactory = new App.Controls.DocumentOpener();
            // documentFactory has to be assigned first because OpenDocument reads it. The document
            // is opened by the parameters' Label with false as the second argument and is held for
            // the host's lifetime.
            this.ModelDocument = this.OpenDocument(profileShapeSketchParams);
        }

        public void Dispose()
        {
            // Close and then Dispose run only while IsDisposed reports false, and closing always
            // comes before disposing.
            if (!this.ModelDocument.IsDisposed)
            {
                this.ModelDocument?.Close();
                this.ModelDocument?.Dispose();
            }
        }


        private TFlex.Model.Document OpenDocument(IFragmentParameters profileShapeSketchParams)
        {
            var document = this.documentFactory.OpenDocument(profileShapeSketchParams.Label, false);
            return document;
        }
    }

    public static class ParameterNames
    {
        public static readonly string modelKey = StringTable.GetString00();

        public static readonly string pathKey = StringTable.GetString01();

        public static readonly string descriptionKey = StringTable.GetString02();

        public static readonly string labelKey = StringTable.GetString03();
    }
}
