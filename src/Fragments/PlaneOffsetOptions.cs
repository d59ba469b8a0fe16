/*
 * Holds two offsets, both zeroed on construction.
 */
using App.Geometry.Contracts;

namespace Fragments
{
   public class PlaneOffsetOptions : ProcessingOptions
   {
      private double offsetX;
      private double offsetY;


      #region Offsets

      /// <summary>
      /// Engine() reads offsetX, which the Scale(double) overload writes; the parameterless Scale()
      /// reads offsetY, set through SetOffsetY.
      /// </summary>
      public new double Engine()
      {
         return offsetX;
      }
      public new void Scale(double value)
      {
         offsetX = value;
      }
      public new double Scale()
      {
         return offsetY;
      }
      public void SetOffsetY(double value)
      {
         offsetY = value;
      }

      #endregion


      public PlaneOffsetOptions()
      {
         Scale(0.0);
         SetOffsetY(0.0);
      }
   }
}
