/*
 * Defines message classes that all implement IChangeMessage. Some carry data that is set once
 * through the constructor: a flag, four bounds, a dimension, a component, a parameter, a variant
 * or five parameters. Others are empty, so their type alone is the message. No property has a
 * setter, so a message cannot change after it is created. The dimension holder is abstract, so
 * only derived types can be created.
 */
using A;
using App.Utilities;
using D;
using Dimension = global::Stairs.Catalog.Dimension;
using Stairs.Favorites;
using TFlex.Model;

namespace App.Core
{
    /// <summary>
    /// Сообщение с флагом.
    /// </summary>
    public class FlagOption : IChangeMessage
    {
        /// <summary>
        /// Stores the flag unchanged; FlagOption, FlagChoice, FlagSetting and FlagToggle all hold
        /// just this one bool, so only the class type tells them apart.
        /// </summary>
        public FlagOption(bool isEnabled)
        {
            IsEnabled = isEnabled;
        }

        public bool IsEnabled { get; }
    }

    /// <summary>
    /// Сообщение с флагом.
    /// </summary>
    public class FlagChoice : IChangeMessage
    {
        public bool IsEnabled { get; }

        public FlagChoice(bool isEnabled)
        {
            IsEnabled = isEnabled;
        }
    }

    /// <summary>
    /// Сообщение с границами.
    /// </summary>
    public class RangeLimits : IChangeMessage
    {
        /// <summary>
        /// Stores the four bounds in the order given: left, top, right, bottom. Nothing checks that
        /// left is below right, or how top compares to bottom, so callers must keep that argument
        /// order.
        /// </summary>
        public RangeLimits(double left, double top, double right, double bottom)
        {
            Left = left;
            Top = top;
            Right = right;
            Bottom = bottom;
        }

        public double Left { get; }

        public double Top { get; }

        public double Right { get; }

        public double Bottom { get; }
    }

    /// <summary>
    /// Базовое сообщение с размером.
    /// </summary>
    public abstract class DimensionHolderBase : IChangeMessage
    {
        /// <summary>
        /// Protected, so derived types choose the role the dimension plays while sharing this one
        /// stored value; a null dimension is stored without a check.
        /// </summary>
        protected DimensionHolderBase(Dimension dimension)
        {
            Dimension = dimension;
        }

        public Dimension Dimension { get; }
    }

    /// <summary>
    /// Сообщение с компонентом.
    /// </summary>
    public class ComponentHolder : IChangeMessage
    {
        /// <summary>
        /// Holds an Availability value as the component, unchanged.
        /// </summary>
        public ComponentHolder(Availability component)
        {
            Component = component;
        }

        public Availability Component { get; }
    }

    /// <summary>
    /// AlphaRule through IotaRule have no members, so matching on the type is the only way to read
    /// them.
    /// </summary>
    public class AlphaRule : IChangeMessage
    {
    }

    public class BetaRule : IChangeMessage
    {
    }

    public class GammaRule : IChangeMessage
    {
    }

    public class DeltaRule : IChangeMessage
    {
    }

    public class EpsilonRule : IChangeMessage
    {
    }

    public class ZetaRule : IChangeMessage
    {
    }

    public class EtaRule : IChangeMessage
    {
    }

    public class ThetaRule : IChangeMessage
    {
    }

    public class IotaRule : IChangeMessage
    {
    }

    /// <summary>
    /// Сообщение с параметром.
    /// </summary>
    public class ParameterHolder : IChangeMessage
    {
        /// <summary>
        /// ParameterHolder, ParameterWrapper and AltParameterWrapper share this exact shape, and
        /// only the class type separates them.
        /// </summary>
        public ParameterHolder(Parameter parameter)
        {
            Parameter = parameter;
        }

        public Parameter Parameter { get; }
    }

    /// <summary>
    /// Сообщение с вариантом.
    /// </summary>
    public class ItemHolder : IChangeMessage
    {
        public ItemHolder(Variant item)
        {
            Item = item;
        }

        public Variant Item { get; }
    }

    /// <summary>
    /// MarkerRule, like the empty rules above and the three below, has no state.
    /// </summary>
    public class MarkerRule : IChangeMessage
    {
    }

    /// <summary>
    /// Сообщение с флагом.
    /// </summary>
    public class FlagSetting : IChangeMessage
    {
        public FlagSetting(bool isEnabled)
        {
            IsEnabled = isEnabled;
        }

        public bool IsEnabled { get; }
    }

    public class OptionalRule : IChangeMessage
    {
    }

    public class RequiredRule : IChangeMessage
    {
    }

    public class OverrideRule : IChangeMessage
    {
    }

    /// <summary>
    /// Сообщение с пятью параметрами.
    /// </summary>
    public class FiveParameterHolder : IChangeMessage
    {
        /// <summary>
        /// Arguments map one-to-one onto First through Fifth by position, so swapping two arguments
        /// at a call site swaps the properties without any error.
        /// </summary>
        public FiveParameterHolder(Parameter first, Parameter second, Parameter third, Parameter fourth, Parameter fifth)
        {
            First = first;
            Second = second;
            Third = third;
            Fourth = fourth;
            Fifth = fifth;
        }

        public Parameter First { get; }

        public Parameter Second { get; }

        public Parameter Third { get; }

        public Parameter Fourth { get; }

        public Parameter Fifth { get; }
    }

    /// <summary>
    /// Сообщение с параметром.
    /// </summary>
    public class ParameterWrapper : IChangeMessage
    {
        /// <summary>
        /// Same payload as ParameterHolder; only the type differs.
        /// </summary>
        public ParameterWrapper(Parameter parameter)
        {
            Parameter = parameter;
        }

        public Parameter Parameter { get; }
    }

    /// <summary>
    /// Сообщение с параметром.
    /// </summary>
    public class AltParameterWrapper : IChangeMessage
    {
        public AltParameterWrapper(Parameter parameter)
        {
            Parameter = parameter;
        }

        public Parameter Parameter { get; }
    }

    /// <summary>
    /// Сообщение с флагом.
    /// </summary>
    public class FlagToggle : IChangeMessage
    {
        /// <summary>
        /// Same single-flag shape as FlagOption.
        /// </summary>
        public FlagToggle(bool isEnabled)
        {
            IsEnabled = isEnabled;
        }

        public bool IsEnabled { get; }
    }
}
