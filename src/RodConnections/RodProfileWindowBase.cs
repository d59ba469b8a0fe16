/*
 * Base class for property windows that list the rod connections of one entity type T in a DSTV
 * table. The constructor resolves the repositories from the service container. Refresh builds a
 * filter from the source rod's Guid, and SelectRods loads the matching items through LoadItems and
 * pairs each one with its catalog entry by MetalRodProfileId. The pairs are then loaded into the
 * table. InitializeTable must run before Refresh, because TableView is assigned only there.
 */
using System;
using System.Linq;
using App.Strings;
using WELBETOR.RalreRio.Plugins.RodsConnections.Controls.TableDSTV;
using NLog;
using ParameterDialogs;
using TFlex.Command;
using TFlex.Dialogs;
// ReSharper disable InconsistentNaming
namespace RodConnections
{
    /// <summary>
    /// Общий класс наследования команд DSTV
    /// </summary>
    public abstract class RodProfileWindowBase<T> : PropertiesWindow where T : D.ConnectionEntity
    {
        protected bool Initialized;
        /// <summary>
        /// Контейнер
        /// </summary>
        protected readonly c.ServiceContainer Services;
        /// <summary>
        /// Логгер
        /// </summary>
        protected readonly ILogger Logger;

        protected readonly RodViewModelBase RodSourceRef;

        protected readonly D.ItemRepository ItemRepository;

        protected readonly D.DecorationService ProfileRepository;

        protected readonly IFinder UserSettings;

        protected readonly A.Connections.ParameterBinder EventBindings;

        protected TableDstv TableView;

        protected NativeControl NativeHost;

        protected A.IconMenuItem ItemAdd;

        protected A.IconMenuItem ItemDelete;

        public RodProfileWindowBase(c.ServiceContainer services, ILogger logger, RodViewModelBase rodSourceRef)
        {
            Services = services;
            Logger = logger;
            RodSourceRef = rodSourceRef;

            // ItemRepository is required, and a missing one throws during construction. The
            // profile repository and user settings may be null; when the profile repository is
            // absent, SelectRods returns an empty array.
            ItemRepository = Services.A<D.ItemRepository>() ?? throw new InvalidOperationException(StringTable.GetString358());
            ProfileRepository = Services.A<D.DecorationService>();
            UserSettings = Services.A<IFinder>();

            EventBindings = new A.Connections.ParameterBinder((System.EventHandler)null, (System.EventHandler)null, (System.EventHandler)null);
        }

        protected RodConnectionItem[] SelectRods(Func<T, bool> filter = null)
        {
            T[] items = LoadItems(filter);
            var rodIds = items.Select(item => item.MetalRodProfileId).ToArray();
            if (ProfileRepository == null)
            {
                return new RodConnectionItem[0];
            }
            // Catalog entries are keyed by Guid, so duplicate Guids among the returned entries
            // would make ToDictionary throw. Items whose profile id has no entry are dropped from
            // the result rather than paired with null.
            var entriesById = ProfileRepository.A((a.CatalogItem entry) => rodIds.Contains(entry.Guid))
                .ToDictionary(entry => entry.Guid, entry => entry);

            //Отфильтровавыание сборок по(например)id балки
            return items.Select(item => entriesById.TryGetValue(item.MetalRodProfileId, out var entry)
                    ? new RodConnectionItem(item, entry)
                    : null)
                .Where(reference => reference != null)
                .ToArray();
        }

        private T[] LoadItems(Func<T, bool> filter)
        {
            // T is matched at run time against the four supported types, and both the filter and
            // the result are cast through object. Because T equals the tested type, the as cast
            // keeps any non-null filter, while a null filter is passed on as null. Any other T
            // throws InvalidCastException.
            if (typeof(T) == typeof(D.BoltConnectionData))
            {
                return (T[])(object)ItemRepository.A((object)filter as Func<D.BoltConnectionData, bool>).ToArray();
            }
            if (typeof(T) == typeof(D.ConnectionRecord))
            {
                return (T[])(object)ItemRepository.A((object)filter as Func<D.ConnectionRecord, bool>).ToArray();
            }
            if (typeof(T) == typeof(D.BoltSource))
            {
                return (T[])(object)ItemRepository.A((object)filter as Func<D.BoltSource, bool>).ToArray();
            }
            if (typeof(T) == typeof(D.BoltConnection))
            {
                return (T[])(object)ItemRepository.A((object)filter as Func<D.BoltConnection, bool>).ToArray();
            }
            throw new InvalidCastException();
        }

        protected virtual void InitializeTable(Kernel.AlignMode mode)
        {
            TableView = new TableDstv();
            // Each call builds a new table and a new host, and the host is constructed with a
            // fresh GUID string.
            NativeHost = new NativeControl(Guid.NewGuid().ToString(), new WPFWindow(TableView));
            TableView.UpdateColumnVisibility(mode);
        }

        protected virtual void InitializeIcons()
        {
            ItemAdd = new A.IconMenuItem(UiStrings.StringResource03, null, true, 0d);

            ItemDelete = new A.IconMenuItem(UiStrings.StringResource25, null, true, 0d);
        }

        /// <summary>
        /// Сбор всех данных
        /// </summary>
        public void Refresh()
        {
            Func<T, bool> filter = item => true;
            Guid targetId = RodSourceRef.GetGuid();
            // An empty Guid from the source means no rod is selected, so every item is listed;
            // otherwise only items whose MetalRodProfileId equals that Guid are listed.
            if (targetId != Guid.Empty)
            {
                filter = item => item.MetalRodProfileId == targetId;
            }

            RodConnectionItem[] rods = SelectRods(filter);
            TableView.LoadRods(rods);
        }
    }
}
