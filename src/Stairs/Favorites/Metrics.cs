/*
 * Holds a flat set of counts, sizes, flags and text values. Each value is a plain get/set property
 * with no validation and nothing derived from it.
 */
namespace Stairs.Favorites
{
  using System;

  public class Metrics
  {
    /// <summary>
    /// There is no constructor, so the numeric fields start at 0, the flags at false and the
    /// strings at null.
    /// </summary>
    private int count;
    private int total;
    private int offset;
    private int length;
    private int width;
    private int height;
    private int depth;
    private int weight;
    private Boolean enabled;
    private Boolean visible;
    private string title;
    private string label;
    private string caption;

    /// <summary>
    /// No setter checks range or sign, so a negative count or width is stored as given.
    /// </summary>
    public int Count
    {
        get { return this.count; }
        set { this.count = value; }
    }

    /// <summary>
    /// Total is not tied to Count here, so nothing keeps Count at or below Total.
    /// </summary>
    public int Total
    {
        get { return this.total; }
        set { this.total = value; }
    }

    public int Offset
    {
        get { return this.offset; }
        set { this.offset = value; }
    }

    public int Length
    {
        get { return this.length; }
        set { this.length = value; }
    }

    public int Width
    {
        get { return this.width; }
        set { this.width = value; }
    }

    public int Height
    {
        get { return this.height; }
        set { this.height = value; }
    }

    public int Depth
    {
        get { return this.depth; }
        set { this.depth = value; }
    }

    public int Weight
    {
        get { return this.weight; }
        set { this.weight = value; }
    }

    /// <summary>
    /// Boolean is System.Boolean, the same type as bool.
    /// </summary>
    public Boolean Enabled
    {
        get { return this.enabled; }
        set { this.enabled = value; }
    }

    public Boolean Visible
    {
        get { return this.visible; }
        set { this.visible = value; }
    }

    /// <summary>
    /// Title, Label and Caption stay null until set, so readers must handle null.
    /// </summary>
    public string Title
    {
        get { return this.title; }
        set { this.title = value; }
    }

    public string Label
    {
        get { return this.label; }
        set { this.label = value; }
    }

    public string Caption
    {
        get { return this.caption; }
        set { this.caption = value; }
    }
  }
}
