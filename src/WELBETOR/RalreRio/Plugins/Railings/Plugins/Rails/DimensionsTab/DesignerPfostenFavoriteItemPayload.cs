/*
 * Copies a user post profile's file path and parameter set out of a BendDescriptor and back.
 * UpdateFromModel splits the descriptor's mixed object dictionary by value type, putting Parameter
 * values into the numeric map as Dimensions and strings into the text map. ApplyToModel rebuilds
 * that dictionary from the two maps.
 */
using D;
using J;
using System.Collections.Generic;
using System.Reflection;
using TFlex.Model;

namespace WELBETOR.RalreRio.Plugins.Railings.Plugins.Rails.DimensionsTab
{
    /// <summary>
    /// Обертка-контейнер выбранного пользовательского профиля любого типа
    /// </summary>
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class DesignerPfostenFavoriteItemPayload
    {
        public string DesignerPfostenFullPath { get; set; }

        public Dictionary<string, Dimension> NumericVariables { get; set; } = new Dictionary<string, Dimension>();

        public Dictionary<string, string> TextVariables { get; set; } = new Dictionary<string, string>();

        /// <summary>
        /// Обновит все поля объекта-обертки, если передана не нулевая ссылка на модель профиля
        /// </summary>
        public void UpdateFromModel(BendDescriptor designerParameters)
        {
            // A null descriptor leaves the payload's previous contents unchanged.
            if (designerParameters == null)
            {
                return;
            }

            this.DesignerPfostenFullPath = designerParameters.DesignerPfosten_FullPath;
            // Both maps are cleared before the null check below, so a descriptor without
            // parameters empties this payload but still sets its path.
            this.NumericVariables.Clear();
            this.TextVariables.Clear();

            if (designerParameters.DesignerPfosten_AlleParameter == null)
            {
                return;
            }

            foreach (var item in designerParameters.DesignerPfosten_AlleParameter)
            {
                // Values that are neither Parameter nor string are dropped, so they are lost in a
                // round trip through this payload.
                if (item.Value is TFlex.Model.Parameter param)
                {
                    this.NumericVariables[item.Key] = new Dimension(param.Value);
                }
                else if (item.Value is string s)
                {
                    this.TextVariables[item.Key] = s;
                }
            }
        }

        /// <summary>
        /// Вернёт все поля в модель объекта, если было предыдущее наполнение
        /// </summary>
        public void ApplyToModel(BendDescriptor designerParameters)
        {
            if (designerParameters == null)
            {
                return;
            }

            // An empty path leaves the descriptor's path and WPFFormular flag as they were. A
            // non-empty path also sets the flag to true.
            if (!string.IsNullOrEmpty(this.DesignerPfostenFullPath))
            {
                designerParameters.DesignerPfosten_FullPath = this.DesignerPfostenFullPath;
                designerParameters.DesignerPfosten_WPFFormular = true;
            }

            if (designerParameters.DesignerPfosten_AlleParameter == null)
            {
                designerParameters.DesignerPfosten_AlleParameter = new Dictionary<string, object>();
            }
            else
            {
                // Existing entries are removed, so after this call the dictionary holds only what
                // the two maps contain.
                designerParameters.DesignerPfosten_AlleParameter.Clear();
            }

            foreach (var item in this.NumericVariables)
            {
                designerParameters.DesignerPfosten_AlleParameter[item.Key] = new TFlex.Model.Parameter(((TFlex.Model.Parameter)item.Value).Value);
            }

            // Text entries are written after numeric ones, so a key present in both maps ends up
            // holding the string.
            foreach (var item in this.TextVariables)
            {
                designerParameters.DesignerPfosten_AlleParameter[item.Key] = item.Value;
            }
        }
    }
}
