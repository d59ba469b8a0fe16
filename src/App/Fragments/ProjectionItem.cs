/*
 * Represents one operation to be drawn as a projection, together with its FragmentInfo and the
 * sizes of its bounds in a given LCS. Create fills the item from the operation, and
 * CreateProjection turns it into an element projection on a page. The implicit conversion to
 * ObjectSnapshot feeds the comparisons in FragmentGrouper. Clone copies the values and the
 * FragmentInfo but shares the operation and LCS objects.
 */
using App.Controls;
using App.Dialogs;
using App.Model.Processing;
using Dialogs;
using Dimensioning;
using Localization2;
using ResourceStrings = Localization2.ResourceStrings;

namespace App.Fragments
{
  [System.Reflection.Obfuscation(Exclude = false)]
  public class ProjectionItem : IProjectionFactory
  {
    private string title;
    private string category;
    private double volume;
    private double surfaceArea;
    private double score;
    private double weight;
    private uint order;
    private string tag;
    private double cost;
    private string name;
    private bool isVisible;
    private FragmentInfo info;
    private TFlex.Model.Model3D.Operation operation;
    private TFlex.Model.Model3D.LCS lcs;

    public string Title() => this.title;

    public string Category() => this.category;

    public double Volume() => this.volume;

    public double SurfaceArea() => this.surfaceArea;

    public double Weight() => this.weight;

    public uint Order() => this.order;

    public FragmentInfo Info() => this.info;

    public string Tag() => this.tag;

    public void SetTag(string value) => this.tag = value;

    public double Cost() => this.cost;

    public double Score() => this.score;

    public string Name() => this.name;

    public bool IsVisible() => this.isVisible;

    private ProjectionItem()
    {
    }

    /// <summary>
    /// With a null operation, only info, order and the null operation are stored; the other fields
    /// keep their defaults, so isVisible is false whatever was passed.
    /// </summary>
    public static ProjectionItem Create(
      TFlex.Model.Model3D.Operation operation,
      FragmentInfo info,
      bool useTopOperation,
      TFlex.Model.Model3D.LCS lcs,
      bool isVisible,
      uint order)
    {
      ProjectionItem item = new ProjectionItem();
      item.info = info;
      if (operation != null)
      {
        item.name = operation.Name;
        item.isVisible = isVisible;
        // title is set only for Fragment3D operations; any other operation leaves it null.
        if (operation is TFlex.Model.Model3D.Fragment3D fragment)
          item.title = OperationGrouper.GetFragmentCategory(fragment);
        // The top operation is measured only when useTopOperation is true and one exists, as in
        // FragmentInfo.FromFragment.
        OperationCollector collector = !useTopOperation ? new OperationCollector(operation) : (operation.TopOperation == null ? new OperationCollector(operation) : new OperationCollector(operation.TopOperation));
        ((IModelBuilder) collector).Assign(lcs);
        item.lcs = lcs;
        Dimensioning.OperationBounds bounds = ((IModelBuilder) collector).SourceItem();
        // From the bounds in the given LCS, volume takes the local width, weight the height and
        // surfaceArea the local height; with no bounds, all three stay 0.
        if (bounds != null)
        {
          item.volume = bounds.GetLocalWidth();
          item.weight = bounds.GetHeight();
          item.surfaceArea = bounds.GetLocalHeight();
        }
        // cost and score stay 0 when the operation has no such real property.
        double? realProperty = operation.GetRealProperty(ResourceStrings.LookupString4382());
        if (realProperty.HasValue)
          item.cost = realProperty.Value;
        double? nullable = operation.GetRealProperty(ResourceStrings.hv());
        if (nullable.HasValue)
          item.score = nullable.Value;
      }
      item.order = order;
      item.operation = operation;
      return item;
    }

    public ProjectionItem Clone() => new ProjectionItem()
    {
      title = this.title,
      category = this.category,
      volume = this.volume,
      surfaceArea = this.surfaceArea,
      weight = this.weight,
      isVisible = this.isVisible,
      cost = this.cost,
      order = this.order,
      info = this.info?.Clone(),
      name = this.name,
      operation = this.operation,
      score = this.score,
      lcs = this.lcs
    };

    /// <summary>
    /// Returns null unless both an operation and an LCS were stored. Otherwise the new projection
    /// is created in document, holds only this item's operation and is placed on page.
    /// </summary>
    public TFlex.Model.Model3D.Projection CreateProjection(
      TFlex.Model.Document document,
      TFlex.Model.Page page,
      global::Dialogs.ProjectionSettings view)
    {
      TFlex.Model.Model3D.ElementProjection elementProjection = (TFlex.Model.Model3D.ElementProjection) null;
      if (this.operation != null && this.lcs != null)
      {
        elementProjection = new TFlex.Model.Model3D.ElementProjection(document);
        ((TFlex.Model.Model3D.Projection) elementProjection).SetViewType((TFlex.Model.Model3D.ProjectionType) 4096);
        ((TFlex.Model.Model3D.SimpleDrawingProjection) elementProjection).AddOperation(this.operation);
        ((TFlex.Model.Model3D.Projection) elementProjection).Page = page;
        // The view plane comes from the stored LCS: akb uses its XY plane, akC its YZ plane and
        // akc its XZ plane. Any other setting leaves the plane as the projection was created.
        switch (view)
        {
          case global::Dialogs.ProjectionSettings.akb:
            ((TFlex.Model.Model3D.NonStandardProjection) elementProjection).ViewPlane = this.lcs.Geometry.PlaneXY;
            break;
          case global::Dialogs.ProjectionSettings.akC:
            ((TFlex.Model.Model3D.NonStandardProjection) elementProjection).ViewPlane = this.lcs.Geometry.PlaneYZ;
            break;
          case global::Dialogs.ProjectionSettings.akc:
            ((TFlex.Model.Model3D.NonStandardProjection) elementProjection).ViewPlane = this.lcs.Geometry.PlaneXZ;
            break;
        }
      }
      return (TFlex.Model.Model3D.Projection) elementProjection;
    }

    /// <summary>
    /// Field names do not line up between the two types; for example, snapshot.density receives the
    /// width and snapshot.width the density. Fields not assigned here, such as scaleZ, limitHigh
    /// and revision, keep the values left by the parameterless ObjectSnapshot constructor.
    /// </summary>
    public static implicit operator ObjectSnapshot(ProjectionItem item)
    {
      ObjectSnapshot snapshot = new ObjectSnapshot();
      // Without a FragmentInfo, none of the item's sizes are copied either, and isSelected is not
      // set here.
      if (item.info != null)
      {
        FragmentInfo info = item.info;
        snapshot.density = info.Width();
        snapshot.rollY2 = info.Mass();
        snapshot.depth = info.Tilt();
        snapshot.aspect = info.Roll();
        snapshot.pitchY2 = info.Height();
        snapshot.rollX = info.Length();
        snapshot.width = info.Density();
        snapshot.height2 = info.Thickness();
        snapshot.limitLow2 = info.Rotation();
        snapshot.ratio2 = info.Clearance();
        snapshot.title = info.Label();
        snapshot.description = info.Code();
        snapshot.category = info.OperationKind();
        snapshot.scaleX = info.MinX();
        snapshot.originZ = info.MaxY();
        snapshot.offsetX2 = info.MinZ();
        snapshot.offsetY = info.MaxX();
        snapshot.offsetZ2 = info.MinY();
        snapshot.code = info.Notes();
        snapshot.name = info.Category();
        snapshot.thickness2 = info.Depth();
        snapshot.pitchX = info.Diameter();
        snapshot.notes = info.Description();
        snapshot.originY = item.SurfaceArea();
        snapshot.originX = item.Weight();
        snapshot.weight2 = item.Volume();
        snapshot.isSelected = true;
      }
      return snapshot;
    }
  }
}
