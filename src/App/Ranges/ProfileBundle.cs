/*
 * Groups the settings of one profile: a FragmentSettings header, a LayoutSettings body and
 * trailer, and a list of LayoutSettings items.
 */
using Dimensioning;
using System.Collections.Generic;

namespace App.Ranges
{
    public class ProfileBundle
    {
        private FragmentSettings header;
        private LayoutSettings body;
        private List<LayoutSettings> items;
        private LayoutSettings trailer;

        public FragmentSettings GetHeader()
        {
            return header;
        }
        public void SetHeader(FragmentSettings c)
        {
            header = c;
        }

        public LayoutSettings GetBody()
        {
            return body;
        }
        public void SetBody(LayoutSettings c)
        {
            body = c;
        }

        public List<LayoutSettings> GetItems() {
            return items;
        }
        public void SetItems(List<LayoutSettings> c)
        {
            // Keeps the caller's list itself, so later changes to that list show through GetItems.
            items = c;
        }

        public LayoutSettings GetTrailer() {
            return trailer;
        }
        public void SetTrailer(LayoutSettings c) {
            trailer = c;
        }
        /// <summary>
        /// Конструктор по умолчанию.
        /// </summary>
        public ProfileBundle() {
            // Every part starts as a fresh empty instance, so the getters return non-null objects
            // until a setter is given null.
            SetHeader(new FragmentSettings());
            SetBody(new LayoutSettings());
            SetTrailer(new LayoutSettings());
            SetItems(new List<LayoutSettings>());
        }
    }
}
