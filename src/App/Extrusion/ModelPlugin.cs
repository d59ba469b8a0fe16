/*
 * Registers ModelPlugin with Ninject as a singleton and keeps the injected core plugin in a static
 * field, which it attaches to every non-null document that is opened or created. When the host
 * recreates a stored object, CreateProxyObject maps its numeric type id to an operation class and
 * falls back to the base class for any other id. When a 2D or 3D fragment changes, external
 * operations with type id 1001 that depend on it are marked changed. They may depend on it
 * directly, through a variable, or through a parent fragment and that fragment's variables.
 * PropertyOperation is a base for operations that keep named real and text properties, list them
 * to the host and serialize them after the base data.
 */
using IPluginService = App.Commands.IDocumentHost;
using PluginCore = App.Commands.MainPlugin;
using DocumentEventArgs = TFlex.DocumentEventArgs;
using System;
using System.Collections.Generic;
using System.IO;
using D;
using M;
using m;
using Ninject.Modules;
using TFlex;
using TFlex.Command;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model2D;
using Int32 = System.Int32;

namespace App.Extrusion
{
   [App.Selection.CommandMarker]
   internal class PluginModule : NinjectModule
   {
      public override void Load()
      {
         // Singleton scope gives one ModelPlugin per kernel, so its constructor, and with it
         // SetPlugin, runs once per kernel rather than once per resolve.
         Bind<IPluginService>().To<ModelPlugin>().InSingletonScope();
      }
   }

   public class ModelPlugin : PluginBase
   {
      /// <summary>
      /// Static and shared by every instance: GetPlugin returns null until a ModelPlugin has been
      /// constructed, and the document handlers attach whatever value it holds at that moment.
      /// </summary>
      private static PluginCore plugin;
      private readonly ModelContext context;

      internal static PluginCore GetPlugin()
      {
         return plugin;
      }

      private static void SetPlugin(PluginCore value)
      {
         plugin = value;
      }

      /// <summary>
      /// Writing the core plugin into the static field means the most recently constructed
      /// ModelPlugin decides what GetPlugin returns.
      /// </summary>
      public ModelPlugin(PluginCore pluginCore, ModelContext modelContext)
      {
         SetPlugin(pluginCore);
         context = modelContext;
      }

      #region Preload

      /// <summary>
      /// The objects are created and dropped without being stored here, so any effect they have
      /// comes from their constructors; only ExternalOperationFactory receives the injected
      /// context.
      /// </summary>
      public override void Initialize()
      {
         new ProxyOperationManager();
         new FragmentOperationProvider();
         new ExternalOperationFactory(context);
         new AssemblyOperationProvider();
         new SketchOperationProvider();
      }
      #endregion
      /// <summary>
      /// Entries are yielded lazily in id order 1002 to 1010; every caption except the last goes
      /// through the localization helper, while 1010 takes its description directly.
      /// </summary>
      public override IEnumerable<CommandEntry> GetCommands()
      {
         yield return new CommandEntry(1002, global::c.LocalizationHelper.A(N.CommandTextKeys.BK()));
         yield return new CommandEntry(1003, global::c.LocalizationHelper.A(N.CommandTextKeys.BK()));
         yield return new CommandEntry(1004, global::c.LocalizationHelper.A(N.CommandTextKeys.ba()));
         yield return new CommandEntry(1005, global::c.LocalizationHelper.A(N.CommandTextKeys.bb()));
         yield return new CommandEntry(1006, global::c.LocalizationHelper.A(N.CommandTextKeys.H()));
         yield return new CommandEntry(1007, global::c.LocalizationHelper.A(N.CommandTextKeys.K()));
         yield return new CommandEntry(1008, global::c.LocalizationHelper.A(N.CommandTextKeys.I()));
         yield return new CommandEntry(1009, global::c.LocalizationHelper.A(global::A.ApplicationInfo.C()));
         yield return new CommandEntry(1010, E.CommandDescriptions.aa());
      }

      public override void ApplyCommandUI(CommandUI commandUI)
      {
      }

      public override void OnDocumentUpdated(TFlex.Model.Document document, int value)
      {
      }

      public override IEnumerable<PluginFeature> GetFeatures()
      {
         return Array.Empty<PluginFeature>();
      }

      /// <summary>
      /// Ids 1001, 1002, 1005, 1006 and 1009 get a dedicated class; 1003, 1004 and any other id go
      /// to the base implementation.
      /// </summary>
      public override ProxyObject CreateProxyObject(TFlex.Model.Document document, IntPtr handle, Int32 typeId)
      {
         switch (typeId)
         {            
            case 1001:
               return new ProfileExtrusionOperation(handle);
            case 1002:
               BendOperation bend = new BendOperation(handle);
               // A bend starts with data built from the first profile through the context before
               // the host receives it, unlike the extrusion and hole pattern, which get only the
               // handle.
               bend.SetData(i.InitialBendData.FromFirstProfile(context));
               return bend;
            case 1005:
               ArcBendOperation arcBend = new ArcBendOperation(handle);
               // The arc bend reads its profile settings from the shared context at creation time.
               arcBend.SetProfileSettings(context);
               return arcBend;
            case 1006:
               return new HolePatternOperation(handle);
            // The handrail (type 1009) writes its data for saved documents (HandrailOperation.Write/Read);
            // a saved handrail comes back with its object.
            case 1009:
               return new HandrailOperation(handle);
         }
         return base.CreateProxyObject(document, handle, typeId);
      }

      public override void OnDocumentOpened(DocumentEventArgs args)
      {
         TFlex.Model.Document document = args.Document;
         // Skipping a null document keeps AttachPlugin from being called on nothing;
         // OnDocumentCreated applies the same guard.
         if (document == null)
         {
            return;
         }
         document.AttachPlugin(GetPlugin());
      }
      public override void OnDocumentCreated(DocumentEventArgs args)
      {
         TFlex.Model.Document document = args.Document;
         if (document == null)
         {
            return;
         }
         document.AttachPlugin(GetPlugin());
      }

      /// <summary>
      /// The search goes at most three levels up: fragment, then parent fragment, then variable,
      /// then operation. For example, if fragment F changes, F's parent fragment G has a variable
      /// V, and V's parent is an external operation with TypeID 1001, that operation is marked
      /// changed. Changes to any other object type are ignored.
      /// </summary>
      public override void OnObjectChanged(ObjectEventArgs args)
      {
         ModelObject changed = args.Object;
         if (changed is Fragment3D || changed is Fragment)
         {
            foreach (ParentObject parent in changed.Parents)
            {
               ModelObject parentObject = parent.Object;

               if (parentObject == null)
               {
                  continue;
               }
               // Only TypeID 1001 is marked, the id that CreateProxyObject maps to
               // ProfileExtrusionOperation.
               if (parentObject is ExternalOperation && ((ExternalOperation)parentObject).TypeID == 1001)
               {
                  parentObject.MarkChanged();
               }
               else if (parentObject is Variable)
               {
                  foreach (ParentObject variableParent in (parentObject as Variable).Parents)
                  {
                     if (variableParent.Object is ExternalOperation && ((ExternalOperation)variableParent.Object).TypeID == 1001)
                     {
                        variableParent.Object.MarkChanged();
                     }
                  }
               }
               else if (parentObject is Fragment)
               {
                  foreach (ParentObject fragmentParent in parentObject.Parents)
                  {
                     if (fragmentParent.Object == null)
                     {
                        continue;
                     }
                     if (fragmentParent.Object is ExternalOperation && ((ExternalOperation)fragmentParent.Object).TypeID == 1001)
                     {
                        fragmentParent.Object.MarkChanged();
                     }
                     else if (fragmentParent.Object is Variable)
                     {
                        foreach (ParentObject variableParent in (fragmentParent.Object as Variable).Parents)
                        {
                           if (variableParent.Object is ExternalOperation && ((ExternalOperation)variableParent.Object).TypeID == 1001)
                           {
                              variableParent.Object.MarkChanged();
                           }
                        }
                     }
                  }
               }
            }
         }
      }
      public override void Dispose()
      {
      }
   }

   public abstract class PropertyOperation : ProxyOperation
   {
      /// <summary>
      /// Two separate maps keyed by name, so the same name can exist once as a real and once as a
      /// text property.
      /// </summary>
      private readonly Dictionary<string, double> realProps;
      private readonly Dictionary<string, string> textProps;

      protected PropertyOperation()
      {
         textProps = new Dictionary<string, string>();
         realProps = new Dictionary<string, double>();
      }

      protected PropertyOperation(IntPtr handle) : base(handle)
      {
         textProps = new Dictionary<string, string>();
         realProps = new Dictionary<string, double>();
      }

      /// <summary>
      /// Upsert: a new name is added and an existing one is overwritten, so repeated names while
      /// reading keep the last value.
      /// </summary>
      protected void SetTextProp(string name, string value)
      {
         if (textProps.ContainsKey(name))
         {
            textProps[name] = value;
            return;
         }
         textProps.Add(name, value);
      }

      protected void SetRealProp(string name, double value)
      {
         if (realProps.ContainsKey(name))
         {
            realProps[name] = value;
            return;
         }
         realProps.Add(name, value);
      }

      /// <summary>
      /// Every property gets the same caption from Strings.StringTable.Text0(); real properties are
      /// listed before text ones, each in dictionary enumeration order.
      /// </summary>
      protected override void GetPropList(PropertyArray properties)
      {
         foreach (KeyValuePair<string, double> entry in realProps)
         {
            properties.Add(entry.Key, Strings.StringTable.Text0(), PropertyArray.Type.Real);
         }
         foreach (KeyValuePair<string, string> entry in textProps)
         {
            properties.Add(entry.Key, Strings.StringTable.Text0(), PropertyArray.Type.Text);
         }
      }

      protected override double GetRealProp(string name)
      {
         // An unknown name yields 0.0 rather than an exception.
         double value = 0.0;
         if (realProps.ContainsKey(name))
         {
            value = realProps[name];
         }
         return value;
      }

      protected override string GetTextProp(string name)
      {
         // An unknown name yields the Text0 string rather than null or an exception.
         string text = Strings.StringTable.Text0();
         if (textProps.ContainsKey(name))
         {
            text = textProps[name];
         }
         return text;
      }

      /// <summary>
      /// Layout after the base data: real count and text count as Int32, then each real as (string,
      /// double), then each text as (string, string). One real "Width" = 5 and no texts writes 1,
      /// 0, "Width", 5.0.
      /// </summary>
      protected override void Write(Stream stream)
      {
         base.Write(stream);
         BinaryWriter binaryWriter = new BinaryWriter(stream);
         binaryWriter.Write(realProps.Count);
         binaryWriter.Write(textProps.Count);
         foreach (KeyValuePair<string, double> entry in realProps)
         {
            binaryWriter.Write(entry.Key);
            binaryWriter.Write(entry.Value);
         }
         foreach (KeyValuePair<string, string> entry in textProps)
         {
            binaryWriter.Write(entry.Key);
            binaryWriter.Write(entry.Value);
         }
      }

      /// <summary>
      /// The order of reads must mirror Write exactly, because both counts come before any pair.
      /// Entries are merged through the setters, so properties already in memory but absent from
      /// the stream are kept.
      /// </summary>
      protected override void Read(Stream stream, int version)
      {
         base.Read(stream, version);
         BinaryReader binaryReader = new BinaryReader(stream);
         int num = binaryReader.ReadInt32();
         int num2 = binaryReader.ReadInt32();
         for (int i = 0; i < num; i++)
         {
            SetRealProp(binaryReader.ReadString(), binaryReader.ReadDouble());
         }
         for (int j = 0; j < num2; j++)
         {
            SetTextProp(binaryReader.ReadString(), binaryReader.ReadString());
         }
      }
   }
}
