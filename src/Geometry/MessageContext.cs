using ac;
namespace Geometry
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using Core;

    /// <summary>
    /// Объект контекста на плоскости.
    /// Реализует методы оповещения.
    /// </summary>
    /// <seealso cref="IEnumerable{T}"/>
    /// <seealso cref="IEnumerable"/>
    [DebuggerDisplay("Messages:{MessageCount}, ChildContexts:{ChildCount}")]
    public class MessageContext : IEnumerable<MessageContext>
    {
        /// <summary>
        /// All subscribers live in one multicast delegate, which is updated without locks.
        /// </summary>
        private EventHandler<DiagnosticBase> messageAdded;
        
        /// <summary>
        /// Объект уникального идентификатора контекста.
        /// </summary>
        public Guid Id()
        {
            return this.id;
        }

        /// <summary>
        /// Возвращает количество сообщений.
        /// </summary>
        public int MessageCount()
        {
            return this.messages.Count;
        }

        /// <summary>
        /// Возвращает количество дочерних контекстов.
        /// </summary>
        public int ChildCount()
        {
            return this.children.Count;
        }

        /// <summary>
        /// Возвращает набор сообщений контекста.
        /// </summary>
        public IEnumerable<DiagnosticBase> Messages()
        {
            return this.messages;
        }

        /// <summary>
        /// Создает и возвращает новый контекст.
        /// </summary>
        /// <returns>Дочерний контекст. Его сообщения передаются подписчикам текущего контекста.</returns>
        public MessageContext CreateChild()
        {
            // The child relays to this context's subscribers, and through its parent chain up to
            // the root. Relayed messages are not stored in this context's own list.
            var context = new MessageContext();
            this.children.Add(context);

            context.AddMessageHandler(this.RelayMessage);

            return context;
        }

        /// <summary>
        /// Возвращает набор всех контекстов.
        /// </summary>
        public IEnumerable<MessageContext> Children()
        {
            return this.children;
        }

        /// <summary>
        /// Добавить подписчика на события контекста.
        /// </summary>
        public void AddMessageHandler(EventHandler<DiagnosticBase> value)
        {
            EventHandler<DiagnosticBase> prev;
            EventHandler<DiagnosticBase> current = this.messageAdded;

            // If another thread changed the field between the read and the exchange, the loop
            // retries with the new value, so no concurrent subscription is lost.
            do
            {
                prev = current;
                EventHandler<DiagnosticBase> value2 = (EventHandler<DiagnosticBase>)Delegate.Combine(prev, value);
                current = System.Threading.Interlocked.CompareExchange(ref this.messageAdded, value2, prev);
            }
            while (current != prev);
        }

        /// <summary>
        /// Удалить подписчика на события контекста.
        /// </summary>
        public void RemoveMessageHandler(EventHandler<DiagnosticBase> value)
        {
            EventHandler<DiagnosticBase> prev;
            EventHandler<DiagnosticBase> current = this.messageAdded;

            // This uses the same compare-and-swap retry as AddMessageHandler, so concurrent
            // removals and additions are not lost.
            do
            {
                prev = current;
                EventHandler<DiagnosticBase> value2 = (EventHandler<DiagnosticBase>)Delegate.Remove(prev, value);
                current = System.Threading.Interlocked.CompareExchange(ref this.messageAdded, value2, prev);
            }
            while (current != prev);
        }

        /// <summary>
        /// Возвращает перечислитель для контекстов.
        /// </summary>
        public IEnumerator<MessageContext> GetEnumerator()
        {
            return this.children.GetEnumerator();
        }

        /// <summary>
        /// Уведомить подписчиков о новом сообщении контекста.
        /// </summary>
        /// <param name="sender">Источник события.</param>
        /// <param name="message">Сообщение контекста.</param>
        /// <param name="kind">Категория сообщения.</param>
        /// <param name="line">Номер строки в исходном коде файла - вызывающий.</param>
        /// <param name="file">Исходный код файла - вызывающий.</param>
        /// <param name="stackTrace">Системное сообщение стека вызовов.</param>
        /// <param name="innerException">Внутреннее исключение.</param>
        protected internal virtual void Log(object sender, string message, DiagnosticKind kind = DiagnosticKind.Info, [CallerLineNumber] int line = -1, [CallerFilePath] string file = "", string stackTrace = null, Exception innerException = null)
        {
            // The current stack trace is used when none is given. The file-and-line text is a
            // fallback only when that trace is empty.
            string st = string.IsNullOrEmpty(stackTrace) ? Environment.StackTrace : stackTrace;
            if (string.IsNullOrEmpty(st) && !string.IsNullOrEmpty(file))
            {
                st = string.Format(ac.Formatter.E(), file, line);
            }

            this.AppendMessage(new Diagnostic(sender, kind, message, st, innerException));
        }

        /// <summary>
        /// Добавить в контекст новое сообщение. Уведомить подписчиков о новом сообщении.
        /// </summary>
        protected internal virtual void AddMessage(DiagnosticBase message)
        {
            this.AppendMessage(message);
        }

        /// <summary>
        /// Добавить в контекст новое сообщение. Уведомить подписчиков о новом сообщении.
        /// </summary>
        private void AppendMessage(DiagnosticBase message)
        {
            // A message whose key matches a stored one is neither stored nor raised. The search is
            // linear in the number of messages.
            if (this.messages.Find(x => x.Id() == message.Id()) == null)
            {
                this.messages.Add(message);
                // Handlers run synchronously on the caller's thread. A throwing handler propagates
                // after the message has been stored.
                this.messageAdded?.Invoke(this, message);
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.children.GetEnumerator();
        }

        private List<DiagnosticBase> messages = new List<DiagnosticBase>();
        private List<MessageContext> children = new List<MessageContext>();
        private readonly Guid id = Guid.NewGuid();

        /// <summary>
        /// Передать сообщение дочернего контекста подписчикам текущего контекста.
        /// </summary>
        private void RelayMessage(object sender, DiagnosticBase message)
        {
            // The original sender is passed on, so root subscribers see the context that produced
            // the message.
            this.messageAdded?.Invoke(sender, message);
        }
    }
}
