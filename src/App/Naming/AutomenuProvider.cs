/*
 * Builds the button set of a command automenu for each CommandState2 value. BuildAutomenu can also
 * be reached through CreateAutomenu, Build and A. It picks a fixed button order per state and
 * takes icon ids from the ManipulatorMode passed in. It asks the fragment builders held in fields
 * whether paths or points exist, and uses the answers to make each button Disabled, Default or
 * ActionCheck. Each constructor fills only the builders it takes, so the states a provider can
 * serve depend on which constructor made it. Fields are readonly and every call returns a new
 * Automenu.
 */
using ParameterDialogs;
using TFlex;
using TFlex.Command;
using App.Fragments;
using System.Collections.Generic;
using PathFragmentBuilder = ParameterDialogs.PathFragmentBuilder;

namespace App.Naming
{
    /// <summary>
    /// Провайдер автоменю
    /// </summary>
    public class AutomenuProvider
    {
        /// <summary>
        /// Read through HasPoints. It decides the Check button for CodeTwo, and the R button for
        /// CodeTwo to CodeFive and the other states grouped with them in buttonStyleState. It stays
        /// null unless a constructor taking a FragmentBuilder set it.
        /// </summary>
        private readonly FragmentBuilder stairOptionsViewModel = null;
        /// <summary>
        /// Read through HasPath. While there is no path, the P button of CodeZero and CodeOne is
        /// ActionCheck and their Check and R buttons are Disabled.
        /// </summary>
        private readonly PathFragmentBuilder carriageOptionsViewModel = null;
        /// <summary>
        /// Read through HasPaths for CodeSix and the states grouped with it in buttonStyleState.
        /// </summary>
        private readonly ConnectorFragmentBuilder kerbOptionsViewModel = null;
        /// <summary>
        /// Supplies the icon id every CustomButton shows. ManipulatorMode registers these ids with
        /// CustomCommand.RegisterAutomenuIcon in its own constructor, so each menu built here
        /// reuses ids registered once.
        /// </summary>
        private readonly ManipulatorMode iconProvider = null;

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="stairOptionsViewModel">Модель представления опций лестницы</param>
        /// <param name="kerbOptionsViewModel">Модель представления опций тетивы</param>
        /// <param name="carriageOptionsViewModel">Модель представления опций тетивы</param>
        /// <param name="iconProvider">Провайдер иконок</param>
        public AutomenuProvider(FragmentBuilder stairOptionsViewModel,
            ConnectorFragmentBuilder kerbOptionsViewModel,
            PathFragmentBuilder carriageOptionsViewModel,
            ManipulatorMode iconProvider)
        {
            // Sets all four dependencies. After this constructor, every CommandState2 case can be
            // built without reaching a null builder.
            this.stairOptionsViewModel = stairOptionsViewModel;
            this.kerbOptionsViewModel = kerbOptionsViewModel;
            this.carriageOptionsViewModel = carriageOptionsViewModel;
            this.iconProvider = iconProvider;
        }
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="stairOptionsViewModel">Модель представления опций лестницы</param>
        public AutomenuProvider(FragmentBuilder stairOptionsViewModel, ManipulatorMode iconProvider)
        {
            // Leaves the carriage and kerb builders null. Only states whose style checks read the
            // stair builder, or read no builder, can be built from such an instance. CodeZero,
            // CodeOne and CodeSix would call a method on a null field.
            this.stairOptionsViewModel = stairOptionsViewModel;
            this.iconProvider = iconProvider;
        }
        
        /// <summary>
        /// Only the kerb builder is set, which is enough for CodeSix and for the Esc-only states.
        /// </summary>
        public AutomenuProvider(ConnectorFragmentBuilder kerbOptionsViewModel, ManipulatorMode iconProvider)
        {
            this.kerbOptionsViewModel = kerbOptionsViewModel;
            this.iconProvider = iconProvider;
        }
        
        /// <summary>
        /// Only the carriage builder is set, which is enough for CodeZero, CodeOne and the Esc-only
        /// states.
        /// </summary>
        public AutomenuProvider(PathFragmentBuilder carriageOptionsViewModel, ManipulatorMode iconProvider)
        {
            this.carriageOptionsViewModel = carriageOptionsViewModel;
            this.iconProvider = iconProvider;
        }

        /// <summary>
        /// Получить кнопки по умолчанию
        /// </summary>
        /// <param name="elementType">Тип элемента</param>
        /// <summary>The edit command's name of BuildAutomenu (the manipulators' Build and A as well).</summary>
        public Automenu CreateAutomenu(CommandState2 elementType, bool flag) => BuildAutomenu(elementType, flag);

        /// <summary>
        /// Forwards to BuildAutomenu with the same arguments, as A below does.
        /// </summary>
        public Automenu Build(CommandState2 elementType, bool flag) => BuildAutomenu(elementType, flag);

        public Automenu A(CommandState2 elementType, bool flag) => BuildAutomenu(elementType, flag);

        /// <summary>
        /// The order in which buttons are added is the order the menu shows. flag only gates the R
        /// button, through buttonStyleState, while the Check button's style comes from
        /// oldStateStyle. Example: CodeTwo with flag true and a stair builder that has points gives
        /// nine buttons, with Check and R both Default. With flag false, R becomes Disabled and
        /// Check stays Default.
        /// </summary>
        public Automenu BuildAutomenu(
            CommandState2 elementType, bool flag)
        {
            var buttons = new List<Button>();            
            // Computed before the switch for every state. For CodeZero, CodeOne, CodeTwo and
            // CodeSix it reads a builder, which therefore must be set. Other states get Default
            // without any builder call.
            var oldBtnStyle = oldStateStyle(flag, elementType);
            // newStateStyle returns Default in every case, so the Esc button is never disabled.
            var newBtnStyle = newStateStyle(flag, elementType);
            var newStateButton = new DefaultButton(DefaultButton.Kind.Check, oldBtnStyle);      // OK
            var oldStateButton = new DefaultButton(DefaultButton.Kind.Cancel, newBtnStyle);    // Cancel
            // The H button is built once here and added only by CodeTwo to CodeSix. Its style is
            // always Default.
            var surplusButton = new CustomButton(iconProvider.GetIconIdTenth(), KeyCode.H, Localization.Resources2.JH(), Button.Style.Default);
            // A CommandState2 value with no case here, such as CodeNineteen, adds nothing, and the
            // menu is built from an empty array.
            switch (elementType)
            {
                // CodeZero and CodeOne share one five-button layout. P is ActionCheck while the
                // carriage builder has no path and Disabled once it has one. Check and R work the
                // other way round and need a path to be enabled; R also needs flag.
                case CommandState2.CodeZero:
                case CommandState2.CodeOne:
                    var deleteButton = new CustomButton(iconProvider.GetIconIdEighth(), KeyCode.P, Localization.Resources2.jG(),
                        stairsButtonState(elementType, carriageOptionsViewModel));
                    var resetButton = new CustomButton(iconProvider.GetIconIdSeventh(), KeyCode.G, Localization.Resources2.de(), Button.Style.Default);
                    var newBar = new CustomButton(iconProvider.GetIconIdSixth(), KeyCode.R, Localization.Resources2.IW(), buttonStyleState(
                        flag, elementType));

                    buttons.Add(newStateButton);  //1 "V"
                    buttons.Add(deleteButton);    //2 "P"
                    buttons.Add(resetButton);    //3 "G"
                    buttons.Add(newBar);          //4 "R"                    
                    buttons.Add(oldStateButton);  // 10 "Esc"
                    break;
                // CodeTwo to CodeFive share the same nine buttons, keys, labels and order. They
                // differ only in which one button is ActionCheck: P for CodeTwo, Z for CodeThree,
                // U for CodeFour and X for CodeFive.
                case CommandState2.CodeTwo:
                    var oldValueRailingButton = new CustomButton(iconProvider.GetIconIdFirst(), KeyCode.P, Localization.Resources2.jL(), Button.Style.ActionCheck);
                    var continueNodeButton = new CustomButton(iconProvider.GetIconIdFifth(), KeyCode.X, Localization.Resources2.Jd(), Button.Style.Default);
                    var changeMaodButton = new CustomButton(iconProvider.GetIconIdSecond(), KeyCode.Z, Localization.Resources2.jI(), Button.Style.Default);
                    var valueOfNode = new CustomButton(iconProvider.GetIconIdThird(), KeyCode.U, Localization.Resources2.jJ(), Button.Style.Default);
                    var resetNodesSegmentButton = new CustomButton(iconProvider.GetIconIdSeventh(), KeyCode.G, Localization.Resources2.dF(), Button.Style.Default);
                    var newRailingSegmentButton = new CustomButton(iconProvider.GetIconIdSixth(), KeyCode.R, Localization.Resources2.IW(), buttonStyleState(flag, elementType));

                    buttons.Add(newStateButton);  // 1 "V"
                    buttons.Add(oldValueRailingButton); // 2 "P"
                    buttons.Add(continueNodeButton); // 3 "X"
                    buttons.Add(changeMaodButton); // 4 "Z"
                    buttons.Add(valueOfNode);  // 5 "U"
                    buttons.Add(resetNodesSegmentButton);  // 6 "G"
                    buttons.Add(newRailingSegmentButton); // 7  "R"
                    buttons.Add(surplusButton);  // 8 "H"
                    buttons.Add(oldStateButton); // 10  "Esc"
                    break;
                    
                // Same layout as CodeTwo with Z marked. Its Check button is always Default,
                // because oldStateStyle has no case for CodeThree.
                case CommandState2.CodeThree:
                    var turnRailingButton = new CustomButton(iconProvider.GetIconIdFirst(), KeyCode.P, Localization.Resources2.jL(), Button.Style.Default);
                    var changeContinueButton = new CustomButton(iconProvider.GetIconIdFifth(), KeyCode.X, Localization.Resources2.Jd(), Button.Style.Default);
                    var turnMaodButtons = new CustomButton(iconProvider.GetIconIdSecond(), KeyCode.Z, Localization.Resources2.jI(), Button.Style.ActionCheck);
                    var valueNode = new CustomButton(iconProvider.GetIconIdThird(), KeyCode.U, Localization.Resources2.jJ(), Button.Style.Default);
                    var resetSegmentNodesButton = new CustomButton(iconProvider.GetIconIdSeventh(), KeyCode.G, Localization.Resources2.dF(), Button.Style.Default);
                    var newButton = new CustomButton(iconProvider.GetIconIdSixth(), KeyCode.R, Localization.Resources2.IW(), buttonStyleState(flag, elementType));
                    
                    buttons.Add(newStateButton);    // 1 "V"
                    buttons.Add(turnRailingButton); // 2 "P"
                    buttons.Add(changeContinueButton); // 3 "X"
                    buttons.Add(turnMaodButtons); // 4 "Z"
                    buttons.Add(valueNode); // 5 "U"
                    buttons.Add(resetSegmentNodesButton); // 6 "G"
                    buttons.Add(newButton); // 7 "R"
                    buttons.Add(surplusButton); // 8 "H"
                    buttons.Add(oldStateButton); // 10 "Esc"
                    break;
                    
                // Same layout with U marked; Check is Default here too.
                case CommandState2.CodeFour:
                    var turnMaodKronshtein = new CustomButton(iconProvider.GetIconIdFirst(), KeyCode.P, Localization.Resources2.jL(), Button.Style.Default);
                    var continueKronshtein = new CustomButton(iconProvider.GetIconIdFifth(), KeyCode.X, Localization.Resources2.Jd(), Button.Style.Default);
                    var changeMaodKronstein =  new CustomButton(iconProvider.GetIconIdSecond(), KeyCode.Z, Localization.Resources2.jI(), Button.Style.Default);
                    var valueKronshtein = new CustomButton(iconProvider.GetIconIdThird(), KeyCode.U, Localization.Resources2.jJ(), Button.Style.ActionCheck);
                    var resetSegmentKronshtein = new CustomButton(iconProvider.GetIconIdSeventh(), KeyCode.G, Localization.Resources2.dF(), Button.Style.Default);
                    var newKronshtein = new CustomButton(iconProvider.GetIconIdSixth(), KeyCode.R, Localization.Resources2.IW(), buttonStyleState(flag, elementType));
                    
                    buttons.Add(newStateButton); // 1 "V"
                    buttons.Add(turnMaodKronshtein); // 2 "P"
                    buttons.Add(continueKronshtein); // 3 "X"
                    buttons.Add(changeMaodKronstein); // 4 "Z"
                    buttons.Add(valueKronshtein); // 5 "U"
                    buttons.Add(resetSegmentKronshtein); // 6 "G"
                    buttons.Add(newKronshtein); // 7"R"
                    buttons.Add(surplusButton); // 8"H"
                    buttons.Add(oldStateButton); // 10"Esc"
                    break;
                // Same layout with X marked; Check is Default here too.
                case CommandState2.CodeFive:
                    var turnMaodRack = new CustomButton(iconProvider.GetIconIdFirst(), KeyCode.P, Localization.Resources2.jL(), Button.Style.Default);
                    var continueRack = new CustomButton(iconProvider.GetIconIdFifth(), KeyCode.X, Localization.Resources2.Jd(), Button.Style.ActionCheck);
                    var changeMaodRack = new CustomButton(iconProvider.GetIconIdSecond(), KeyCode.Z, Localization.Resources2.jI(), Button.Style.Default);
                    var valueRack = new CustomButton(iconProvider.GetIconIdThird(), KeyCode.U, Localization.Resources2.jJ(), Button.Style.Default);
                    var resetSegmentRack = new CustomButton(iconProvider.GetIconIdSeventh(), KeyCode.G, Localization.Resources2.dF(), Button.Style.Default);
                    var newRack = new CustomButton(iconProvider.GetIconIdSixth(), KeyCode.R, Localization.Resources2.IW(), buttonStyleState(flag, elementType));
                    
                    buttons.Add(newStateButton); // 1 "V"
                    buttons.Add(turnMaodRack); // 2 "P"
                    buttons.Add(continueRack); // 3 "X"
                    buttons.Add(changeMaodRack); // 4 "Z"
                    buttons.Add(valueRack); // 5 "U"
                    buttons.Add(resetSegmentRack); // 6 "G"
                    buttons.Add(newRack); // 7 "R"
                    buttons.Add(surplusButton); // 8 "H"
                    buttons.Add(oldStateButton); // 10 "Esc"
                    break;
                
                // CodeSix places H before N, and its P button is always ActionCheck, with no
                // builder consulted. Check and R both depend on the kerb builder reporting paths,
                // and R also needs flag.
                case CommandState2.CodeSix:
                    var elementDeleteButton = new CustomButton(iconProvider.GetIconIdEighth(), KeyCode.P, Localization.Resources2.jG(), Button.Style.ActionCheck);
                    var resetTurnButton = new CustomButton(iconProvider.GetIconIdFourth(), KeyCode.N, Localization.Resources2.jg(),
                        Button.Style.Default);
                    var newStairCarriag = new CustomButton(iconProvider.GetIconIdSixth(), KeyCode.R, Localization.Resources2.IW(), buttonStyleState(flag, elementType));
                    
                    buttons.Add(newStateButton); // 1 "V"
                    buttons.Add(elementDeleteButton); // 2 "P"
                    buttons.Add(surplusButton); // 3 "H"
                    buttons.Add(resetTurnButton); // 4 "N"
                    buttons.Add(newStairCarriag); // 5 "R"
                    buttons.Add(oldStateButton); // 6 "Esc"
                    break;
                    
                // These states get only the Esc button, so buttonStyleState is not consulted for
                // them here, even though several appear in its case lists.
                case CommandState2.CodeTwentyEight:
                case CommandState2.CodeTwentyNine:
                case CommandState2.CodeThirty:
                case CommandState2.CodeTwentySeven:
                case CommandState2.CodeTwentySix:
                case CommandState2.CodeSeven:
                case CommandState2.CodeEight:
                case CommandState2.CodeNine:
                case CommandState2.CodeTen:
                case CommandState2.CodeEleven:
                case CommandState2.CodeTwelve:
                case CommandState2.CodeThirteen:
                case CommandState2.CodeFourteen:
                case CommandState2.CodeFifteen:
                case CommandState2.CodeSixteen:
                case CommandState2.CodeSeventeen:
                case CommandState2.CodeEighteen:
                case CommandState2.CodeTwentyOne:
                case CommandState2.CodeTwentyTwo:
                case CommandState2.CodeTwentyThree:
                case CommandState2.CodeTwentyFour:
                    buttons.Add(oldStateButton);
                    break;
                
                // CodeTwentyFive yields the same single Esc button as the group above.
                case CommandState2.CodeTwentyFive:
                    buttons.Add(oldStateButton);
                    break;
            }

            return new Automenu(buttons.ToArray());
        }
        
        /// <summary>
        /// Стиль кнопки лестницы
        /// </summary>
        private Button.Style stairsButtonState(CommandState2 elementType, PathFragmentBuilder carriageOptionsViewModel)
        {
            // elementType does not affect the result; only the carriage builder passed in decides
            // it. Example: a builder with no path gives ActionCheck, and one with a path gives
            // Disabled.
            if (!carriageOptionsViewModel.HasPath())
                return Button.Style.ActionCheck;
            return Button.Style.Disabled;
        }

        /// <summary>
        /// Стиль схемы старых кнопок
        /// </summary>
        private Button.Style oldStateStyle(bool flag, CommandState2 elementType)
        {
            // Only CodeSix, CodeZero, CodeOne and CodeTwo can disable the Check button, each
            // through its own builder. Every other state, and each checked state whose builder
            // reports data, falls through to Default. flag does not change the result.
            switch (elementType)
            {
                case CommandState2.CodeSix:
                    if (!kerbOptionsViewModel.HasPaths())
                        return Button.Style.Disabled;
                    break;
                case CommandState2.CodeZero:
                case CommandState2.CodeOne:
                    if (!carriageOptionsViewModel.HasPath())
                        return Button.Style.Disabled;
                    break;
                case CommandState2.CodeTwo:
                    if (!stairOptionsViewModel.HasPoints())
                        return Button.Style.Disabled;
                    break;
            }
            return Button.Style.Default;
        }
        
        /// <summary>
        /// Стиль кнопки отмены
        /// </summary>
        private Button.Style newStateStyle(bool flag, CommandState2 elementType)
            => Button.Style.Default;
        
        /// <summary>
        /// Стиль цвета кнопки добавить
        /// </summary>
        private Button.Style buttonStyleState(bool flag, CommandState2 elementType) 
        {
            // With flag false, R is Disabled for every state before any builder is read, so a
            // builder left null is not touched on this path.
            if ( !flag ) return Button.Style.Disabled;
            
            // Each group reads exactly one builder: no data gives Disabled and data gives Default.
            // Example: CodeSeven with flag true and a stair builder that has points returns
            // Default.
            switch (elementType)
            {
                case CommandState2.CodeZero:
                case CommandState2.CodeOne:
                case CommandState2.CodeTwentyOne:
                    if (!carriageOptionsViewModel.HasPath())
                        return Button.Style.Disabled;
                    else return Button.Style.Default;
                case CommandState2.CodeTwo:
                case CommandState2.CodeThree:
                case CommandState2.CodeFour:
                case CommandState2.CodeFive:
                case CommandState2.CodeSeven:
                case CommandState2.CodeEight:
                case CommandState2.CodeNine:
                case CommandState2.CodeTen:
                case CommandState2.CodeSeventeen:
                case CommandState2.CodeNineteen:
                case CommandState2.CodeTwentyThree:
                case CommandState2.CodeTwentyFour:
                    if (!stairOptionsViewModel.HasPoints())
                        return Button.Style.Disabled;
                    else return Button.Style.Default;
                case CommandState2.CodeSix:
                case CommandState2.CodeEleven:
                case CommandState2.CodeTwelve:
                case CommandState2.CodeThirteen:
                case CommandState2.CodeFourteen:
                case CommandState2.CodeFifteen:
                case CommandState2.CodeSixteen:
                case CommandState2.CodeEighteen:
                case CommandState2.CodeTwentyTwo:
                    if (!kerbOptionsViewModel.HasPaths())
                        return Button.Style.Disabled;
                    else return Button.Style.Default;
                // Covers states in no group, for instance CodeTwentyFive to CodeThirty, so R can
                // never be enabled for them.
                default: return Button.Style.Disabled;
            }
        }
    }
}
