/*
 * Event data that wraps one SettingsData target; the constructor stores it, and it can later be
 * replaced through SetTarget.
 */
using System;
using Fragments;

namespace App.Controls
{
    public class ObjectEventArgs : EventArgs
    {
        public ObjectEventArgs(SettingsData parameters)
        {
            SetTarget(parameters);
        }

        public SettingsData GetTarget()
        {
            return this.target;
        }

        public void SetTarget(SettingsData value)
        {
            this.target = value;
        }

        private SettingsData target;
    }
}
