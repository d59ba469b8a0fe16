/*
 * Builds a NameResolver delegate bound to one export context. The delegate looks only at an item's
 * first operation and accepts only extrusion, sweep or profile kinds. It builds that operation's
 * geometry and reports the section standard and a designation. The designation falls back from the
 * section designation to the section name and then to the item label.
 */
using App.ReportEngine;
using D;
using G;
using J;
using TFlex.Model.Model3D;
using TFlex.Model.Model3D.Geometry;

namespace App.Reports {
    public static class CutContextFactory {
        /// <summary>
        /// Each call wraps a new Resolver that captures the context, and the delegate points at
        /// that resolver's TryResolve.
        /// </summary>
        public static NameResolver Create(ExportContext context) {
            return new NameResolver(new Resolver(context).TryResolve);
        }

        /// <summary>CutStockOptimizer's name for Create.</summary>
        public static NameResolver A(ExportContext context) => Create(context);

        private sealed class Resolver {
            private readonly ExportContext _context;

            public Resolver(ExportContext context) {
                _context = context;
            }

            /// <summary>
            /// Returns false and leaves both outputs null when there are no operations, the kind is
            /// not accepted, or no section can be built.
            /// </summary>
            public bool TryResolve(IProductItem item, out string standard, out string designation) {
                standard = null;
                designation = null;
                if (item?.Operations == null || item.Operations.Length == 0) {
                    return false;
                }

                Operation source;
                OperationKind kind = GeometryHelper.GetOperationKind(item.Operations[0], out source, true);
                if (kind != OperationKind.Extrusion && kind != OperationKind.Sweep && kind != OperationKind.Profile) {
                    return false;
                }

                // The geometry is built with no base point.
                BaseGeometry geometry = GeometryHelper.CreateGeometry(item.Operations[0], _context, (BasePoint3D)null);
                if (geometry?.Section == null) {
                    return false;
                }

                // A successful result never carries a null standard, because a missing one becomes
                // an empty string.
                standard = geometry.Section.Standard ?? string.Empty;
                designation = GetDesignation(item, geometry);
                return true;
            }

            /// <summary>
            /// For example, a blank designation with section name "I20" gives "I20". A section with
            /// neither gives the item label, or an empty string.
            /// </summary>
            private static string GetDesignation(IProductItem item, BaseGeometry geometry) {
                if (!string.IsNullOrWhiteSpace(geometry.Section.Designation)) {
                    return geometry.Section.Designation;
                }

                if (!string.IsNullOrWhiteSpace(geometry.Section.Name)) {
                    return geometry.Section.Name;
                }

                return item?.Label ?? string.Empty;
            }
        }
    }
}
