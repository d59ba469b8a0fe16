/*
 * Creates T-FLEX 3D coordinate nodes whose X, Y and Z are each driven by a document variable. The
 * constructor builds three ObjectLinks once from the given names and context. CreateNode makes a
 * node, has ApplyExpressions attach one variable per axis built from each link's BuildKey text,
 * and then regenerates the node.
 */
using TFlex.Model;
using TFlex.Model.Model3D;
using Dimensioning;

namespace App.Controls
{
    public class CoordinateNodeBuilder
    {
        private ObjectLink xLink;
        private ObjectLink yLink;
        private ObjectLink zLink;

        public CoordinateNodeBuilder(string setXName, string setYName, string setZName, ModelObject context)
        {
            xLink = new ObjectLink(setXName, context);
            yLink = new ObjectLink(setYName, context);
            zLink = new ObjectLink(setZName, context);
        }

        /// <summary>
        /// The expressions are attached before Regenerate, so the node is regenerated with its
        /// parameters already bound.
        /// </summary>
        public CoordinateNode3D CreateNode(Document document)
        {
            CoordinateNode3D coordinateNode3D = new CoordinateNode3D(document);
            ApplyExpressions(coordinateNode3D);
            coordinateNode3D.Regenerate(true);
            return coordinateNode3D;
        }

        /// <summary>
        /// Every call creates three new Variable objects in the node's document, one per axis, even
        /// when the node already has parameters.
        /// </summary>
        public void ApplyExpressions(CoordinateNode3D node)
        {
            string expression = xLink.BuildKey();
            string expression2 = yLink.BuildKey();
            string expression3 = zLink.BuildKey();
            Variable variable = new Variable(node.Document);
            Variable variable2 = new Variable(node.Document);
            Variable variable3 = new Variable(node.Document);
            variable.Expression = expression;
            variable2.Expression = expression2;
            variable3.Expression = expression3;
            // Each variable is regenerated before it is wrapped in a Parameter and assigned to the
            // node.
            variable.Regenerate(true);
            variable2.Regenerate(true);
            variable3.Regenerate(true);
            node.X = new Parameter(variable);
            node.Y = new Parameter(variable2);
            node.Z = new Parameter(variable3);
        }
    }

}
