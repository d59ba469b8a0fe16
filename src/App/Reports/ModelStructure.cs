/*
 * Builds a report tree from a TFlex model document: Create loads the product structure's row
 * elements into Nodes and RowGroups, then walks the document's 3D operations to fill ObjectIndex,
 * and gathers object groups into Groups. The private constructor runs these steps in a fixed
 * order, because row loading needs Document and operation nodes are looked up against Nodes. The
 * collect methods search each ObjectIndex tree and append to a collection the caller owns.
 */
using System;

namespace App.Reports;

public class ModelStructure
{
	public SectionCollection RowGroups { get; internal set; }

	public TFlex.Model.Document Document { get; internal set; }

	public ElementCollection Nodes { get; internal set; }

	public ElementCollection ObjectIndex { get; internal set; }

	public StructureNode[] Groups { get; internal set; }

	/// <summary>
	/// Returns the first product structure whose scheme passes ModelFileCheck.IsModelFile on its
	/// UID and original path; structures without a scheme are skipped, and null means none matched.
	/// </summary>
	private TFlex.Model.ProductStructure FindProductStructure(TFlex.Model.Document d)
	{
		foreach (TFlex.Model.ProductStructure item in d.GetProductStructures())
		{
			TFlex.Model.Data.ProductStructure.Scheme scheme = item.GetScheme();
			if (scheme != null && ModelFileCheck.IsModelFile(scheme.UID, scheme.OriginalPath))
			{
				return item;
			}
		}
		return null;
	}

	private ModelStructure(TFlex.Model.Document d)
		: this()
	{
		// Document must be set before loading, because LoadProductStructure resolves row nodes
		// against it.
		Document = d;
		// With no matching product structure, construction throws rather than yielding a partial
		// structure.
		LoadProductStructure(FindProductStructure(d) ?? throw new Exception(E.ErrorMessages.aI()));
		System.Collections.Generic.ICollection<TFlex.Model.Model3D.Operation> operations = TFlex.Model.Model3D.Document3D.GetOperations(d);
		TFlex.Application.ActiveMainWindow.StatusBar.UnlockProgress();
		TFlex.Application.ActiveMainWindow.StatusBar.Prompt = E.BomFieldNames.bh();
		TFlex.Application.ActiveMainWindow.StatusBar.Command = E.BomFieldNames.bh();
		// One progress step per operation; StepProgress runs for skipped operations too, so the
		// bar reaches its total.
		TFlex.Application.ActiveMainWindow.StatusBar.StartProgress((uint)operations.Count, 1u);
		TFlex.Application.ActiveMainWindow.StartWaitCursor();
		foreach (TFlex.Model.Model3D.Operation item2 in operations)
		{
			TFlex.Model.Model3D.Operation topOperation = item2.TopOperation;
			// Only the top operation is used, and only when it is top-level, visible and in the
			// scene; operations sharing one top operation give a single ObjectIndex entry because
			// of the id check below.
			if (topOperation != null && topOperation.TopLevel && topOperation.Visible && topOperation.InScene)
			{
				System.Collections.Generic.List<TFlex.Model.ModelObject> list = new System.Collections.Generic.List<TFlex.Model.ModelObject>();
				StructureNode2 item = StructureNode2.BuildFromOperation(topOperation, Nodes.Clone(), list);
				if (ObjectIndex.FindById((uint)topOperation.ObjectId) == null)
				{
					ObjectIndex.AddElement(item);
				}
			}
			TFlex.Application.ActiveMainWindow.StatusBar.StepProgress();
		}
		TFlex.Application.ActiveMainWindow.StatusBar.EndProgress();
		TFlex.Application.ActiveMainWindow.StatusBar.LockProgress();
		TFlex.Application.ActiveMainWindow.EndWaitCursor();
		TFlex.Application.ActiveMainWindow.StatusBar.Prompt = Strings.StringTable.GetText30();
		TFlex.Application.ActiveMainWindow.StatusBar.Command = Strings.StringTable.GetText30();
		// Fragment entries that e.FragmentFilter.IsOwnFragment rejects lose their child nodes,
		// leaving only the fragment itself.
		foreach (StructureNode2 item3 in ObjectIndex.Items)
		{
			if (item3.Model != null && item3.Model is TFlex.Model.Model3D.Fragment3D && !e.FragmentFilter.IsOwnFragment((TFlex.Model.Model3D.Fragment3D)item3.Model))
			{
				((ElementCollection)item3.Attributes).Clear();
			}
		}
		// Groups holds top-level ModelObjectGroups first, then every Model3DObjectGroup among the
		// document objects.
		System.Collections.Generic.List<StructureNode> list2 = new System.Collections.Generic.List<StructureNode>();
		foreach (TFlex.Model.ModelObjectGroup modelObjectGroup in d.ModelObjectGroups)
		{
			if (modelObjectGroup.IsOnTopLevel)
			{
				StructureNode item3 = new StructureNode(modelObjectGroup, Nodes.Clone());
				list2.Add(item3);
			}
		}
		foreach (TFlex.Model.ModelObject @object in d.GetObjects())
		{
			if (@object is TFlex.Model.Model3D.Model3DObjectGroup)
			{
				StructureNode item4 = new StructureNode((TFlex.Model.Model3D.Model3DObjectGroup)@object, Nodes.Clone());
				list2.Add(item4);
			}
		}
		Groups = list2.ToArray();
		// Second resolution pass; nodes already bound to a Fragment3D return early from
		// ResolveFromChain.
		foreach (StructureNode2 node in Nodes.Items)
		{
			node.ResolveFromChain(d);
		}
	}

	private ModelStructure()
	{
		ObjectIndex = new ElementCollection();
		Nodes = new ElementCollection();
		RowGroups = new SectionCollection();
	}

	private void LoadProductStructure(TFlex.Model.ProductStructure d)
	{
		ElementCollection rows = new ElementCollection();
		// Parameter ids are cached in static fields, so they are cleared to be found again in this
		// structure's scheme.
		StructureNode2.ResetParameterIds();
		SectionCollection sections = new SectionCollection();
		foreach (TFlex.Model.RowElementGroup rowElementGroup in d.GetRowElementGroups())
		{
			foreach (TFlex.Model.RowElementGroup.Item item in rowElementGroup.Items)
			{
				// rows is still empty here; the loop below fills it.
				StructureNode node = new StructureNode(d, item, rows);
				node.DisplayName = rowElementGroup.Name;
				sections.AddNode(rowElementGroup.Name, node);
			}
		}
		foreach (TFlex.Model.RowElement rowElement in d.GetAllRowElements())
		{
			StructureNode2 element = new StructureNode2(rowElement);
			rows.AddElement(element);
		}
		foreach (StructureNode2 element2 in rows.Items)
		{
			element2.ResolveFromChain(Document);
			Nodes.AddElement(element2);
		}
		// The private constructor has already created RowGroups, so during construction the
		// sections are merged in with AddAll.
		if (RowGroups != null)
		{
			RowGroups.AddAll(sections);
		}
		else
		{
			RowGroups = sections;
		}
	}

	public static ModelStructure Create(TFlex.Model.Document d)
	{
		return new ModelStructure(d);
	}

	/// <summary>
	/// Appends matches from every ObjectIndex tree to d without clearing it, so the caller may
	/// pre-fill it.
	/// </summary>
	public void CollectNodesOfType<T>(ref ElementCollection d)
	{
		foreach (StructureNode2 node in ObjectIndex.Items)
		{
			node.CollectOfType<T>(ref d);
		}
	}

	public void CollectNodesByName(string d, ref ElementCollection e)
	{
		foreach (StructureNode2 node in ObjectIndex.Items)
		{
			node.CollectByName(d, ref e);
		}
	}

	public void CollectNodes(Predicate<StructureNode2> d, ref ElementCollection e)
	{
		foreach (StructureNode2 node in ObjectIndex.Items)
		{
			node.Collect(d, ref e);
		}
	}

	/// <summary>
	/// Groups are copied node by node with CloneNode, while Document is shared.
	/// </summary>
	public ModelStructure Clone()
	{
		ModelStructure clone = new ModelStructure();
		clone.Document = Document;
		clone.Nodes = Nodes.Clone();
		clone.ObjectIndex = ObjectIndex.Clone();
		System.Collections.Generic.List<StructureNode> list = new System.Collections.Generic.List<StructureNode>();
		StructureNode[] array = Groups;
		foreach (StructureNode group in array)
		{
			list.Add(group.CloneNode());
		}
		clone.Groups = list.ToArray();
		list.Clear();
		clone.RowGroups = RowGroups.Clone();
		return clone;
	}
}
