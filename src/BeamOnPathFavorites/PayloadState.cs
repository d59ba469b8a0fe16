using a;
using D;
using G;
using i;
using WELBETOR.RalreRio.Plugins.Beams.OnPath.Controls.Favorites;
using System.Collections.Generic;
using System.Linq;
using TFlex.Model;
using WELBETOR.RalreRio.Plugins.Beams;
using TrimMode = WELBETOR.RalreRio.Plugins.Beams.SelectionMode;
using ProfileRepository = Profiles.IRecordRepository;
using ProfileRecord = Status.SteelSection;

namespace BeamOnPathFavorites
{
	/// <summary>
	/// Holds the beam settings for one placement: profile, rotation, target object, trim mode and
	/// an anchor point per item. Anchor points are either shared by all items or set one by one,
	/// and IsEnabled records which.
	/// </summary>
	public class PayloadState
	{
		private readonly ProfileRepository _repository;

		private ItemData _target;

		private bool _isEnabled;

		private ObjectFilter _collection;

		private Parameter _rotationParameter;

		private ModelObject _targetObject;

		private TrimMode _context;

		public ItemData Target
		{
			get
			{
				return _target;
			}
			set
			{
				_target = value;
			}
		}

		public bool IsEnabled
		{
			get
			{
				return _isEnabled;
			}
			set
			{
				_isEnabled = value;
			}
		}

		public ObjectFilter Collection
		{
			get
			{
				return _collection;
			}
			set
			{
				_collection = value;
			}
		}

		public Parameter RotationParameter
		{
			get
			{
				return _rotationParameter;
			}
			set
			{
				_rotationParameter = value;
			}
		}

		public ModelObject TargetObject
		{
			get
			{
				return _targetObject;
			}
			set
			{
				_targetObject = value;
			}
		}

		public TrimMode Context
		{
			get
			{
				return _context;
			}
			set
			{
				_context = value;
			}
		}

		/// <summary>
		/// Returns the shared anchor point only if the list is non-empty, every entry matches the
		/// first, and shared mode is on. In every other case, including a null or empty list, it
		/// returns LowerRight_RIGHT.
		/// </summary>
		public SelectionMode GetUniformValue()
		{
			if (Collection != null && Collection.A() != null && Collection.A().Any() && IsEnabled)
			{
				List<SelectionMode> values = Collection.A().Select(item => item.C()).ToList();
				if (values.All(value => value == values[0]))
				{
					return values[0];
				}
			}
			return SelectionMode.LowerRight_RIGHT;
		}

		/// <summary>
		/// Switches to shared mode and writes the value to every item. On a null or empty list
		/// nothing changes, including IsEnabled.
		/// </summary>
		public void SetAllValues(SelectionMode value)
		{
			if (Collection != null && Collection.A() != null && Collection.A().Count > 0)
			{
				IsEnabled = true;
				for (int index = 0; index < Collection.A().Count; index++)
				{
					Collection.SetMode(Collection.A()[index].A(), value);
				}
			}
		}

		/// <summary>
		/// Any change to a single item leaves shared mode, so GetUniformValue falls back to its
		/// default. The index is not checked here.
		/// </summary>
		public void SetValueAt(int index, SelectionMode value)
		{
			if (Collection != null && Collection.A() != null && Collection.A().Count > 0)
			{
				IsEnabled = false;
				Collection.SetMode(index, value);
			}
		}

		public PayloadState(ProfileRepository repository)
		{
			_repository = repository;

			// The starting profile comes from ProfileHistory. Rotation starts at 0, and no target
			// object is set until one is chosen.
			Target = ProfileHistory.CreateDefault(repository);
			RotationParameter = new Parameter(0);
			TargetObject = null;
		}

		/// <summary>
		/// Loads a saved favourite. FixPoint goes both to Target and to every item, through
		/// SetAllValues, so applying a favourite always restores shared mode when items exist.
		/// </summary>
		public void ApplyFavorite(BeamOnPathFavoriteItemPayload payload)
		{
			ProfileRecord profile = _repository.a(item => item.Guid.Equals(payload.BeamProfileGuid));
			Target.SetProfile(profile);
			Target.SetMaterial(payload.Material);
			Target.SetFixPoint(payload.FixPoint);
			RotationParameter = new Parameter(((Parameter)payload.RotationDegree).Value);
			SetAllValues(payload.FixPoint);
			Context = payload.GlobalTrimType;
		}
	
		// The same state under the names the other files of 037 read and write it by:
		// the favourite's payload by one letter, the editor and panels and the command readably.

		/// <summary>The section (the payload's A()).</summary>
		public ItemData A() => Target;

		/// <summary>The trim of the beams (the payload's D()).</summary>
		public TrimMode D() => Context;

		/// <summary>The section's fix point (the payload's c(): ApplyFavorite puts the payload's FixPoint there).</summary>
		public SelectionMode c() => Target.FixPoint;

		/// <summary>The rotation of the section (the payload's b()).</summary>
		public Parameter b() => RotationParameter;

		public ItemData GetItemData() => Target;

		public ItemData SectionData => Target;

		public Parameter RotationAngle => RotationParameter;

		/// <summary>The object the beams take their direction from.</summary>
		public ModelObject DirectionHolder => TargetObject;

		public TrimMode Trim => Context;

		/// <summary>The trim of each of the beams' joints.</summary>
		public ObjectFilter TrimTarget => Collection;

		public string Section => Target?.Section;

		/// <summary>Takes a favourite (none leaves the state as it is).</summary>
		public void LoadPayload(BeamOnPathFavoriteItemPayload payload)
		{
			if (payload != null)
				ApplyFavorite(payload);
		}

		public ObjectFilter GetObjectFilter() => Collection;

		public void SetObjectFilter(ObjectFilter filter) => Collection = filter;

		/// <summary>The trim of one joint (by its id).</summary>
		public void SetParameterMode(int id, SelectionMode mode) => SetValueAt(id, mode);

		/// <summary>One trim for all joints.</summary>
		public void SetSelectionMode(SelectionMode mode)
		{
			SetAllValues(mode);
			Context = mode;
		}

		public bool HasGlobalMode() => IsEnabled;

		public SelectionMode GetGlobalMode() => GetUniformValue();

		private readonly Parameter offsetParameter = new Parameter(0);

		/// <summary>The offset of the beams from their path.</summary>
		public Parameter OffsetParameter() => offsetParameter;

		public string InputSet() => Target?.Section ?? string.Empty;

		public void SetInputSet(string value)
		{
			if (Target != null)
				Target.Section = value;
		}

		/// <summary>The objects bound in the panel: the last is the one the beams take their direction from.</summary>
		public void SetElements(ModelObject[] elements) => TargetObject = elements == null || elements.Length == 0 ? null : elements[elements.Length - 1];

		public PayloadState Settings() => this;

		public PayloadState Defaults() => this;
	}
}
