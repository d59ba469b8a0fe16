/*
 * Declares the processing contracts used around model operations: status enums, small capability
 * interfaces, and larger ones for registries, stores, export and document lookup, all without
 * shared state or behavior. IRegistry files IIdentifiable items under string keys and takes an
 * IConverter to turn sources into items. IProvider bundles a registry with an IStringMap and an
 * IFlagSet. IProfileOperation is an IStore keyed by ParameterId, and IOperationBuilder is an
 * IEventQueue of those operations that also creates them from a D.ContourSegment and a document.
 * IExportable, ISerializable2 and IDeserializer cover XML and stream persistence.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using TFlex.Model;
using TFlex.Model.Model3D.Geometry;

namespace App.Model.Processing
{
    public enum ResultKind
    {
        Success,
        Failure,
    }
    /// <summary>
    /// Idle is 0 and therefore the default. Running, Converged and Failed follow it, and the enum
    /// itself imposes no transition rules.
    /// </summary>
    public enum SolverState
    {
        Idle,
        Running,
        Converged,
        Failed,
    }
    public enum ErrorLevel
    {
        Info,
        Warning,
        Error,
    }
    public enum ConnectionState
    {
        Disconnected,
        Connecting,
        Connected,
    }
    public interface IEnableable
    {
        [System.Runtime.CompilerServices.SpecialName]
        bool IsEnabled();
    }
    public interface IIdentifiable
    {
        [System.Runtime.CompilerServices.SpecialName]
        Guid GetGuid();
    }
    public interface IDecorated
    {
        [System.Runtime.CompilerServices.SpecialName]
        int GetColor();
        [System.Runtime.CompilerServices.SpecialName]
        void SetColor(int p0);
        /// <summary>
        /// With two overloads, CreateDecorations() binds to the first one and passes 0.1. Passing a
        /// style selects the second, where 0.1 is again the default for the number.
        /// </summary>
        TFlex.Model.Model3D.Visual.Decoration[] CreateDecorations(double p0 = 0.1);
        TFlex.Model.Model3D.Visual.Decoration[] CreateDecorations(global::Dialogs.DecorationStyles p0, double p1 = 0.1);
    }
    /// <summary>
    /// TSource is contravariant and TResult covariant, so for reference type arguments an
    /// IConverter&lt;object, X&gt; can stand in for IConverter&lt;string, X&gt;. Likewise, a
    /// converter producing a derived identifiable type can stand in for one producing its base. The
    /// constraint guarantees that every result exposes a Guid through IIdentifiable.
    /// </summary>
    public interface IConverter<in TSource, out TResult> where TResult : IIdentifiable
    {
        TResult Convert(TSource p0);
    }
    /// <summary>
    /// Bundles three replaceable dependencies, each with a getter and a setter: a registry, a
    /// string map and a flag set.
    /// </summary>
    public interface IProvider
    {
        [System.Runtime.CompilerServices.SpecialName]
        IRegistry GetRegistry();
        [System.Runtime.CompilerServices.SpecialName]
        void SetRegistry(IRegistry value);
        [System.Runtime.CompilerServices.SpecialName]
        IStringMap GetMap();
        [System.Runtime.CompilerServices.SpecialName]
        void SetMap(IStringMap value);
        [System.Runtime.CompilerServices.SpecialName]
        IFlagSet GetSettings();
        [System.Runtime.CompilerServices.SpecialName]
        void SetSettings(IFlagSet value);
    }
    public interface IFlagSet
    {
        [System.Runtime.CompilerServices.SpecialName]
        bool IsSet();
        bool IsEmpty();
        string[] GetNames();
    }
    /// <summary>
    /// Extends IStore with ParameterId as the key type, so its Bind, Reset and Set calls address
    /// values by ParameterId.
    /// </summary>
    public interface IProfileOperation : IStore<App.Geometry.Contracts.ParameterId>
    {
        [System.Runtime.CompilerServices.SpecialName]
        double GetLength();
        [System.Runtime.CompilerServices.SpecialName]
        double GetOffset();
        [System.Runtime.CompilerServices.SpecialName]
        double GetAngle();
        [System.Runtime.CompilerServices.SpecialName]
        double GetHeight();
        [System.Runtime.CompilerServices.SpecialName]
        double GetWidth();
        [System.Runtime.CompilerServices.SpecialName]
        double GetDepth();
        [System.Runtime.CompilerServices.SpecialName]
        double GetThickness();
        [System.Runtime.CompilerServices.SpecialName]
        BasePoint3D GetCenter();
        [System.Runtime.CompilerServices.SpecialName]
        void SetCenter(BasePoint3D p0);
        [System.Runtime.CompilerServices.SpecialName]
        BaseDirection GetDirection();
        [System.Runtime.CompilerServices.SpecialName]
        void SetDirection(BaseDirection p0);
        [System.Runtime.CompilerServices.SpecialName]
        BaseDirection GetNormal();
        [System.Runtime.CompilerServices.SpecialName]
        void SetNormal(BaseDirection p0);
        [System.Runtime.CompilerServices.SpecialName]
        D.ContourSegment GetPlane();
        [System.Runtime.CompilerServices.SpecialName]
        void SetPlane(D.ContourSegment p0);
        void SetCoordinateSystem(TFlex.Model.Model3D.LCS p0);
        void ResetCoordinateSystem(TFlex.Model.Model3D.LCS p0);
    }
    public interface IOperationFilter
    {
        [System.Runtime.CompilerServices.SpecialName]
        void Filter(Func<TFlex.Model.Model3D.Operation, Document, bool> p0);
    }
    public interface IStore<T>
    {
        void Bind(ModelObject.Reference p0, T p1);
        void Bind(TFlex.Model.Model3D.Object3D.GeomReference p0, T p1);
        void Reset(T p0);
        /// <summary>
        /// With both overloads present, Set(id, 5) binds to the double version. An int converts
        /// implicitly to both double and object, and double is the better target because it
        /// converts to object but object does not convert back to double. Values with no implicit
        /// conversion to double, such as strings or decimals, reach the object overload.
        /// </summary>
        void Set(T p0, double p1);
        void Set(T p0, object p1);
        void Flush();
    }
    public interface IExportable
    {
        [System.Runtime.CompilerServices.SpecialName]
        Guid GetGuid();
        [System.Runtime.CompilerServices.SpecialName]
        string GetName();
        [System.Runtime.CompilerServices.SpecialName]
        string GetTitle();
        [System.Runtime.CompilerServices.SpecialName]
        string GetLabel();
        [System.Runtime.CompilerServices.SpecialName]
        double GetScale();
        [System.Runtime.CompilerServices.SpecialName]
        double GetZoom();
        [System.Runtime.CompilerServices.SpecialName]
        ISerializable2 GetFormat();
        XmlNode ToXmlNode(XmlDocument p0);
        A.ExportContext GetFileInfo();
    }
    /// <summary>
    /// Derives from IDisposable, so the holder should dispose it, for example with a using block.
    /// GetNullable returns a bool? whose null is a third state beside true and false.
    /// </summary>
    public interface IResource<T> : IDisposable
    {
        [System.Runtime.CompilerServices.SpecialName]
        T GetCurrentTarget();
        bool? GetNullable();
        void SetTargets(T[] objects);
        void ApplyOption(string key, object value);
        object GetOption(string key);
    }
    public interface IProfileSet
    {
        [System.Runtime.CompilerServices.SpecialName]
        double ArcLength();
        [System.Runtime.CompilerServices.SpecialName]
        double GetMaxX();
        [System.Runtime.CompilerServices.SpecialName]
        double GetMinY();
        [System.Runtime.CompilerServices.SpecialName]
        BasePoint3D GetOrigin();
        [System.Runtime.CompilerServices.SpecialName]
        BasePoint3D GetEndPoint();
        [System.Runtime.CompilerServices.SpecialName]
        int GetCount();
        [System.Runtime.CompilerServices.SpecialName]
        IProfileSet[] GetChildren();
        [System.Runtime.CompilerServices.SpecialName]
        TFlex.Model.Model3D.Operation GetOperation();
        [System.Runtime.CompilerServices.SpecialName]
        uint GetTolerance();
        /// <summary>
        /// A profile set is recursive: GetChildren, this int indexer and Normalize all return
        /// IProfileSet.
        /// </summary>
        IProfileSet this[int index] { get; }
        IProfileSet Normalize();
    }
    public interface IStringMap
    {
        /// <summary>
        /// Values are addressed by a section and a key together. GetSection returns a single
        /// section as a Dictionary from key to value.
        /// </summary>
        string this[string section, string key] { get; set; }
        Dictionary<string, string> GetSection(string p0);
        string[] GetSections();
        void SetValue(string p0, string p1, string p2);
        string GetValue(string p0, string p1);
        void Clear();
    }
    public interface IRegistry
    {
        /// <summary>
        /// RegisterAll takes a string key, an array of sources and an IConverter whose items are
        /// IIdentifiable classes. These are the same constraints that Resolve&lt;T&gt; and
        /// Count&lt;T&gt; apply when reading under a key.
        /// </summary>
        void RegisterAll<TSource, TItem>(string p0, TSource[] p1, IConverter<TSource, TItem> p2) where TItem : class, IIdentifiable;
        void Register(string p0, IIdentifiable p1);
        T[] Resolve<T>(string p0) where T : class, IIdentifiable;
        void Unregister(string p0, IIdentifiable p1);
        int Count<T>(string p0) where T : class, IIdentifiable;
    }
    public interface IDocumentContext
    {
        [System.Runtime.CompilerServices.SpecialName]
        Document GetDocument();
        [System.Runtime.CompilerServices.SpecialName]
        List<TFlex.Model.Model3D.Fragment3D> GetFragments();
        /// <summary>
        /// Поиск операций по определенному типу.
        /// </summary>
        List<T> FindOperations<T>() where T : TFlex.Model.Model3D.ProxyOperation;
        /// <summary>
        /// Поиск объектов по определенному типу.
        /// </summary>
        List<T> FindObjects<T>() where T : ProxyObject;

        /// <summary>
        /// Поиск объекта документа по имени.
        /// </summary>
        List<T> FindByName<T>(string name) where T : ModelObject;

        /// <summary>
        /// Найти слой по имени.
        /// </summary>
        Layer FindLayer(string name);

        /// <summary>
        /// Получить слой по имени.
        /// </summary>
        Layer GetLayer(string name);
        Layer ResolveLayer(string name);
    }
    public interface IDeserializer<T> where T : class
    {
        /// <summary>
        /// Receives the node together with a System.Version, so an implementation can choose how to
        /// read the node from the version passed in.
        /// </summary>
        T Deserialize(XmlNode p0, System.Version p1);
    }
    public interface IPointSolver
    {
        Point3D FindExtremePoint(BaseDirection p0, BaseDirection p1, BaseDirection p2);
        Point3D[] IntersectCurve(BaseCurve p0, BaseInterval p1);
    }
    public interface IModelObjectList { ModelObject[] GetObjects(); }
    public interface IProjectionFactory
    {
        TFlex.Model.Model3D.Projection CreateProjection(Document p0, Page p1, global::Dialogs.ProjectionSettings p2);
    }
    /// <summary>
    /// Inherits Remove(IProfileOperation) from IEventQueue and adds Remove(ExternalOperation),
    /// which returns bool. The argument's type picks the overload, so removing by operation reports
    /// a result while removing the profile object does not.
    /// </summary>
    public interface IOperationBuilder : IEventQueue<IProfileOperation>
    {
        IProfileOperation Create(D.ContourSegment p0, Document p1);
        bool Remove(TFlex.Model.Model3D.ExternalOperation p0);
    }
    public interface IEventQueue<T>
    {
        T Enqueue(TFlex.Model.Model3D.ExternalOperation p0);
        T Dequeue(TFlex.Model.Model3D.ExternalOperation p0);
        void Remove(T p0);
    }
    public interface ISerializable2
    {
        string Key { get; }
        void SaveToDocument(Document p0);
        void LoadStream(Stream p0);
        XmlNode ToXml(XmlDocument p0);
        FileInfo GetFile();
        void AddExportEntries(A.ExportContext p0);
    }
    /// <summary>
    /// Selected is a settable property paired with SelectionChanged, whose handlers receive the
    /// FragmentBase itself rather than an EventArgs object.
    /// </summary>
    public interface IObservable
    {
        App.Fragments.FragmentBase Selected { get; set; }
        event EventHandler<App.Fragments.FragmentBase> SelectionChanged;
        event EventHandler ActionRequested;
        event EventHandler<D.DocumentEventArgs> DocumentLoaded;
        D.ContourSegment GetDocument();
    }
    public interface IIdentified
    {
        [System.Runtime.CompilerServices.SpecialName]
        uint GetId();
        ModelObject GetObject(Document p0);
    }
}
