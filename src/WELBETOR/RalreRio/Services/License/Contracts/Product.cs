namespace WELBETOR.RalreRio.Services.License.Contracts
{
  using System.Collections.Generic;

  /// <summary>
  /// A licensed product. Its Name must be one of the two allowed names, and none of its Features
  /// may be expired.
  /// </summary>
  public class Product
  {
    public int Number { get; set; }
    public int Modification { get; set; }
    public int Flags { get; set; }
    public int FeaturesCount { get; set; }
    public string Name { get; set; }
    public IEnumerable<Feature> Features { get; set; }
  }
}
