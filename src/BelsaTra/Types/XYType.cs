/*
 * Holds a pair of double coordinates, with getters that round each one to int through
 * Convert.ToInt32, which rounds halves to even (2.5 gives 2).
 */
using System;

namespace BelsaTra.Types
{
    public class XYType
    {
      public XYType(double x, double y)
      {
        this.x = x;
        this.y = y;
      }

      public int intX()
      {
        return Convert.ToInt32(x);
      }

      public int intY()
      {
        return Convert.ToInt32(y);
      }

      public double x;
      public double y;
    }
}
