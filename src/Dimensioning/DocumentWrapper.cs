/*
 * Forwards reads and writes of dimension-related settings to one held IModelItem, and adapts a
 * boolean operation and a 3D fragment into SketchElement items tagged with an ItemKind.
 * DocumentWrapper gets its item either from the active fragment builder for a document or straight
 * from the caller, then passes each call through to a single item method. Queries and the simple
 * toggles test for a missing item and fall back to false, null, a default id or an empty array.
 * The later setters call the item without that test. The two SketchElement subclasses fix their
 * kind in the constructor and expose their stored operation through the Operation override.
 */
using System;
using System.Collections.Generic;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using App.Dialogs;
using App.Model.Processing;
using App.Ranges;
using Localization2;
using Operation = TFlex.Model.Model3D.Operation;

namespace Dimensioning
{
	[System.Reflection.Obfuscation(Exclude = false)]
	public class DocumentWrapper : IDisposable, IModelObjectList
	{
		/// <summary>
		/// Each key is read once from ResourceStrings when the class is initialized and is then
		/// shared, unchanged, by all instances.
		/// </summary>
		public static readonly string ResourceKey01 = ResourceStrings.KeyName01();
		public static readonly string ResourceKey02 = ResourceStrings.KeyName02();
		public static readonly string ResourceKey03 = ResourceStrings.KeyName03();
		public static readonly string ResourceKey04 = ResourceStrings.KeyName04();
		public static readonly string ResourceKey05 = ResourceStrings.KeyName05();
		public static readonly string ResourceKey06 = ResourceStrings.KeyName06();
		public static readonly string ResourceKey07 = ResourceStrings.KeyName07();
		public static readonly string ResourceKey08 = ResourceStrings.KeyName08();
		public static readonly string ResourceKey09 = ResourceStrings.KeyName09();
		public static readonly string ResourceKey10 = ResourceStrings.KeyName10();
		public static readonly string ResourceKey11 = ResourceStrings.KeyName11();
		public static readonly string ResourceKey12 = ResourceStrings.KeyName12();
		/// <summary>
		/// The single target of every call below; it may be null when the IModelItem constructor is
		/// given null, which is why most members test it first.
		/// </summary>
		private IModelItem item;
		public Document Document
		{
			// Unlike the other getters this one does not test item, so with no item it throws
			// NullReferenceException.
			get { return item.GetDocument(); }
		}
		public bool IsDirty
		{
			// Reads as false whenever there is no item, so a missing item never makes this
			// property throw.
			get { return item != null && item.IsEnabled(); }
		}
		public bool IsLocked
		{
			get { return item != null && item.IsVisible(); }
			set
			{
				// Setting a value with no item is silently ignored, so callers get no sign that
				// the value was dropped.
				if (item != null)
				{
					item.SetLocked(value);
				}
			}
		}
		public bool IsHidden
		{
			get { return item != null && item.IsLocked(); }
			set
			{
				if (item != null)
				{
					item.SetHidden(value);
				}
			}
		}
		public DocumentWrapper(Document document)
		{
			// Builds the item through FragmentBuilder.ActiveSource for the given document instead
			// of taking one from the caller.
			item = FragmentBuilder.ActiveSource.CreateFromDocument(document);
		}
		public DocumentWrapper(IModelItem modelItem)
		{
			// Stores the caller's item as is; a null here sends every guarded member down its
			// fallback path.
			item = modelItem;
		}
		/// <summary>
		/// Virtual, so a subclass can change how highlighting is applied; this version forwards to
		/// item.SetReadOnly and does nothing when there is no item.
		/// </summary>
		public virtual void SetHighlighted(bool value)
		{
			if (item != null)
			{
				item.SetReadOnly(value);
			}
		}
		public void SetSuppressed(bool value)
		{
			if (item != null)
			{
				item.SetDirty(value);
			}
		}
		/// <summary>
		/// Returns the invalid id when no item is held; otherwise reads the id from the item's model object.
		/// </summary>
		public ObjectId GetObjectId()
		{
			ObjectId id = default(ObjectId);
			if (item != null)
			{
				id = item.GetModelObject().ObjectId;
			}
			return id;
		}
		public void SetDocument(Document document)
		{
			if (item != null)
			{
				item.SetDocument(document);
			}
		}
		public void SetPickable(bool value)
		{
			if (item != null)
			{
				item.SetExpanded(value);
			}
		}
		/// <summary>
		/// This getter and the ones after it return null when there is no item, so callers must
		/// test the result before using it.
		/// </summary>
		public LayoutSettings GetSketch()
		{
			if (item != null)
			{
				return item.GetOwnerItem();
			}
			return null;
		}
		public FragmentSettings GetSelection()
		{
			if (item != null)
			{
				return item.GetParentRef();
			}
			return null;
		}
		public ModelPoint3D GetOrigin()
		{
			if (item != null)
			{
				return item.GetPivot();
			}
			return null;
		}
		public ModelDirection GetNormal()
		{
			if (item != null)
			{
				return item.GetDirection();
			}
			return null;
		}
		public ModelPoint3D GetAnchorPoint()
		{
			if (item != null)
			{
				return item.GetTarget();
			}
			return null;
		}
		public ModelPoint3D GetTargetPoint()
		{
			if (item != null)
			{
				return item.GetReference();
			}
			return null;
		}
		public ModelFace GetFace()
		{
			if (item != null)
			{
				return item.GetFace();
			}
			return null;
		}
		public ModelFace GetSecondaryFace()
		{
			if (item != null)
			{
				return item.GetOppositeFace();
			}
			return null;
		}
		public Workplane GetWorkplane()
		{
			if (item != null)
			{
				return item.GetWorkplane();
			}
			return null;
		}
		public Workplane GetSecondaryWorkplane()
		{
			if (item != null)
			{
				return item.GetOppositeWorkplane();
			}
			return null;
		}
		public Operation GetOperation()
		{
			if (item != null)
			{
				return item.GetOperation();
			}
			return null;
		}
		public Operation GetSecondaryOperation()
		{
			if (item != null)
			{
				return item.GetOppositeOperation();
			}
			return null;
		}
		public Operation GetLastOperation()
		{
			if (item != null)
			{
				return item.GetParentOperation();
			}
			return null;
		}
		public List<Operation> GetOperations()
		{
			if (item != null)
			{
				return item.GetOperations();
			}
			return null;
		}
		public List<Operation> GetAllOperations()
		{
			if (item != null)
			{
				return item.GetChildOperations();
			}
			return null;
		}
		public ModelObject[] GetObjects()
		{
			if (item != null)
			{
				return item.GetObjects();
			}
			// With no item this returns an empty array rather than null, so callers can loop over
			// the result directly, unlike GetOperations and GetAllOperations.
			return new ModelObject[0];
		}
		public bool IsComplete()
		{
			// The && short-circuits, so IsComplete is never called on a missing item and the
			// answer is false.
			return item != null && item.IsComplete();
		}
		public Model3DObjectGroup GetObjectGroup()
		{
			if (item != null)
			{
				return item.GetObjectGroup();
			}
			return null;
		}
		/// <summary>
		/// This setter and the ones after it up to SetOperationList call item without a test, so
		/// they need an item and throw NullReferenceException without one.
		/// </summary>
		public void SetSketch(LayoutSettings settings)
		{
			item.SetOwner(settings);
		}
		public void SetSelection(FragmentSettings settings)
		{
			item.SetSourceRef(settings);
		}
		public void SetTolerance(double value)
		{
			item.SetValue(value);
		}
		public void SetRebuildEnabled(bool value)
		{
			item.SetSuppressed(value);
		}
		public void SetScale(double value)
		{
			item.SetScale(value);
		}
		public void SetOrigin(ModelPoint3D point)
		{
			item.SetOrigin(point);
		}
		public void SetCoordinateSystem(LCS coordinateSystem)
		{
			item.SetCoordinateSystem(coordinateSystem);
		}
		public void SetNormal(ModelDirection direction)
		{
			item.SetNormal(direction);
		}
		public void SetAnchorPoint(ModelPoint3D point)
		{
			item.SetStartPoint(point);
		}
		public void SetTargetPoint(ModelPoint3D point)
		{
			item.SetEndPoint(point);
		}
		public void SetFace(ModelFace face)
		{
			item.SetStartFace(face);
		}
		public void SetSecondaryFace(ModelFace face)
		{
			item.SetEndFace(face);
		}
		public void SetWorkplane(Workplane workplane)
		{
			item.SetStartWorkplane(workplane);
		}
		public void SetSecondaryWorkplane(Workplane workplane)
		{
			item.SetEndWorkplane(workplane);
		}
		public void SetOperation(TFlex.Model.Model3D.Operation operation)
		{
			item.SetStartOperation(operation);
		}
		public void SetSecondaryOperation(TFlex.Model.Model3D.Operation operation)
		{
			item.SetEndOperation(operation);
		}
		public void SetOperations(List<TFlex.Model.Model3D.Operation> operations)
		{
			item.SetStartOperations(operations);
		}
		public void SetLastOperation(TFlex.Model.Model3D.Operation operation)
		{
			item.SetParentOperation(operation);
		}
		public void SetOperationList(List<TFlex.Model.Model3D.Operation> operations)
		{
			item.SetEndOperations(operations);
		}
		/// <summary>
		/// Dispose calls item.Refresh() while Refresh below calls item.Reset(); both check
		/// for an item first.
		/// </summary>
		public void Dispose()
		{
			// With no item, disposing does nothing, so calling Dispose on an empty instance is
			// harmless.
			if (item != null)
			{
				item.Refresh();
			}
		}
		public void Refresh()
		{
			if (item != null)
			{
				item.Reset();
			}
		}
		public void SetRendered(bool value)
		{
			if (item != null)
			{
				item.SetMarked(value);
			}
		}
	}
	public class BooleanOperationItem : SketchElement
	{
		private BooleanOperation booleanOperation;
		private ItemKind kind;
		public override Operation Operation
		{
			// Returns the stored boolean operation as an Operation, the type the SketchElement
			// override requires.
			get { return (Operation)booleanOperation; }
		}
		public override ItemKind Constraint
		{
			get { return kind; }
		}
		public BooleanOperation BooleanOperation
		{
			get { return booleanOperation; }
		}
		public BooleanOperationItem(BooleanOperation operation)
		{
			booleanOperation = operation;
			// The kind is set here and is not reassigned anywhere in this class, so Constraint
			// always reports BooleanOperation for these items.
			kind = ItemKind.BooleanOperation;
		}
	}
	public class FragmentItem : SketchElement
	{
		private Fragment3D fragment;
		private ItemKind kind;
		public override Operation Operation
		{
			// Returns the stored fragment as an Operation, the type the SketchElement override
			// requires.
			get { return (Operation)fragment; }
		}
		public override ItemKind Constraint
		{
			get { return kind; }
		}
		public Fragment3D Fragment
		{
			get { return fragment; }
		}
		public FragmentItem(Fragment3D fragment3D)
		{
			fragment = fragment3D;
			// The kind is set here and is not reassigned anywhere in this class, so Constraint
			// always reports Fragment for these items.
			kind = ItemKind.Fragment;
		}
	}
}
