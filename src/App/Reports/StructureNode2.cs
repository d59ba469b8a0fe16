/*
 * Wraps either a product-structure row element or a 3D operation as a tree node whose child nodes
 * live in Attributes. Row nodes read their texts from cells found through parameter ids cached in
 * static fields shared by all instances, so ResetParameterIds must run before a different product
 * structure is read. ResolveFromChain later binds a row node to a model object from its source
 * fragment chain. BuildFromOperation grows the tree from an operation's parents, and the find and
 * collect methods test a node, then delegate to its Attributes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using TFlex.Model;
using TFlex.Model.Data.ProductStructure;
using TFlex.Model.Model3D;

namespace App.Reports;

[DebuggerDisplay("(({Position}){DisplayName}")]
public class StructureNode2
{
	/// <summary>
	/// Both ids are cached by ResolveParameterIds on first success and kept for every node until
	/// ResetParameterIds.
	/// </summary>
	private static Guid? keyParameterId;

	private static Guid? nameParameterId;

	/// <summary>
	/// Source fragment ids of the row element, filled only by the row constructor; a Clone starts
	/// with an empty chain.
	/// </summary>
	private List<ObjectId> sourceFragmentChain = new List<ObjectId>();

	public LayerFlags Flags { get; internal set; }

	public bool HasMultipleChains => sourceFragmentChain.Count > 1;

	public Guid Id { get; private set; }

	public ModelObject Model { get; internal set; }

	public RowElement Row { get; internal set; }

	public string Name { get; internal set; }

	public DeepElementList Attributes { get; internal set; }

	public string ParentName { get; internal set; }

	public string Key { get; internal set; }

	public string Label => Name;

	internal StructureNode2(RowElement i)
		: this()
	{
		ObjectId[] chain = i.GetSourceFragmentIdChain(byIndexes: true);
		foreach (ObjectId item in chain)
		{
			sourceFragmentChain.Add(item);
		}
		Row = i;
		ParentName = Strings.StringTable.GetText242();
		ApplyRowElementData();
		// Visible is added after ApplyRowElementData, which may already have set Selected and
		// Highlighted.
		Flags = Flags | LayerFlags.Visible;
	}

	internal StructureNode2(Operation i)
		: this()
	{
		Model = i;
		Name = i.DisplayName;
		// Key is the ObjectType member name of GroupType, null when no member has that value.
		Key = Enum.GetName(typeof(ObjectType), i.GroupType);
		ParentName = string.Empty;
		Flags = LayerFlags.Selected;
	}

	private StructureNode2()
	{
		Attributes = new DeepElementList();
		Id = Guid.NewGuid();
	}

	public void ApplyRowElementData()
	{
		if (Row == null)
		{
			return;
		}
		ResolveParameterIds();
		// A non-empty Position replaces the default ParentName and marks the node Highlighted.
		string valueAsString = Row.Position.ValueAsString;
		if (!string.IsNullOrEmpty(valueAsString))
		{
			ParentName = valueAsString;
			Flags = Flags | LayerFlags.Highlighted;
		}
		if (keyParameterId.HasValue)
		{
			RowElementCell cell = Row.GetCell(keyParameterId.Value);
			if (cell != null)
			{
				Key = cell.ValueAsString;
			}
		}
		// Each parent that is an Operation is assigned in turn, so the last one becomes Model.
		foreach (ParentObject parent in Row.Parents)
		{
			if (parent.Object != null && parent.Object is Operation)
			{
				Model = parent.Object;
				if ((Flags & LayerFlags.Selected) == 0)
				{
					Flags = Flags | LayerFlags.Selected;
				}
			}
		}
		string text = Strings.StringTable.GetText30();
		if (nameParameterId.HasValue)
		{
			RowElementCell cell2 = Row.GetCell(nameParameterId.Value);
			if (cell2 != null)
			{
				text = cell2.ValueAsString;
			}
		}
		// With more than one chain id and a Fragment3D model, the fragment's display name wins
		// over the name cell.
		if (HasMultipleChains && Model is Fragment3D)
		{
			Name = Model.DisplayName;
		}
		else
		{
			Name = text;
		}
	}

	/// <summary>
	/// Runs only for nodes with a chain that are not yet bound to a Fragment3D. Fragments are
	/// preferred, each scan going from the chain's end: for ids [A, B, C] where C is an operation
	/// and B a fragment, Model becomes B. Operations are tried only if no fragment is found and
	/// Model is still null.
	/// </summary>
	internal void ResolveFromChain(Document i)
	{
		if (i == null || sourceFragmentChain.Count == 0)
		{
			return;
		}
		if (Model is Fragment3D)
		{
			return;
		}
		for (int num = sourceFragmentChain.Count - 1; num >= 0; num--)
		{
			if (i.GetObjectById(sourceFragmentChain[num]) is Fragment3D fragment3D)
			{
				Model = fragment3D;
				Flags = Flags | LayerFlags.Selected;
				if (string.IsNullOrWhiteSpace(Name))
				{
					Name = fragment3D.DisplayName;
				}
				return;
			}
		}
		if (Model != null)
		{
			return;
		}
		for (int num2 = sourceFragmentChain.Count - 1; num2 >= 0; num2--)
		{
			if (i.GetObjectById(sourceFragmentChain[num2]) is Operation operation)
			{
				Model = operation;
				Flags = Flags | LayerFlags.Selected;
				if (string.IsNullOrWhiteSpace(Name))
				{
					Name = operation.DisplayName;
				}
				return;
			}
		}
	}

	/// <summary>
	/// Each id is looked up only while uncached; on a miss the scheme is scanned again next call,
	/// and the first matching parameter wins.
	/// </summary>
	private void ResolveParameterIds()
	{
		if (Row == null)
		{
			return;
		}
		Scheme scheme = Row.ProductStructure.GetScheme();
		if (!nameParameterId.HasValue)
		{
			var parameters = scheme.Parameters;
			foreach (SchemeParameter parameterDescriptor in parameters)
			{
				if (parameterDescriptor.Name.ToLower().Trim() == E.BomFieldNames.hK().ToLower() || parameterDescriptor.Name.ToLower().Trim() == E.BomFieldNames.hp().ToLower() || parameterDescriptor.Name.ToLower().Trim() == Strings.StringTable.GetText243() || parameterDescriptor.SynonymName.ToLower().Trim() == Strings.StringTable.GetText244() || parameterDescriptor.Name.ToLower().Trim() == Strings.StringTable.GetText244())
				{
					nameParameterId = parameterDescriptor.UID;
					break;
				}
			}
		}
		if (keyParameterId.HasValue)
		{
			return;
		}
		var parameters2 = scheme.Parameters;
		foreach (SchemeParameter parameterDescriptor2 in parameters2)
		{
			if (parameterDescriptor2.Name.ToLower().Trim() == E.BomFieldNames.ht().ToLower() || parameterDescriptor2.Name.ToLower().Trim() == Strings.StringTable.GetText245())
			{
				keyParameterId = parameterDescriptor2.UID;
				break;
			}
		}
	}

	/// <summary>
	/// Reuses the node in j with the operation's ObjectId or adds a new one, recording the
	/// operation in k. Each parent that is a non-top-level Operation is built recursively and added
	/// to Attributes, except Fragment3D parents of a fragment. With k given, a recorded parent is
	/// not expanded again; instead a warning diagnostic is added when the application setting read
	/// below has the expected value.
	/// </summary>
	public static StructureNode2 BuildFromOperation(Operation i, ElementCollection j, List<ModelObject> k = null)
	{
		StructureNode2 node = j.FindById((uint)i.ObjectId);
		if (node == null)
		{
			node = new StructureNode2(i);
			j.AddElement(node);
			k?.Add(i);
		}
		node.Model = i;
		bool flag = i is Fragment3D;
		ParentObject[] parents = i.Parents.ToArray();
		foreach (ParentObject parentObject in parents)
		{
			bool flag2 = true;
			if (k != null)
			{
				flag2 = k.Find((ModelObject candidate) => candidate.ObjectId == parentObject.Object.ObjectId) == null;
			}
			if (flag2)
			{
				if (parentObject.Object != null && parentObject.Object is Operation && !((Operation)parentObject.Object).TopLevel && (!flag || (flag && !(parentObject.Object is Fragment3D))))
				{
					StructureNode2 child = BuildFromOperation(parentObject.Object as Operation, j, k);
					if (child != null)
					{
						node.Attributes.AddElement(child);
					}
				}
			}
			else if (e.AppSettingsHost.GetHost().a().GetValue(Strings.StringTable.GetText246(), Strings.StringTable.GetText247()).ToLower() == Strings.StringTable.GetText248())
			{
				TFlex.Application.ActiveDocument.Diagnostics.Add(new DiagnosticsMessage(DiagnosticsMessageType.Warning, E.ErrorMessages.aq() + Strings.StringTable.GetText5() + parentObject.Object.DisplayName, parentObject.Object));
			}
		}
		return node;
	}

	public static void ResetParameterIds()
	{
		nameParameterId = null;
		keyParameterId = null;
	}

	public StructureNode2 FindFirstOfType<T>()
	{
		if (Model != null && Model is T)
		{
			return this;
		}
		return Attributes.FindType<T>();
	}

	public void CollectOfType<T>(ref ElementCollection i)
	{
		if (Model != null && Model is T)
		{
			i.AddElement(this);
		}
		Attributes.CollectOfType<T>(ref i);
	}

	/// <summary>
	/// Matches on Key, not Name; CollectByName does the same.
	/// </summary>
	public StructureNode2 FindByName(string i)
	{
		if (Key == i)
		{
			return this;
		}
		return Attributes.FindByName(i);
	}

	public void CollectByName(string i, ref ElementCollection j)
	{
		if (Key == i)
		{
			j.AddElement(this);
		}
		Attributes.CollectByName(i, ref j);
	}

	public void Collect(Predicate<StructureNode2> i, ref ElementCollection j)
	{
		if (i(this))
		{
			j.AddElement(this);
		}
		Attributes.CollectMatching(i, ref j);
	}

	/// <summary>
	/// If this node matches, only it is added and its children are not searched. Otherwise matching
	/// children are added first and this node after them, only if at least one matched: a
	/// non-matching A over matching B and C adds B and C, then A.
	/// </summary>
	public void CollectDescendants(Predicate<StructureNode2> i, ref ElementCollection j)
	{
		if (i(this))
		{
			j.AddElement(this);
			return;
		}
		ElementCollection children = new ElementCollection();
		Attributes.CollectMatchingInChildren(i, ref children);
		if (children.Items.Length == 0)
		{
			return;
		}
		foreach (StructureNode2 child in children.Items)
		{
			j.AddElement(child);
		}
		j.AddElement(this);
	}

	/// <summary>
	/// The copy keeps the source's Id instead of getting a new one.
	/// </summary>
	public StructureNode2 Clone()
	{
		StructureNode2 clone = new StructureNode2();
		clone.Name = Name;
		clone.Model = Model;
		clone.ParentName = ParentName;
		clone.Row = Row;
		clone.Attributes = Attributes.Clear();
		clone.Key = Key;
		clone.Flags = Flags;
		clone.Id = Id;
		return clone;
	}

	public StructureNode2[] GetChildren()
	{
		List<StructureNode2> list = new List<StructureNode2>();
		Flags = (LayerFlags)((int)Flags & 1);
		return list.ToArray();
	}

	public override string ToString()
	{
		if (string.IsNullOrEmpty(ParentName))
		{
			return Name;
		}
		return ParentName + Strings.StringTable.GetText249() + Name;
	}

	public BomValueType GetBomValueType(string i)
	{
		// This field name is answered from ParentName, so it is Text even for nodes without a row.
		if (i.Trim().ToLower() == E.BomFieldNames.hQ().ToLower())
		{
			return BomValueType.Text;
		}
		if (Row == null)
		{
			return BomValueType.None;
		}
		return h.BomColumnLookup.GetValueType(Row.ProductStructure, i);
	}

	public string GetCellValueByName(string i)
	{
		// Returns ParentName, which holds the position text for row nodes with a Position.
		if (i.Trim().ToLower() == E.BomFieldNames.hQ().ToLower())
		{
			return ParentName;
		}
		if (Row == null)
		{
			return string.Empty;
		}
		// A name the lookup cannot resolve gives Guid.Empty and an empty result.
		Guid guid = h.BomColumnLookup.GetColumnId(Row.ProductStructure, i);
		if (guid != Guid.Empty && Row != null)
		{
			// A column id absent from the row yields an empty string.
			return Row.GetCell(guid)?.ValueAsString ?? string.Empty;
		}
		return string.Empty;
	}

	public string GetCellValue(Guid i)
	{
		if (Row == null)
		{
			return string.Empty;
		}
		return Row.GetCell(i)?.ValueAsString ?? string.Empty;
	}

	public Operation AsOperation()
	{
		Operation result = null;
		if (Model != null && Model is Operation)
		{
			result = Model as Operation;
		}
		return result;
	}
}
