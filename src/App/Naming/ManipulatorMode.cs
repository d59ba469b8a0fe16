using System;
using ParameterDialogs;
using TFlex.Command;
using App.Fragments;
using App.Text.Railings;
using ResourceStrings = ParameterDialogs.Railings.ResourceStrings;

namespace App.Naming
{
    /// <summary>
    /// Провайдер иконок
    /// </summary>
    public class ManipulatorMode
    {
        private int elementDeleteButtonIcon_II = 5;
        private int railingOldValueButtonIcon_II = 6;
        private int continueButtonIcon_II = 7;
        private int stairTurnButtonIcon_II = 8;
        private int changeRailingsButtonIcon_II = 10;
        private int turnMaodButtonIcon_II = 12;
        private int changeMaodButtonIcon_II = 13;
        private int valueNodeDefautButtonIcon_II = 14;
        private int valueNodeButtonIcon_II = 15;
        private int resetButtonIcon_II = 16;
        
        private int tabButtonIcon_II;
        private int addButtonIcon_II;
        
        /// <summary>
        /// Конструктор
        /// </summary>
        public ManipulatorMode()
        {
            // Guid.Parse throws FormatException if a string table entry is not a GUID, which fails
            // construction of the whole object. Each id returned by RegisterAutomenuIcon replaces
            // the field's initial value.
            elementDeleteButtonIcon_II = TFlex.Command.CustomCommand.RegisterAutomenuIcon(Guid.Parse(StringTable.GetString881()), c.IconLoader.A(m.ImageAssets.aS()));
            railingOldValueButtonIcon_II = TFlex.Command.CustomCommand.RegisterAutomenuIcon(Guid.Parse(StringTable.GetString882()), c.IconLoader.A(m.ImageAssets.Be()));
            continueButtonIcon_II = TFlex.Command.CustomCommand.RegisterAutomenuIcon(Guid.Parse(StringTable.GetString883()), c.IconLoader.A(m.ImageAssets.BE()));
            stairTurnButtonIcon_II = TFlex.Command.CustomCommand.RegisterAutomenuIcon(Guid.Parse(StringTable.GetString884()), c.IconLoader.A(ResourceStrings.ImageTen));
            changeRailingsButtonIcon_II = TFlex.Command.CustomCommand.RegisterAutomenuIcon(Guid.Parse(StringTable.GetString885()), c.IconLoader.A(m.ImageAssets.BY()));
            turnMaodButtonIcon_II = TFlex.Command.CustomCommand.RegisterAutomenuIcon(Guid.Parse(StringTable.GetString886()), c.IconLoader.A(A.DefaultIcons.d()));
            changeMaodButtonIcon_II = TFlex.Command.CustomCommand.RegisterAutomenuIcon(Guid.Parse(StringTable.GetString887()), c.IconLoader.A(m.ImageAssets.BI()));
            valueNodeDefautButtonIcon_II = TFlex.Command.CustomCommand.RegisterAutomenuIcon(Guid.Parse(StringTable.GetString888()), c.IconLoader.A(m.ImageAssets.ai()));
            // This is registered before valueNodeButtonIcon_II, but the ordinal getters follow
            // field declaration order: Ninth returns valueNode and Tenth returns reset.
            resetButtonIcon_II = TFlex.Command.CustomCommand.RegisterAutomenuIcon(Guid.Parse(StringTable.GetString889()), c.IconLoader.A(ResourceStrings.ImageThree));
            valueNodeButtonIcon_II = TFlex.Command.CustomCommand.RegisterAutomenuIcon(Guid.Parse(StringTable.GetString890()), Localization.CommandIcons.y());
            tabButtonIcon_II = TFlex.Command.CustomCommand.RegisterAutomenuIcon(Guid.Parse(StringTable.GetString891()), Localization.CommandIcons.BI());
            addButtonIcon_II = TFlex.Command.CustomCommand.RegisterAutomenuIcon(Guid.Parse(StringTable.GetString892()), Localization.CommandIcons.Bh());
        }
        /// <summary>
        /// Получить иконку кнопки удалить для тетивы лестницы
        /// </summary>
        public int GetIconIdFirst()
        {
            // The ordinal getters map to the fields in declaration order, from
            // elementDeleteButtonIcon_II as First to addButtonIcon_II as Twelfth. AutomenuProvider
            // shows this icon on the P button in CodeTwo to CodeFive.
            return elementDeleteButtonIcon_II;
        }
        
        /// <summary>
        /// Установить иконку кнопки удалить для тетивы лестницы
        /// </summary>
        public void SetIconIdFirst(int value)
        {
            // This replaces the registered id. AutomenuProvider reads the getters on every
            // BuildAutomenu call, so menus built afterwards use the new id and menus already built
            // keep the old one.
            elementDeleteButtonIcon_II = value;
        }
        
        /// <summary>
        /// Получить иконку кнопки старых значений поручня
        /// </summary>
        public int GetIconIdSecond()
        {
            // AutomenuProvider shows this icon on the Z button.
            return railingOldValueButtonIcon_II;
        }
        
        /// <summary>
        /// Установить иконку кнопки старых значений поручня
        /// </summary>
        public void SetIconIdSecond(int value)
        {
            railingOldValueButtonIcon_II = value;
        }
        
        /// <summary>
        /// Получить иконку кнопки продолжить
        /// </summary>
        public int GetIconIdThird()
        {
            // AutomenuProvider shows this icon on the U button.
            return continueButtonIcon_II;
        }
        
        /// <summary>
        /// Установить иконку кнопки продолжить
        /// </summary>
        public void SetIconIdThird(int value)
        {
            continueButtonIcon_II = value;
        }
        
        /// <summary>
        /// Получить иконку кнопки перелома лестницы
        /// </summary>
        public int GetIconIdFourth()
        {
            // AutomenuProvider shows this icon only on the N button of CodeSix.
            return stairTurnButtonIcon_II;
        }
        
        /// <summary>
        /// Установить иконку кнопки перелома лестницы
        /// </summary>
        public void SetIconIdFourth(int value)
        {
            stairTurnButtonIcon_II = value;
        }
        
        /// <summary>
        /// Получить иконку кнопки изменить поручень
        /// </summary>
        public int GetIconIdFifth()
        {
            // AutomenuProvider shows this icon on the X button.
            return changeRailingsButtonIcon_II;
        }
        
        /// <summary>
        /// Установить иконку кнопки изменить поручень
        /// </summary>
        public void SetIconIdFifth(int value)
        {
            changeRailingsButtonIcon_II = value;
        }
        
        /// <summary>
        /// Получить иконку кнопки развернуть
        /// </summary>
        public int GetIconIdSixth()
        {
            // AutomenuProvider shows this icon on the R button in every branch that has one.
            return turnMaodButtonIcon_II;
        }
        
        /// <summary>
        /// Установить иконку кнопки развернуть
        /// </summary>
        public void SetIconIdSixth(int value)
        {
            turnMaodButtonIcon_II = value;
        }
        
        /// <summary>
        /// Получить иконку кнопки изменить мод
        /// </summary>
        public int GetIconIdSeventh()
        {
            // AutomenuProvider shows this icon on the G button.
            return changeMaodButtonIcon_II;
        }
        
        /// <summary>
        /// Установить иконку кнопки изменить мод
        /// </summary>
        public void SetIconIdSeventh(int value)
        {
            changeMaodButtonIcon_II = value;
        }
        
        /// <summary>
        /// Получить иконку кнопки значения узла по умлочанию
        /// </summary>
        public int GetIconIdEighth()
        {
            // AutomenuProvider shows this icon on the P button in CodeZero, CodeOne and CodeSix.
            return valueNodeDefautButtonIcon_II;
        }
        
        /// <summary>
        /// Установить иконку кнопки значения узла по умлочанию
        /// </summary>
        public void SetIconIdEighth(int value)
        {
            valueNodeDefautButtonIcon_II = value;
        }
        
        /// <summary>
        /// Получить иконку кнопки значения узла
        /// </summary>
        public int GetIconIdNinth()
        {
            return valueNodeButtonIcon_II;
        }
        
        /// <summary>
        /// Установить иконку кнопки значения узла
        /// </summary>
        public void SetIconIdNinth(int value)
        {
            valueNodeButtonIcon_II = value;
        }
        
        /// <summary>
        /// Получить иконку кнопки сбросить
        /// </summary>
        public int GetIconIdTenth()
        {
            // AutomenuProvider shows this icon on the H button.
            return resetButtonIcon_II;
        }
        
        /// <summary>
        /// Установить иконку кнопки сбросить
        /// </summary>
        public void SetIconIdTenth(int value)
        {
            resetButtonIcon_II = value;
        }
        
        /// <summary>
        /// Получить иконку кнопки новый сегмент
        /// </summary>
        public int GetIconIdEleventh()
        {
            return tabButtonIcon_II;
        }
        
        /// <summary>
        /// Установить иконку кнопки новый сегмент
        /// </summary>
        public void SetIconIdEleventh(int value)
        {
            tabButtonIcon_II = value;
        }
        
        /// <summary>
        /// Получить иконку кнопки добавить
        /// </summary>
        public int GetIconIdTwelfth()
        {
            return addButtonIcon_II;
        }
        
        /// <summary>
        /// Установить иконку кнопки добавить
        /// </summary>
        public void SetIconIdTwelfth(int value)
        {
            addButtonIcon_II = value;
        }
    }
}
