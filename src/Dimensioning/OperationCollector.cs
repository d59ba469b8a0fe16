/*
 * Collects the operations a source 3D operation is built from, then uses that set to find which
 * one the mouse cursor's ray hits first in a 3D view. Reset must run before Apply, Compute or
 * Contains return anything, because until then the list is empty. Reset walks the operation tree
 * from the source and gathers unique operations, compared by ObjectId. Compute casts a ray from
 * the cursor through the view and intersects it with every face of each candidate's solid bodies.
 * It keeps only the nearest forward hit. Align tests just the source's own geometry against a
 * given axis.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using App.Config;
using App.Dialogs;
using TFlex;
using TFlex.Model;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace Dimensioning
{
  /// <summary>
  ///   Сборочная единица.
  /// </summary>
  public class OperationCollector : IModelBuilder
  {
    /// <summary>
    /// Null makes Assign and Reset return without doing anything.
    /// </summary>
    private Operation source = null;

    private LCS coordinates = null;

    /// <summary>
    /// Reset replaces this list as a whole, and Apply and Contains read it.
    /// </summary>
    private List<Operation> operations = new List<Operation>();

    private OperationBounds bounds = null;

    /// <summary>
    /// Reset sets this from the source body's base operation; it stays null when the source has no
    /// body.
    /// </summary>
    private Operation baseOperation = null;

    public Operation GetBaseOperation()
    {
      return baseOperation;
    }

    public OperationBounds SourceItem()
    {
      return bounds;
    }

    public Visibility Placement()
    {
      return Visibility.Visible;
    }

    public Operation CurrentOperation()
    {
      return source;
    }

    public ModelTopol ModelTopology()
    {
      return null;
    }

    public LCS Coordinates()
    {
      return coordinates;
    }

    public Operation[] GetOperations()
    {
      // Returns a copy, so callers cannot change the collected list.
      return operations.ToArray();
    }

    public OperationCollector(Operation operation)
    {
      source = operation;
    }

    /// <summary>
    ///   Назначить ЛСК.
    /// </summary>
    /// <param name="lcs"></param>
    public void Assign(LCS lcs)
    {
      if (source != null)
      {
        OperationBounds created = new OperationBounds(source, lcs);
        // Validate runs before the field is assigned, so if it throws, bounds keeps its previous
        // value.
        created.Validate();
        bounds = created;
      }
    }

    /// <summary>
    ///   Рассчитать данные.
    /// </summary>
    public void Reset()
    {
      // Any exception during collection is swallowed. Since operations is assigned only at the
      // end, a failed run leaves the previous list in place.
      try
      {
        if (source == null)
        {
          return;
        }

        List<Operation> collected = new List<Operation>();

        if (source.Body != null)
        {
          baseOperation = source.Body.BaseOperation;

          // The base operation is listed first, unless it is the source itself.
          if (baseOperation.ObjectId != source.ObjectId)
          {
            collected.Add(baseOperation);
          }
        }

        CollectOperations(source, collected);

        operations = collected;
      }
      catch (Exception) { }
    }

    /// <summary>
    ///   Конечная геометрия: создать список операций.
    /// </summary>
    /// <param name="operation"></param>
    /// <param name="result"></param>
    private void CollectOperations(Operation operation, List<Operation> result)
    {
      // Dispatches on the operation's type. Array, boolean, cut, separation, hole, symmetry and
      // shell operations yield child operands. Fragment3D, Sweep, Extrusion and Rotation are added
      // themselves, unless an entry with the same ObjectId is already there. The checks run in
      // order, so the first matching type wins.
      List<Operation> children = new List<Operation>();

      if (operation is ArrayOperation)
      {
        children = GetArrayOperands(operation);
      }
      else if (operation is BooleanOperation)
      {
        children = GetBooleanOperands(operation);
      }
      else if (operation is CutOperation)
      {
        children = GetCutOperands(operation);
      }
      else if (operation is Separation)
      {
        children = GetSeparationSource(operation);
      }
      else if (operation is Hole)
      {
        children = GetHoleParents(operation);
      }
      else if (operation is SymmetryOperation2)
      {
        children = GetSymmetryOperands(operation);
      }
      else if (operation is Fragment3D)
      {
        if (!(result.Find(x => operation.ObjectId == x.ObjectId) != null))
        {
          result.Add(operation);
        }
      }
      else if (operation is Sweep)
      {
        if (!(result.Find(x => operation.ObjectId == x.ObjectId) != null))
        {
          result.Add(operation);
        }
      }
      else if (operation is Extrusion)
      {
        if (!(result.Find(x => operation.ObjectId == x.ObjectId) != null))
        {
          result.Add(operation);
        }
      }
      else if (operation is Shell)
      {
        // A shell's children include the shell itself, which gets added through the child loop
        // below. When it is then recursed into, this check finds it already present and stops. For
        // example, shell S with parent extrusion E gives children [E, S]: E is added and recursed,
        // then S is added and its recursion ends here.
        if (!(result.Find(x => operation.ObjectId == x.ObjectId) != null))
        {
          children = GetShellOperands(operation);
        }
      }
      else if (operation is Rotation)
      {
        if (!(result.Find(x => operation.ObjectId == x.ObjectId) != null))
        {
          result.Add(operation);
        }
      }
      else if (operation.GetType() == typeof(Operation))
      {
        if (operation.Parents != null)
        {
          for (int index = 0; index < operation.Parents.Count(); index++)
          {
            if (operation.Parents.ElementAt(index).Object is Operation)
            {
              ModelObject parent = operation.Parents.ElementAt(index).Object;
              CollectOperations(parent as Operation, result);
            }
          }
        }
      }

      if (children.Count > 0)
      {
        // Each child is added before its recursive call, so the duplicate checks deeper in the
        // tree already see it. This stops repeated or circular references from being walked twice.
        children.ForEach(x =>
        {
          if (result.Find(y => x.ObjectId == y.ObjectId) == null)
          {
            result.Add(x);
            CollectOperations(x, result);
          }
        });
      }
    }

    private List<Operation> GetArrayOperands(Operation operation)
    {
      List<Operation> result = new List<Operation>();

      ArrayOperation array = operation as ArrayOperation;

      if (array != null)
      {
        // Only array members whose GroupType is one of the listed values are kept; members of any
        // other group type are skipped.
        for (int index = 0; index < array.Operations.Count; index++)
        {
          if (array.Operations[index].GroupType == ObjectType.Operation3D)
          {
            result.Add(array.Operations[index]);
          }
          else if (array.Operations[index].GroupType == ObjectType.Bend)
          {
            result.Add(array.Operations[index]);
          }
          else if (array.Operations[index].GroupType == ObjectType.BoundsExtrusion2)
          {
            result.Add(array.Operations[index]);
          }
          else if (array.Operations[index].GroupType == (ObjectType)214)
          {
            result.Add(array.Operations[index]);
          }
          else if (array.Operations[index].GroupType == (ObjectType)194)
          {
            result.Add(array.Operations[index]);
          }
          else if (array.Operations[index].GroupType == (ObjectType)204)
          {
            result.Add(array.Operations[index]);
          }
        }
      }

      return result;
    }

    private List<Operation> GetBooleanOperands(Operation operation)
    {
      List<Operation> result = new List<Operation>();

      BooleanOperation boolean = operation as BooleanOperation;

      // Only the first operand set of the boolean operation is collected.
      for (int index = 0; index < boolean.FirstOperands.Count; index++)
      {
        BooleanOperation.OperandsArray.Operand operand = boolean.FirstOperands[index];
        result.Add(operand.Operation);
      }

      return result;
    }

    private List<Operation> GetCutOperands(Operation operation)
    {
      List<Operation> result = new List<Operation>();

      CutOperation cut = operation as CutOperation;
      if (cut.Operation != null)
      {
        result.Add(cut.Operation);
      }

      return result;
    }

    private List<Operation> GetHoleParents(Operation operation)
    {
      List<Operation> result = new List<Operation>();

      Hole hole = operation as Hole;
      // Only parents that are operations are kept; other parent objects are skipped.
      foreach (ParentObject parent in hole.Parents)
      {
        if (parent.Object is Operation)
        {
          ModelObject parentObject = parent.Object;
          result.Add(parentObject as Operation);
        }
      }
      return result;
    }

    private List<Operation> GetSymmetryOperands(Operation operation)
    {
      List<Operation> result = new List<Operation>();

      SymmetryOperation2 symmetry = operation as SymmetryOperation2;
      if (symmetry != null)
      {
        foreach (ModelObject item in symmetry.Operations)
        {
          if (item is Operation)
          {
            result.Add(item as Operation);
          }
        }
      }
      return result;
    }

    private List<Operation> GetSeparationSource(Operation operation)
    {
      List<Operation> result = new List<Operation>();

      Separation separation = operation as Separation;
      if (separation.Source != null)
      {
        result.Add(separation.Source);
      }
      return result;
    }

    private List<Operation> GetShellOperands(Operation operation)
    {
      List<Operation> result = new List<Operation>();

      Shell shell = operation as Shell;
      foreach (ParentObject parent in shell.Parents)
      {
        if (parent.Object is Operation)
        {
          ModelObject parentObject = parent.Object;
          result.Add(parentObject as Operation);
        }
      }

      // The shell itself is appended last, after its operation parents.
      result.Add(shell);

      return result;
    }

    /// <summary>
    ///   Получить операции.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="result"></param>
    public void Apply<T>(List<T> result) where T : Operation
    {
      // Filters the list from the last Reset by type T. Matches are appended to the caller's list
      // without clearing it, in collection order.
      foreach (Operation operation in operations)
      {
        if (operation is T)
        {
          result.Add((T)operation);
        }
      }
    }

    /// <summary>
    ///   Пересечь луч с геометрией.
    /// </summary>
    /// <param name="document"></param>
    /// <param name="result"></param>
    /// <param name="point"></param>
    /// <param name="view"></param>
    public void Compute<T>(Document document, List<T> result, out Point3D point, View3D view) where T : Operation
    {
      // If nothing is hit, point stays null and result is left unchanged.
      point = null;

      List<Triple<double, Point3D, T>> hits = new List<Triple<double, Point3D, T>>();

      List<T> candidates = new List<T>();
      this.Apply(candidates);
      if (candidates.Count > 0)
      {
        FloatVector origin = new FloatVector();
        FloatVector direction = new FloatVector();
        // The ray comes from the current screen cursor position, converted to the view's client
        // coordinates, so the result depends on where the mouse is at the moment of the call.
        int cursorX = Cursor.Position.X;
        int cursorY = Cursor.Position.Y;
        System.Drawing.Point clientPoint = view.PointToClient(new System.Drawing.Point(cursorX, cursorY));
        // If the view cannot produce a ray for that point, no hits are gathered and the method
        // returns with no result.
        if (view.PointToRay(clientPoint.X, clientPoint.Y, ref origin, ref direction))
        {
          Axis ray = new Axis(new Point3D(origin.x, origin.y, origin.z), new Direction(direction.x, direction.y, direction.z));
          ray.Direction = ray.Direction.NormalizedVector();
          foreach (T candidate in candidates)
          {
            foreach (ModelBody body in candidate.Geometry.Solid)
            {
              foreach (ModelFace face in body.Faces)
              {
                if (face.CreateReference() != null)
                {
                  ModelTopol topol = face.CreateReference().Topol;
                  FaceCurveIntersectionData intersection = (topol as ModelFace).IntersectCurve(new LineCurve(ray), double.MinValue, double.MaxValue);
                  if (intersection != null)
                  {
                    if (intersection.Intersections != null)
                    {
                      if (intersection.Intersections.Count() > 0)
                      {
                        for (int index = 0; index < intersection.Intersections.Count(); index++)
                        {
                          // Only strictly positive curve parameters are kept, which drops hits at
                          // or behind the ray's start.
                          if (intersection.Intersections.ElementAt(index).ParametersOnCurve > 0)
                          {
                            Point3D hitPoint = new Point3D(intersection.Intersections.ElementAt(index).IntersectionPoint);
                            hits.Add(new Triple<double, Point3D, T>(intersection.Intersections.ElementAt(index).ParametersOnCurve, hitPoint, candidate));
                          }
                        }
                      }
                    }
                  }
                }
              }
            }
          }
        }
      }
      // Sorting by ascending parameter puts the hit nearest along the ray first. For example, with
      // hits at parameters 12.5 and 4.0, the point at 4.0 and its operation are returned. Only
      // that one operation is added, even if several were hit.
      hits.Sort((left, right) => left.First.CompareTo(right.First));
      if (hits.Count > 0)
      {
        point = hits[0].Second;
        result.Add(hits[0].Third);
      }
    }

    /// <summary>
    ///   Коллизия линии и геометрии (есть ли пересечения).
    /// </summary>
    /// <param name="axis"></param>
    /// <param name="document"></param>
    /// <returns></returns>
    public bool Align(Axis axis, Document document)
    {
      bool found = false;

      // Only the source's own solid geometry is tested, not the collected operations. Any
      // intersection counts, whatever its side along the axis.
      foreach (ModelBody body in source.Geometry.Solid)
      {
        // The inner break leaves only the face loop, so this check stops the body loop once a hit
        // is found.
        if (found)
        {
          break;
        }

        foreach (ModelFace face in body.Faces)
        {
          if (face.CreateReference() != null)
          {
            ModelTopol topol = face.CreateReference().Topol;
            FaceCurveIntersectionData intersection = (topol as ModelFace).IntersectCurve(new LineCurve(axis), double.MinValue, double.MaxValue);
            if (intersection != null)
            {
              if (intersection.Intersections != null)
              {
                if (intersection.Intersections.Count() > 0)
                {
                  found = true;
                  break;
                }
              }
            }
          }
        }
      }

      return found;
    }

    /// <summary>
    ///   Есть ли операция в списке.
    /// </summary>
    /// <param name="objectId"></param>
    /// <returns></returns>
    public bool Contains(ObjectId objectId)
    {
      bool found = false;

      // Linear scan by ObjectId over the list built by the last Reset; it returns false before any
      // Reset.
      foreach (Operation operation in operations)
      {
        if (operation.ObjectId == objectId)
        {
          found = true;
          break;
        }
      }

      return found;
    }
  }
}
