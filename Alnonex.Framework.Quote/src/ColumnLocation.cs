/*
 * Holds a span given by a start and a width, and fixes its end at construction as their sum (start
 * 10 and width 25 give end 35); the getters only read these values and nothing changes them
 * afterwards.
 */
namespace Alnonex.Framework.Quote
{
    public class ColumnLocation
    {
        private double start;

        private double width;

        private double end;

        public ColumnLocation(double start, double width)
        {
            this.start = start;
            this.width = width;
            // end is computed once here, so it stays start plus width for the object's whole life.
            this.end = this.start + this.width;
        }



        public double getStart()
        {
            return this.start;
        }

        public double getWidth()
        {
            return this.width;
        }

        public double getEnd()
        {
            return this.end;
        }
    }
}
