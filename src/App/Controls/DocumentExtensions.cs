/*
 * Extension helpers on a document: unit scale, a GUID kept in a text attribute, lookup of 3D
 * groups by regex or exact name, typed reads of variables, and find-or-create of an origin node
 * and an LCS placed on it. The GUID helpers share one attribute key, which
 * DocumentsExtensions.FindDocumentByGuid also reads. GetOrCreateDocumentGuid stamps a document
 * once, and later calls return that same value. GetOrCreateOriginLcs goes through
 * GetOrCreateOriginNode, so creating the LCS can also create the node.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;
using Resources2;

namespace App.Controls
{
	public static class DocumentExtensions
	{
		/// <summary>
		/// Returned by GetScale for a null document, in place of a UnitConverter scale.
		/// </summary>
		private const double DefaultScale = 0.001;

		internal const string DocumentGuidAttribute = "DocumentGuid";

		public static double GetScale(this Document d)
		{
			if ((object)d == null)
			{
				return DefaultScale;
			}
			return new UnitConverter(d).Scale;
		}

		/// <summary>
		/// A stored non-blank value is parsed with Guid.Parse, which throws FormatException on text
		/// that is not a GUID. When the value is missing or blank, a new GUID is written through
		/// SetDocumentGuid, so the next call returns it. A null document gives Guid.Empty.
		/// </summary>
		public static Guid GetOrCreateDocumentGuid(this Document d)
		{
			if ((object)d == null)
			{
				return Guid.Empty;
			}
			string textAttribute = d.GetAttributes().GetTextAttribute(Labels.U());
			if (!string.IsNullOrWhiteSpace(textAttribute))
			{
				return Guid.Parse(textAttribute);
			}
			Guid guid = Guid.NewGuid();
			d.SetDocumentGuid(guid);
			return guid;
		}

		/// <summary>
		/// Writes only when no non-blank value is stored yet; an existing GUID is kept and e is
		/// ignored, so a document's identity is never replaced here.
		/// </summary>
		public static void SetDocumentGuid(this Document d, Guid e)
		{
			if ((object)d == null)
			{
				return;
			}
			string text = d.GetAttributes().GetTextAttribute(Labels.U());
			if (string.IsNullOrWhiteSpace(text))
			{
				text = e.ToString();
				d.GetAttributes().SetTextAttribute(Labels.U(), text);
			}
		}

		/// <summary>
		/// Deletes the attribute only if present; the next GetOrCreateDocumentGuid call then
		/// creates a new GUID.
		/// </summary>
		public static void RemoveDocumentGuid(this Document d)
		{
			if ((object)d == null)
			{
				return;
			}
			if (d.GetAttributes().HaveAttribute(Labels.U()))
			{
				d.GetAttributes().DeleteAttribute(Labels.U());
			}
		}

		/// <summary>
		/// Returns a lazy sequence: names are tested only when it is enumerated. The null check and
		/// the Regex constructor run at call time, so a null document or an invalid pattern throws
		/// immediately.
		/// </summary>
		public static IEnumerable<Model3DObjectGroup> FindModel3DGroupsByPattern(this Document d, string e)
		{
			DocumentExtensions.RegexNameFilter filter = new DocumentExtensions.RegexNameFilter();
			if ((object)d == null)
			{
				throw new ArgumentNullException(Labels.u());
			}
			ICollection<Model3DObjectGroup> model3DObjectGroups = Document3D.GetModel3DObjectGroups(d);
			filter.pattern = new Regex(e);
			return model3DObjectGroups.Where(new Func<Model3DObjectGroup, bool>(filter.MatchesPattern));
		}

		/// <summary>
		/// Returns the first group whose Name equals e, or null when the document or its group
		/// collection is null or nothing matches.
		/// </summary>
		public static Model3DObjectGroup FindModel3DGroupByName(this Document d, string e)
		{
			DocumentExtensions.NameFilter filter = new DocumentExtensions.NameFilter();
			filter.name = e;
			if ((object)d == null)
			{
				return null;
			}
			ICollection<Model3DObjectGroup> model3DObjectGroups = Document3D.GetModel3DObjectGroups(d);
			if (model3DObjectGroups == null)
			{
				return null;
			}
			return model3DObjectGroups.FirstOrDefault(new Func<Model3DObjectGroup, bool>(filter.MatchesName));
		}

		/// <summary>
		/// Gives the variable's TextValue, or the Labels.c() value when no variable named e exists.
		/// </summary>
		public static string GetVariableText(this Document d, string e)
		{
			Variable variable = d.FindVariable(e);
			if ((object)variable != null)
			{
				return variable.TextValue;
			}
			return Labels.c();
		}

		public static bool HasVariable(this Document d, string e)
		{
			return (object)d.FindVariable(e) != null;
		}

		/// <summary>
		/// A missing variable gives 0.0, the same as a real zero; call HasVariable first when the
		/// two must be told apart.
		/// </summary>
		public static double GetVariableReal(this Document d, string e)
		{
			Variable variable = d.FindVariable(e);
			if ((object)variable != null)
			{
				return variable.RealValue;
			}
			return 0.0;
		}

		/// <summary>
		/// The cast truncates toward zero, e.g. 2.9 gives 2 and -2.9 gives -2; a missing variable
		/// also gives 0.
		/// </summary>
		public static int GetVariableInt(this Document d, string e)
		{
			Variable variable = d.FindVariable(e);
			if ((object)variable != null)
			{
				return (int)variable.RealValue;
			}
			return 0;
		}

		/// <summary>
		/// Gives the object's base point, or null when e is null or the lookup yields no Object3D.
		/// </summary>
		public static ModelPoint3D GetObjectPoint(this Document d, ObjectId e)
		{
			if (e == null)
			{
				return null;
			}
			Object3D object3D = d.GetObjectById(e) as Object3D;
			if ((object)object3D == null)
			{
				return null;
			}
			return object3D.GetBasePoint();
		}

		/// <summary>
		/// Uses the first LCS whose DisplayName is the origin name. Otherwise it builds a PointsLCS
		/// on the origin node's point and names it so that later calls find it.
		/// </summary>
		public static LCS GetOrCreateOriginLcs(this Document d)
		{
			// The predicate delegate is built on first use and kept in a static field for later
			// calls.
			LCS lcs = Document3D.GetLCSs(d).FirstOrDefault(DocumentExtensions.ObjectNamePredicates.lcsPredicateCache ?? (DocumentExtensions.ObjectNamePredicates.lcsPredicateCache = new Func<LCS, bool>(DocumentExtensions.ObjectNamePredicates.Instance.IsOriginLcs)));
			if ((object)lcs == null)
			{
				Node3D node3D = d.GetOrCreateOriginNode();
				PointsLCS pointsLCS = new PointsLCS(d);
				pointsLCS.PointToOrigin = node3D.Geometry.Point;
				pointsLCS.Name = Labels.V();
				pointsLCS.Regenerate(true);
				return pointsLCS;
			}
			return lcs;
		}

		/// <summary>
		/// Uses the first node whose DisplayName is the origin-node name, else creates a coordinate
		/// node at X = Y = Z = 0 and regenerates it.
		/// </summary>
		private static Node3D GetOrCreateOriginNode(this Document d)
		{
			Node3D node3D = Document3D.GetNodes3D(d).FirstOrDefault(DocumentExtensions.ObjectNamePredicates.nodePredicateCache ?? (DocumentExtensions.ObjectNamePredicates.nodePredicateCache = new Func<Node3D, bool>(DocumentExtensions.ObjectNamePredicates.Instance.IsOriginNode)));
			if ((object)node3D == null)
			{
				CoordinateNode3D coordinateNode3D = new CoordinateNode3D(d);
				coordinateNode3D.X = new Parameter(0);
				coordinateNode3D.Y = new Parameter(0);
				coordinateNode3D.Z = new Parameter(0);
				coordinateNode3D.Regenerate(false);
				return coordinateNode3D;
			}
			return node3D;
		}

		/// <summary>
		/// Singleton holding the origin name tests; callers fill the two delegate caches lazily
		/// with ??, so a concurrent first call at worst builds an equivalent extra delegate.
		/// </summary>
		[Serializable]
		private sealed class ObjectNamePredicates
		{
			public static readonly DocumentExtensions.ObjectNamePredicates Instance = new DocumentExtensions.ObjectNamePredicates();

			public static Func<LCS, bool> lcsPredicateCache;

			public static Func<Node3D, bool> nodePredicateCache;

			internal bool IsOriginLcs(LCS d)
			{
				return d.DisplayName == Labels.V();
			}

			internal bool IsOriginNode(Node3D d)
			{
				return d.DisplayName == Labels.aM();
			}
		}

		/// <summary>
		/// Carries the compiled regex into the Where predicate; Regex.IsMatch throws
		/// ArgumentNullException if a group's Name is null.
		/// </summary>
		private sealed class RegexNameFilter
		{
			internal bool MatchesPattern(Model3DObjectGroup d)
			{
				return this.pattern.IsMatch(d.Name);
			}

			public Regex pattern;
		}

		/// <summary>
		/// Carries the name into FirstOrDefault; string == compares ordinally, case-sensitive, and
		/// two nulls count as equal.
		/// </summary>
		private sealed class NameFilter
		{
			internal bool MatchesName(Model3DObjectGroup d)
			{
				return d.Name == this.name;
			}

			public string name;
		}
	}
}
