/*
 * A static store of objects shared by the whole process, keyed first by a group string and then by
 * a key. SetValue creates a group's dictionary on first use and overwrites existing entries. Both
 * getters return null when the group or key is missing.
 */
using System.Collections.Generic;
using TFlex.Model;

namespace App.Dialogs
{
    public static class ValueStore
    {
        private static Dictionary<string, Dictionary<string, object>> _Dict = new Dictionary<string, Dictionary<string, object>>();
        /// <summary>
        /// A null group or key makes the dictionary throw ArgumentNullException.
        /// </summary>
        public static void SetValue(string _MDd, string _Key, object _Value)
        {
            if (!_Dict.ContainsKey(_MDd))
            {
                _Dict.Add(_MDd, new Dictionary<string, object>());
            }
            Dictionary<string, object> _Data = _Dict[_MDd];
            if (_Data.ContainsKey(_Key))
            {
                _Data[_Key] = _Value;
            }
            else
            {
                _Data.Add(_Key, _Value);
            }
        }

        /// <summary>
        /// Also returns null when the stored value is not a T. For example, after SetValue("a",
        /// "k", "x"), GetValue&lt;string&gt; returns "x", but GetValue&lt;List&lt;int&gt;&gt;
        /// returns null.
        /// </summary>
        public static T GetValue<T>(string _MDd, string _Key) where T : class
        {
            T _Out = null;
            if (_Dict.ContainsKey(_MDd))
            {
                if (_Dict[_MDd].ContainsKey(_Key))
                {
                    T _Get = _Dict[_MDd][_Key] as T;
                    if (_Get != null)
                    {
                        return _Get;
                    }
                }
            }
            return _Out;
        }

        public static object GetValue(string _MDd, string _Key)
        {
            object _Out = null;
            if (_Dict.ContainsKey(_MDd))
            {
                if (_Dict[_MDd].ContainsKey(_Key))
                {
                    _Out = _Dict[_MDd][_Key];
                }
            }
            return _Out;
        }
    }
}
