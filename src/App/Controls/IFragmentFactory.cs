/*
 * Declares the set of ways a 3D fragment can be created in a document: between two nodes, along a
 * direction, from a file link, at a point, in an LCS, from a single node, or between two points
 * with optional offsets.
 */
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace App.Controls
{
	public interface IFragmentFactory
	{
		/// <summary>
		/// The node and point overloads carry useFileName and insertVariables flags, both
		/// defaulting to false, beside the fileName and variables text those flags govern.
		/// </summary>
		Fragment3D CreateFragment(Document document, Node3D startNode, Node3D endNode, bool useFileName = false, string fileName = "", bool insertVariables = false, string variables = "");
		Fragment3D CreateFragmentAlongDirection(Document document, Node3D startNode, Node3D endNode, Fragment3D fragment, ModelDirection direction, bool useFileName = false, string fileName = "", bool insertVariables = false, string variables = "");
		Fragment3D CreateFragmentFromFile(Document document, Node3D startNode, Node3D endNode, ModelDirection direction, FileLink fileLink = null, bool useFileName = false, string fileName = "", bool insertVariables = false, string variables = "");
		Fragment3D CreateFragmentAtPoint(Document document, Node3D startNode, Node3D endNode, ModelPoint3D point, FileLink fileLink = null, bool useFileName = false, string fileName = "", bool insertVariables = false, string variables = "");
		/// <summary>
		/// The LCS and single-node overloads take fileName and variables without a useFileName
		/// flag; only insertVariables is kept.
		/// </summary>
		Fragment3D CreateFragmentInLcs(Document document, LCS lcs, string fileName = "", bool insertVariables = false, string variables = "");
		Fragment3D CreateNamedFragmentInLcs(Document document, LCS lcs, string name, string fileName = "", bool insertVariables = false, string variables = "");
		Fragment3D CreateNamedFragmentInLcsAlt(Document document, LCS lcs, string name, string fileName = "", bool insertVariables = false, string variables = "");
		Fragment3D CreateFragmentFromNode(Document document, Node3D node, string name, string fileName = "", bool insertVariables = false, string variables = "");
		Fragment3D CreateFragmentBetweenPoints(Document document, ModelPoint3D startPoint, ModelPoint3D endPoint, ModelDirection direction, bool alignToDirection, string fileName = "", bool insertVariables = false, string variables = "");
		/// <summary>
		/// The offsets are integers per axis, each defaulting to 0, and alignToDirection defaults
		/// to true here while CreateFragmentBetweenPoints requires it.
		/// </summary>
		Fragment3D CreateFragmentWithOffsets(Document document, ModelPoint3D startPoint, ModelPoint3D endPoint, ModelDirection direction, bool alignToDirection = true, int offsetX = 0, int offsetY = 0, int offsetZ = 0, string fileName = "", bool insertVariables = false, string variables = "");
	}
}
