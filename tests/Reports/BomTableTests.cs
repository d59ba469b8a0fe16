using System;
using App.Reports;
using App.ReportEngine;
using Xunit;

namespace SteelPlugin.Tests.Reports
{
    /// <summary>
    /// The bill of materials keeps one row per product item, told apart by the item's identifier:
    /// adding an item already listed adds no row, removing takes its row away, and a row shows the
    /// item's texts.
    /// </summary>
    [Collection("AppPaths")]
    public class BomTableTests
    {
        [Fact]
        public void RowsFollowTheItemsIdentifiers()
        {
            var table = new BomTable();
            table.BuildColumns();
            var beam = new Item(Guid.NewGuid(), "B1", "Beam 100");
            var plate = new Item(Guid.NewGuid(), "P1", "Plate 10");

            table.AddItem(beam);
            // A new instance with beam's identifier. Item compares by identifier alone, so the
            // table treats it as beam and adds no row.
            table.AddItem(new Item(beam.Identifier, "B1", "Beam 100"));
            table.AddItem(plate);

            Assert.Equal(2, table.Rows.Count);
            // Cell 1 holds the item's label and cell 0 its title.
            Assert.Equal("B1", table.Rows[0][1]);
            Assert.Equal("Beam 100", table.Rows[0][0]);

            // Removal also matches by identifier, so this fresh instance takes beam's row away.
            // Plate's row stays, still holding the original plate object.
            table.RemoveItem(new Item(beam.Identifier, "B1", "Beam 100"));

            Assert.Equal(1, table.Rows.Count);
            Assert.Same(plate, ((BomRow)table.Rows[0]).Item);
        }

        private sealed class Item : IProductItem
        {
            private readonly Guid id;
            private readonly string label;
            private readonly string title;
            private int index;

            public Item(Guid id, string label, string title)
            {
                this.id = id;
                this.label = label;
                this.title = title;
            }

            public int Index { get => index; set => index = value; }
            public Guid Identifier => id;
            public TFlex.Model.Model3D.MaterialCalculation Transform => null;
            public string Label => label;
            public string Title => title;
            public int Count => 1;
            public TFlex.Model.Model3D.Operation[] Operations => new TFlex.Model.Model3D.Operation[0];
            public IProductItem[] Children => new IProductItem[0];
            public string Comment => string.Empty;
            public string Code { set { } }
            public double Weight => 0;
            public TFlex.Model.Data.ProductStructure.BomValueType GetBomValueType(string name) => TFlex.Model.Data.ProductStructure.BomValueType.Text;
            public string FormatValue(string value) => value;
            public void Refresh() { }
            /// <summary>
            /// Two nulls compare equal here, because both sides give a null Guid?.
            /// </summary>
            public bool Equals(IProductItem x, IProductItem y) => x?.Identifier == y?.Identifier;
            /// <summary>
            /// The hash comes from the identifier so that equal items hash alike; obj must not be
            /// null.
            /// </summary>
            public int GetHashCode(IProductItem obj) => obj.Identifier.GetHashCode();
        }
    }
}
