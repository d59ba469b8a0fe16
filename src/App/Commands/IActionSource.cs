/*
 * Declares a source that fetches and flushes validatable items, with creation and disposal
 * callbacks.
 */
using System;

namespace App.Commands {
    public interface IActionSource<T0> where T0 : IValidatable {
        Action<T0> OnCreated { get; set; }
        Action<T0> OnDisposing { get; set; }
        T0 Fetch();
        void Flush();
    }
}
