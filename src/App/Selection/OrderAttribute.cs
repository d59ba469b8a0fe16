using System;

namespace App.Selection
{
    /// <summary>
    /// Only one order value is allowed per class, and derived classes inherit it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public class OrderAttribute : Attribute
    {
        private readonly int order;

        public OrderAttribute(int value)
        {
            order = value;
        }

        public int GetOrder() => order;
    }
}
