using System;
using AppBootstrap;
using TFlex.Command;
using TFlex.Dialogs;
using WELBETOR.RalreRio.Favorites.Domain;

namespace ParameterDialogs
{
    /// <summary>
    /// A command's properties panel over favourites of payload T, as the bolt favourites window spells it (047's
    /// FavoriteEditorBase is the same over its own names): the favourites are kept in
    /// the program's favourites store under the panel's name; A() is the store's session with the selected one, which
    /// the panel reads when it opens and writes back when the user edits; choosing another has the panel load it
    /// (A(item)). lY is the form of the favourites list, which the panel puts first.
    /// </summary>
    public abstract class FavoriteEditorBase<T> : PropertiesWindow where T : class, new()
    {
        private readonly FavoriteEditSession<T> session;

        protected readonly ControlsWindowForm lY;

        protected FavoriteEditorBase(Bootstrap.IResolver resolver, string storeName)
        {
            this.session = new FavoriteEditSession<T>(FavoriteRepositoryFactory.CreateRepository<T>(resolver, storeName));
            this.session.Selected += this.OnSelected;
            this.lY = new ControlsWindowForm(storeName);
        }

        protected FavoriteEditSession<T> A() => this.session;

        /// <summary>The store's session, for whoever chooses a favourite.</summary>
        public FavoriteEditSession<T> Session => this.session;

        protected abstract void A(FavoriteItem<T> item);

        private void OnSelected(object sender, EventArgs e)
        {
            if (this.session.b()?.b() is FavoriteItem<T> item)
                this.A(item);
        }
    }
}
