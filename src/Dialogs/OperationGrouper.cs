/*
 * Collects and groups the operations of a 3D model document for dialogs. It finds top-level and
 * scene operations, groups them by model group name or by a category taken from fragment file
 * names, and sets separation operations apart from the rest. Most methods walk the document's
 * operations or bodies and wrap an operation in an OperationCollector, which is Reset before it is
 * queried. Operations are mostly compared by ObjectId. The grouping methods take an optional
 * operation list and use GetTopLevelOperations when it is null. Every method is static and keeps
 * no state between calls; GetFragmentCategory and MatchCategory turn file paths into category
 * labels from ResourceStrings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using App.Config;
using App.Dialogs;
using Dimensioning;
using Localization2;
using TFlex.Model;
using TFlex.Model.Model3D;

namespace Dialogs
{
	public class OperationGrouper
	{
		/// <summary>
		/// Получить построители операций, содержащих фрагменты
		/// </summary>
		/// <param name="document"></param>
		/// <returns></returns>
		public static List<IModelBuilder> GetBodyFragments(Document document)
		{
			// Only operations that pass the fragment check get a builder, and each builder is
			// Reset before it is added to the list.
			List<IModelBuilder> bodies = new List<IModelBuilder>();
			SafeListConverter<Operation>.ToSafeList(Document3D.GetOperations(document)).ForEach(delegate (Operation operation)
			{
				if(FragmentBinding.ContainsFragment(operation, default(ObjectType)))
				{
					IModelBuilder item = new OperationCollector(operation);
					item.Reset();
					bodies.Add(item);
				}
			});
			return bodies;
		}

		/// <summary>
		/// Получить операции с группировкой по имени группы
		/// </summary>
		/// <param name="document"></param>
		/// <returns></returns>
		public static Dictionary<string, List<Operation>> GroupOperationsByGroupName(Document document,
			List<Operation> operations = null, bool replaceEmpty = true)
		{
			// Maps a group name to its operations; ungrouped operations go under the localized
			// Others() key, so a group whose name equals that text shares the same list.
			Dictionary<string, List<Operation>> groupTopOperations = new Dictionary<string, List<Operation>>();

			List<Model3DObjectGroup> modelGroups = new List<Model3DObjectGroup>();
			List<ModelObjectGroup> modelObjectGroups = new List<ModelObjectGroup>();
			List<Operation> groupInOperations = new List<Operation>();

			// The method works on a copy, so the caller's list is never changed here; when no list
			// is given, the top-level operations are used.
			operations = operations != null ? operations.ToArray().ToList() : GetTopLevelOperations(document);

			foreach(ModelObjectGroup group in document.ModelObjectGroups)
			{
				modelObjectGroups.Add(group);
			}

			// Only Model3DObjectGroup objects are collected here; their member operations are
			// merged in below.
			foreach(ModelObject op in document.GetObjects())
			{
				if(op is Model3DObjectGroup)
				{
					modelGroups.Add(op as Model3DObjectGroup);
				}
			}

			for(int i = 0; i < operations.Count; i++)
			{
				var op = operations[i];
				if(op.IsInModelObjectGroup && op.ModelObjectGroup != null)
				{
					if(!groupTopOperations.ContainsKey(op.ModelObjectGroup.Name))
					{
						groupTopOperations.Add(op.ModelObjectGroup.Name, new List<Operation>());
					}

					groupTopOperations[op.ModelObjectGroup.Name].Add(op);
					// Grouped operations are remembered so the model-group pass can skip them, and
					// an operation already listed under its own group is not listed again under a
					// 3D group.
					groupInOperations.Add(op);
				}
				else
				{
					if(!groupTopOperations.ContainsKey(ResourceStrings.Others()))
					{
						groupTopOperations.Add(ResourceStrings.Others(), new List<Operation>());
					}

					groupTopOperations[ResourceStrings.Others()].Add(op);
				}
			}

			// With A in group "G1" and B ungrouped, the loop above gives {"G1":[A], Others:[B]}; a
			// 3D group "G2" whose parents are A and C then gets only C, and only if C passes the
			// fragment check when replaceEmpty is true.
			modelGroups.ForEach(delegate (Model3DObjectGroup grp)
			{
				if(!groupTopOperations.ContainsKey(grp.Name))
				{
					groupTopOperations.Add(grp.Name, new List<Operation>());
				}

				// Only parents that are operations count; other parent objects are ignored.
				foreach(ParentObject child in grp.Parents)
				{
					if(child.Object != null && child.Object is Operation)
					{
						bool is3D = true;
						if(replaceEmpty)
						{
							is3D = FragmentBinding.ContainsFragment(child.Object, default(ObjectType));
						}
						if(is3D && groupInOperations.Find(op => op.ObjectId == child.Object.ObjectId) == null)
						{
							groupTopOperations[grp.Name].Add(child.Object as Operation);
						}
					}
				}
			});

			// Groups that collected nothing are dropped, such as a 3D group whose parents were all
			// skipped; i steps back because removing an entry moves the later ones down one
			// position for ElementAt.
			for(int i = 0; i < groupTopOperations.Count; i++)
			{
				var item = groupTopOperations.ElementAt(i);
				if(item.Value.Count == 0)
				{
					groupTopOperations.Remove(item.Key);
					i--;
				}
			}

			if(replaceEmpty)
			{
				for(int i = 0; i < groupTopOperations.Count; i++)
				{
					var item = groupTopOperations.ElementAt(i);
					if(item.Value.Count == 0)
					{
						groupTopOperations.Remove(groupTopOperations.ElementAt(i).Key);
						i--;
					}
				}
			}
			return groupTopOperations;
		}

		/// <summary>
		/// Группировка по имени файла фрагмента
		/// </summary>
		/// <param name="document"></param>
		/// <param name="operations"></param>
		/// <returns></returns>
		public static Dictionary<string, List<Operation>> GroupOperationsByFragmentFile(Document document, List<Operation> operations = null)
		{
			// Keys are category labels from GetFragmentCategory; operations with no fragment at
			// all are left out of the result.
			Dictionary<string, List<Operation>> typePairs = new Dictionary<string, List<Operation>>();

			if(operations == null)
			{
				operations = GetTopLevelOperations(document);
			}

			operations.ForEach((opd) =>
			{
				if(opd is Fragment3D)
				{
					string type = GetFragmentCategory((Fragment3D)opd);
					if(!typePairs.ContainsKey(type))
					{
						typePairs.Add(type, new List<Operation>());
					}

					typePairs[type].Add(opd);
				}
				else
				{
					// For an operation that is not itself a fragment, the category comes from the
					// first Fragment3D the collector yields, so an operation built from several
					// fragment files is filed only under that first one's category.
					IModelBuilder builder = new OperationCollector(opd);
					builder.Reset();
					List<Fragment3D> fragments = new List<Fragment3D>();
					builder.Apply<Fragment3D>(fragments);
					if(fragments.Count > 0)
					{
						var elementDoc = fragments[0];
						string type = GetFragmentCategory(elementDoc);
						if(!typePairs.ContainsKey(type))
						{
							typePairs.Add(type, new List<Operation>());
						}
						typePairs[type].Add(opd);
					}
				}
			});

			return typePairs;
		}

		/// <summary>
		/// Получить операции верхнего уровня
		/// </summary>
		/// <param name="document"></param>
		/// <returns></returns>
		public static List<Operation> GetTopLevelOperations(Document document)
		{
			// ids keeps first-seen order with no duplicates: body operations come first, then the
			// rest of the document's operations, each replaced by its TopOperation when it has
			// one.
			List<Operation> operations = new List<Operation>();
			List<uint> ids = new List<uint>();

			foreach(BodyPart body in document.Bodies)
			{
				if(body.BaseOperation != null)
				{
					// A body's base operation is represented by its top operation when there is
					// one, so bodies sharing one chain map to a single id.
					uint id = body.BaseOperation.TopOperation != null
						? (uint)body.BaseOperation.TopOperation.ObjectId
						: (uint)body.BaseOperation.ObjectId;
					if(!ids.Contains(id))
					{
						ids.Add(id);
					}
				}
			}

			foreach(Operation op in Document3D.GetOperations(document))
			{
				uint id = op.TopOperation != null ? (uint)op.TopOperation.ObjectId : (uint)op.ObjectId;
				if(!ids.Contains(id))
				{
					ids.Add(id);
				}
			}

			// Ids are looked up again in the document, and any that no longer resolve to an
			// Operation are dropped.
			ids.ForEach((id) =>
			{
				ModelObject obj = document.GetObjectById(ObjectId.Create(id));
				if(obj != null && obj is Operation)
				{
					operations.Add(obj as Operation);
				}
			});

			return operations;
		}

		/// <summary>
		/// Получить топ операции
		/// </summary>
		/// <param name="document"></param>
		/// <returns></returns>
		public static List<Operation> GetSceneOperations(Document document, out List<Operation> allOperations)
		{
			// The returned allOperations holds each operation once: the document's operations,
			// then any body base operation not already listed.
			List<Operation> operations = SafeListConverter<Operation>.ToSafeList(Document3D.GetOperations(document));
			// This is the returned list: body base operations in the scene, then in-scene
			// operations (or their top operations) not already present.
			List<Operation> topOperations = new List<Operation>();
			foreach(BodyPart body in document.Bodies)
			{
				if(body.BaseOperation != null && body.BaseOperation.InScene)
				{
					// Body base operations are added without a duplicate check, so two in-scene
					// bodies sharing a base operation add it twice.
					topOperations.Add(body.BaseOperation);
				}

				if(body.BaseOperation != null && operations.Find((opr) => opr.ObjectId == body.BaseOperation.ObjectId) == null)
				{
					operations.Add(body.BaseOperation);
				}
			}
			foreach(Operation op in Document3D.GetOperations(document))
			{
				if(op.InScene)
				{
					// Duplicates are found by DisplayName, not ObjectId, so different operations
					// with equal display names collapse into the first one found.
					if(op.TopOperation != null && topOperations.Find((opr) => opr.DisplayName == op.TopOperation.DisplayName) == null)
					{
						topOperations.Add(op.TopOperation);
					}
					else if(op.TopOperation == null && topOperations.Find((opr) => opr.DisplayName == op.DisplayName) == null)
					{
						topOperations.Add(op);
					}
				}
				if(operations.Find((opr) => opr.ObjectId == op.ObjectId) == null)
				{
					operations.Add(op);
				}
			}

			allOperations = operations;

			return topOperations;
		}

		/// <summary>
		/// Builds one OperationHolder per distinct array. Array operations come first, then
		/// fragment operations not contained in any body's operation chain, each kept only if
		/// IsSameArray matches none of the holders already collected. Timings of every comparison
		/// are shown in a modal text dialog before the method returns.
		/// </summary>
		[Obsolete]
		public static List<OperationHolder> BuildArrayReport(Document document)
		{
			List<Operation> operations = new List<Operation>();
			List<OperationHolder> reports = new List<OperationHolder>();
			List<IModelBuilder> fragments = new List<IModelBuilder>();
			List<Fragment3D> fragments3D = SafeListConverter<Fragment3D>.ToSafeList(Document3D.GetFragments3D(document));
			List<Operation> allOperations = SafeListConverter<Operation>.ToSafeList(Document3D.GetOperations(document));
			// ExternalOperation entries are removed before the array operations are picked.
			allOperations.RemoveAll((opa) => opa is ExternalOperation);

			allOperations.ForEach((topOp) =>
			{
				if(topOp is ArrayOperation)
				{
					OperationHolder model = new OperationHolder();
					model.SetCurrentOperation(topOp);
					reports.Add(model);
				}
			});

			foreach(BodyPart body in document.Bodies)
			{
				if(body.TopOperation != null)
				{
					// Each body is represented by its top operation when present, otherwise by its
					// base operation.
					IModelBuilder fragment = new OperationCollector(body.TopOperation);
					fragment.Reset();
					fragments.Add(fragment);
				}
				else if(body.BaseOperation != null)
				{
					IModelBuilder fragment = new OperationCollector(body.BaseOperation);
					fragment.Reset();
					fragments.Add(fragment);
				}
			}

			fragments3D.ForEach((fragment) =>
			{
				if(fragment.TopOperation != null)
				{
					operations.Add(fragment.TopOperation);
				}
				else
				{
					operations.Add(fragment);
				}
			});

			// A fragment whose id appears in any body builder is dropped; the search stops at the
			// first builder that contains it.
			operations.RemoveAll((op) =>
			{
				bool contained = false;
				foreach(IModelBuilder fragment in fragments)
				{
					contained = fragment.Contains(op.ObjectId);
					if(contained)
					{
						break;
					}
				}
				return contained;
			});

			string log = ResourceStrings.CachedText004();

			operations.ForEach((op) =>
			{
				OperationHolder report = new OperationHolder();
				report.SetCurrentOperation(op);
				// start is set once per operation, so each logged value is the total time since
				// that operation's search began: comparisons ending 1, 3 and 6 ms in log 1, 3 and
				// 6.
				DateTime start = DateTime.Now;
				if(reports.Find((existing) =>
				{
					bool matches = IsSameArray(existing, report);
					double elapsed = (DateTime.Now - start).TotalMilliseconds;
					log = log + elapsed.ToString() + ResourceStrings.LogSeparator();
					return matches;
				}) == null)
				{
					reports.Add(report);
				}
			});

			// ShowDialog blocks until the viewer is closed, so the reports are returned only after
			// that.
			TextViewerDialog viewer = new TextViewerDialog();
			viewer.ViewerText = log;
			viewer.ShowDialog();

			operations.RemoveAll((op) => !op.Visible || !op.VisibleInScene || op.Suppression.Suppress);
			return reports;
		}

		/// <summary>
		/// Two holders match when any pairing of their current and root operation ids is equal, for
		/// example existing current 5 with report root 5. Otherwise only the existing holder's
		/// linear array (current first, else root) is searched for the report's current or root id,
		/// so the test is not symmetric.
		/// </summary>
		private static bool IsSameArray(OperationHolder existing, OperationHolder report)
		{
			bool matches = false;
			if(existing.CurrentOperation().ObjectId == report.CurrentOperation().ObjectId
				|| existing.CurrentOperation().ObjectId == report.GetRootOperation().ObjectId
				|| existing.GetRootOperation().ObjectId == report.CurrentOperation().ObjectId
				|| existing.GetRootOperation().ObjectId == report.GetRootOperation().ObjectId)
			{
				matches = true;
			}
			else
			{
				LinearArrayOperation linearArray = null;
				if(existing.CurrentOperation() is LinearArrayOperation)
				{
					linearArray = existing.CurrentOperation() as LinearArrayOperation;
				}
				else if(existing.GetRootOperation() is LinearArrayOperation)
				{
					linearArray = existing.GetRootOperation() as LinearArrayOperation;
				}

				if(linearArray != null)
				{
					for(int i = 0; i < linearArray.Operations.Count; i++)
					{
						Operation element = linearArray.Operations[i];
						// Null elements in the array are skipped.
						if(element != null && (element.ObjectId == report.CurrentOperation().ObjectId || element.ObjectId == report.GetRootOperation().ObjectId))
						{
							matches = true;
							break;
						}
					}
				}
			}

			return matches;
		}

		public static List<T> GetObjectsOfType<T>(Document document) where T : ModelObject
		{
			List<T> result = new List<T>();
			// Objects come from a converted copy of the document's object list and are kept by a
			// type test.
			foreach(ModelObject obj in SafeListConverter<ModelObject>.ToSafeList(document.GetObjects().ToList()))
			{
				if(obj is T)
				{
					result.Add((T)obj);
				}
			}

			return result;
		}

		/// <summary>
		/// Получить объекты с группировкой по группе
		/// </summary>
		/// <param name="document"></param>
		/// <returns></returns>
		[Obsolete]
		public static List<Pair<ModelObjectGroup, List<T>>> GroupObjectsByGroup<T>(Document document) where T : ModelObject
		{
			// Groups are matched by name, so the first group object seen with a given name becomes
			// that pair's Key; objects without a group are left out.
			List<Pair<ModelObjectGroup, List<T>>> holderBlockPairs = new List<Pair<ModelObjectGroup, List<T>>>();

			GetObjectsOfType<T>(document).ForEach((opr) =>
			{
				if(opr.ModelObjectGroup != null)
				{
					string groupName = opr.ModelObjectGroup.Name;
					var pair = holderBlockPairs.Find((pr) => pr.Key.Name == groupName);
					if(pair == null)
					{
						pair = new Pair<ModelObjectGroup, List<T>>();
						pair.Key = opr.ModelObjectGroup;
						pair.Value = new List<T>();
						holderBlockPairs.Add(pair);
					}

					pair.Value.Add(opr);
				}
			});
			return holderBlockPairs;
		}

		/// <summary>
		/// Получить объект по идентификатору
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="document"></param>
		/// <param name="id"></param>
		/// <returns></returns>
		public static T FindObjectById<T>(Document document, UInt64 id) where T : ModelObject
		{
			// Returns null when the id is invalid, no object has it, or the object found is not a
			// T.
			T op = default(T);
			ObjectId objId = ObjectId.Create(id);
			if(objId.IsValid)
			{
				T found = document.GetObjectById(objId) as T;
				if(found != null)
				{
					return found;
				}
			}

			return op;
		}

		public static bool HasSeparationParent(Operation op)
		{
			// A null Parents collection gives false; the scan stops at the first Separation
			// parent.
			bool result = false;
			if(op.Parents != null)
			{
				foreach(ParentObject parentObject in op.Parents)
				{
					if(parentObject.Object is Separation)
					{
						result = true;
						break;
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Получить операции разделения и остальные операции
		/// </summary>
		/// <param name="document"></param>
		/// <returns></returns>
		public static List<Operation> CollectSeparationOperations(Document document)
		{
			// Result order: separation operations first, in document order, then the remaining
			// operations that are not related to any of them.
			List<Operation> topOperations = new List<Operation>();
			List<Operation> allOperations = SafeListConverter<Operation>.ToSafeList(Document3D.GetOperations(document));
			List<IModelBuilder> listForDisks = new List<IModelBuilder>();

			allOperations.ForEach((op) =>
			{
				// A separation counts when it is its own top (no TopOperation, or a TopOperation
				// that is itself); any operation with a separation parent counts too.
				if((op is Separation && (op.TopOperation == null || op.TopOperation.ObjectId == op.ObjectId)) ||
				   HasSeparationParent(op))
				{
					IModelBuilder fT = new OperationCollector(op);
					fT.Reset();
					if(listForDisks.Find((op0) => op0.CurrentOperation().ObjectId == op.ObjectId) == null)
					{
						listForDisks.Add(fT);
					}
				}
			});

			// Separations are taken out of allOperations so they are not added a second time at
			// the end.
			allOperations.RemoveAll((op) => listForDisks.Find((sep) => sep.CurrentOperation().ObjectId == op.ObjectId) != null);

			// Each remaining operation is compared with every separation, and each comparison
			// builds new collectors, so the cost grows with the product of the two counts.
			allOperations.RemoveAll((op) =>
			{
				foreach(IModelBuilder sep in listForDisks)
				{
					if(AreOperationsRelated(sep.CurrentOperation(), op))
					{
						return true;
					}
				}
				return false;
			});

			listForDisks.ForEach((tpop) => topOperations.Add(tpop.CurrentOperation()));

			allOperations.ForEach((op) => topOperations.Add(op));

			return topOperations;
		}

		public static bool AreOperationsRelated(Operation first, Operation second)
		{
			bool related = false;

			// Operations are related when either one appears among the operations the other's
			// collector yields. The second collector is built only if the first direction finds
			// nothing, and the result is the same whichever argument comes first.
			IModelBuilder firstBuilder = new OperationCollector(first);
			firstBuilder.Reset();
			List<Operation> firstOperations = new List<Operation>();
			firstBuilder.Apply<Operation>(firstOperations);
			related = firstOperations.Find((op) => op.ObjectId == second.ObjectId) != null;

			if(!related)
			{
				IModelBuilder secondBuilder = new OperationCollector(second);
				secondBuilder.Reset();
				List<Operation> secondOperations = new List<Operation>();
				secondBuilder.Apply<Operation>(secondOperations);
				related = secondOperations.Find((op) => op.ObjectId == first.ObjectId) != null;
			}

			return related;
		}

		public static List<IModelBuilder> GetBodyFragmentList(Document document)
		{
			// Unlike GetBodyFragments, no fragment test is applied here: every body with a top or
			// base operation gets one builder, with the top operation preferred.
			List<IModelBuilder> builders = new List<IModelBuilder>();
			foreach(BodyPart body in document.Bodies)
			{
				Operation operation = null;
				if(body.TopOperation != null)
				{
					operation = body.TopOperation;
				}
				else if(body.BaseOperation != null)
				{
					operation = body.BaseOperation;
				}

				if(operation != null)
				{
					IModelBuilder builder = new OperationCollector(operation);
					builder.Reset();
					builders.Add(builder);
				}
			}

			return builders;
		}

		public static string GetObjectTypeName(ModelObject modelObject)
		{
			// Enum.GetName returns null when GroupType has no named ObjectType member.
			return Enum.GetName(typeof(ObjectType), modelObject.GroupType);
		}

		/// <summary>
		/// Получить тип детали по имени файла фрагмента
		/// </summary>
		/// <param name="fragment"></param>
		/// <returns></returns>
		public static string GetFragmentCategory(Fragment3D fragment)
		{
			// The default category is kept when no key matches.
			string category = ResourceStrings.DefaultCategory();
			// A path that contains both markers is matched whole, directory parts included.
			if(fragment.FilePath.Contains(ResourceStrings.PathMarker1()) && fragment.FilePath.Contains(ResourceStrings.PathMarker2()))
			{
				category = MatchCategory(fragment.FilePath, category);
			}
			else if(string.IsNullOrEmpty(fragment.Document.FilePath))
			{
				FileInfo file = new FileInfo(fragment.FilePath);
				// Remove drops the last four characters, so "part.xyz" becomes "part"; a name
				// shorter than four characters throws ArgumentOutOfRangeException.
				category = MatchCategory(file.Name.Remove(file.Name.Length - 4, 4), category);
			}
			else
			{
				FileInfo documentFile = new FileInfo(fragment.Document.FilePath);
				// The fragment path is resolved against the document's directory; Path.Combine
				// returns it unchanged when it is already rooted.
				FileInfo file = new FileInfo(Path.Combine(documentFile.DirectoryName, fragment.FilePath));
				category = MatchCategory(file.Name.Remove(file.Name.Length - 4, 4), category);
			}

			return category;
		}

		private static string MatchCategory(string name, string category)
		{
			// Keys are tested against the lowercased name, so a key that contains uppercase
			// letters never matches.
			string lowerName = name.ToLower();
			if(lowerName.Contains(ResourceStrings.CategoryKey1()))
			{
				category = ResourceStrings.CategoryName1();
			}

			// This check stands apart from the first one: a CategoryKey1 hit survives only if no
			// key in the chain below matches, because the first matching key in that chain
			// overwrites it.
			if(lowerName.Contains(ResourceStrings.CategoryKey2()))
			{
				category = ResourceStrings.CategoryName1();
			}
			else if(lowerName.Contains(ResourceStrings.CategoryKey3()))
			{
				category = ResourceStrings.CategoryName2();
			}
			else if(lowerName.Contains(ResourceStrings.CategoryKey4()))
			{
				category = ResourceStrings.CategoryName3();
			}
			else if(lowerName.Contains(ResourceStrings.CategoryKey5()))
			{
				category = ResourceStrings.CategoryName3();
			}
			else if(lowerName.Contains(ResourceStrings.CategoryKey6()))
			{
				category = ResourceStrings.CategoryName4();
			}
			else if(lowerName.Contains(ResourceStrings.CategoryKey7()))
			{
				category = ResourceStrings.CategoryName5();
			}
			else if(lowerName.Contains(ResourceStrings.CategoryKey8()))
			{
				category = ResourceStrings.CategoryName6();
			}
			else if(lowerName.Contains(ResourceStrings.CategoryKey9()))
			{
				category = ResourceStrings.CategoryName7();
			}
			else if(lowerName.Contains(ResourceStrings.CategoryKey10()))
			{
				category = ResourceStrings.CategoryName8();
			}
			else if(lowerName.Contains(ResourceStrings.CategoryKey11()))
			{
				category = ResourceStrings.CategoryName9();
			}
			else if(lowerName.Contains(ResourceStrings.CategoryKey12()))
			{
				category = ResourceStrings.CategoryName10();
			}

			return category;
		}

		public static Document FindDocumentByFileName(string file)
		{
			// Every open document is visited, and the last one whose FileName equals the argument
			// exactly (case-sensitive) is returned, or null if none does.
			IEnumerator<Document> enumerator = TFlex.Application.Documents.GetEnumerator();
			Document doc = null;
			while(enumerator.MoveNext())
			{
				if(enumerator.Current.FileName == file)
				{
					doc = enumerator.Current;
				}
			}

			return doc;
		}

		/// <summary>
		/// Типы операций
		/// </summary>
		public class PartNameConstants
		{
			/// <summary>
			/// Part-type names held as literal constants, separate from the localized labels that
			/// MatchCategory returns.
			/// </summary>
			public const string Railing = "Geländer";
			public const string Connector = "Verbinder";
			public const string Screw = "Schraube";
			public const string Girder = "Träger";
			public const string Gate = "Tor";
			public const string Nut = "Mutter";
			public const string Step = "Stufe";
			public const string Staircase = "Treppe";
			public const string Washer = "Scheibe";
			public const string Coffer = "Kassette";
		}
	}
}
