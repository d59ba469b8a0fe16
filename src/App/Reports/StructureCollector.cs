/*
 * Sorts the nodes of a ModelStructure into a StructureView of groups, one pass per root in its
 * Nodes. Resolve collects the nodes under each root that satisfy the predicate, then files them as
 * one Pending or Warning group, one Error group headed by the root, or separate Pending groups. A
 * shared id set keeps any model object from heading two groups.
 */
using System;
using System.Collections.Generic;
using G;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace App.Reports;

public class StructureCollector
{
	public delegate void ProgressCallback();

	private ModelStructure structure;

	public static Predicate<StructureNode2> DefaultPredicate => new Predicate<StructureNode2>(IsSupportedNode);

	public StructureCollector(ModelStructure b)
	{
		structure = b;
	}

	/// <summary>
	/// progress is called once for each root that gets past the empty-match and already-registered
	/// checks.
	/// </summary>
	public StructureView Resolve(Predicate<StructureNode2> predicate, SelectionSettings.SelectionMode mode, ProgressCallback progress = null)
	{
		StructureNode2[] roots = structure.Nodes.Items;
		StructureView view = new StructureView();
		HashSet<ObjectId> hashSet = new HashSet<ObjectId>();
		foreach (StructureNode2 root in roots)
		{
			ElementCollection matches = new ElementCollection();
			root.Collect(node => predicate(node), ref matches);
			if (matches.Items.Length == 0)
			{
				continue;
			}
			// In this mode only matches that are operations with a non-default kind from
			// GeometryHelper.A are kept.
			if (mode == SelectionSettings.SelectionMode.CYh)
			{
				ElementCollection filtered = new ElementCollection();
				foreach (StructureNode2 match in matches.Items)
				{
					Operation ppNewOperation;
					Operation operation = match.AsOperation();
					if (operation != null && GeometryHelper.A(operation, out ppNewOperation, true) != default(OperationKind))
					{
						filtered.AddElement(match);
					}
				}
				matches = filtered;
				if (matches.Items.Length == 0)
				{
					continue;
				}
			}
			// A single match under a root that itself passes becomes one group; the root's other
			// matching nodes from CollectDescendants are attached and mark it Warning.
			if (matches.Items.Length == 1 && predicate(root))
			{
				StructureNode2 single = matches.Items[0];
				if (!TryRegister(single, hashSet))
				{
					continue;
				}
				ElementGroup group = view.FindNodeById(single.Model.ObjectId);
				if (group == null)
				{
					group = new ElementGroup(single);
					view.AddNode(group);
				}
				ElementCollection others = new ElementCollection();
				root.CollectDescendants(predicate, ref others);
				others.RemoveById((uint)single.Model.ObjectId);
				if (others.Items.Length != 0)
				{
					group.ItemList(others);
					group.Category = StatusCode.Warning;
				}
				else
				{
					group.Category = StatusCode.Pending;
				}
			}
			else
			{
				// Several matches under a passing root become one Error group headed by the root,
				// listing all matches.
				if (matches.Items.Length > 1 && predicate(root))
				{
					if (!TryRegister(root, hashSet))
					{
						continue;
					}
					ElementGroup group2 = new ElementGroup(root);
					group2.ItemList(matches);
					group2.Category = StatusCode.Error;
					view.AddNode(group2);
					if (progress != null)
					{
						progress();
					}
					continue;
				}
				// Under a root that fails the predicate, each unregistered match becomes its own
				// Pending group.
				foreach (StructureNode2 match2 in matches.Items)
				{
					if (TryRegister(match2, hashSet) && view.FindNodeById(match2.Model.ObjectId) == null)
					{
						ElementGroup group3 = new ElementGroup(match2);
						group3.Category = StatusCode.Pending;
						view.AddNode(group3);
					}
				}
			}
			if (progress != null)
			{
				progress();
			}
		}
		return view;
	}

	private static bool TryRegister(StructureNode2 b, HashSet<ObjectId> d)
	{
		if (b?.Model == null)
		{
			return false;
		}
		return d.Add(b.Model.ObjectId);
	}

	/// <summary>
	/// Side effect: for the kinds PF, PH, PI and PJ the node's Model is replaced by the operation
	/// GeometryHelper.A returns through its out parameter.
	/// </summary>
	private static bool IsSupportedNode(StructureNode2 b)
	{
		if (b?.Model == null)
		{
			return false;
		}
		Operation operation = b.Model as Operation ?? b.AsOperation();
		if (operation == null)
		{
			return false;
		}
		OperationKind kind = GeometryHelper.A(operation, out var ppNewOperation, true);
		if (kind == OperationKind.PF || kind == OperationKind.PH || kind == OperationKind.PI || kind == OperationKind.PJ)
		{
			if (ppNewOperation != null && b.Model != ppNewOperation)
			{
				b.Model = ppNewOperation;
			}
			return true;
		}
		// Other kinds pass only for a Fragment3D, from the model or the out operation, that
		// e.FragmentFilter.IsOwnFragment accepts or that has all five variables
		// HasRequiredVariables checks.
		Fragment3D fragment3D = b.Model as Fragment3D ?? ppNewOperation as Fragment3D;
		if (fragment3D == null)
		{
			return false;
		}
		return e.FragmentFilter.IsOwnFragment(fragment3D) || HasRequiredVariables(fragment3D);
	}

	private static bool HasRequiredVariables(Fragment3D b)
	{
		if (b.GetVariableValue(e.VariableKeys.sG, false) != null && b.GetVariableValue(e.VariableKeys.sg, false) != null && b.GetVariableValue(e.VariableKeys.sH, false) != null && b.GetVariableValue(e.VariableKeys.sh, false) != null)
		{
			return b.GetVariableValue(e.VariableKeys.sI, false) != null;
		}
		return false;
	}
}
