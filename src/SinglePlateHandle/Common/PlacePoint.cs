/*
 * A corner where evaluate may start a piece; len is the length getMarks compares against.
 */
namespace SinglePlateHandle.Common
{
    public   class PlacePoint
    {
        public double x { get; set; }
        public double y { get; set; }

        public double len { get; set; }




        public PlacePoint(double x, double y)
        {
            this.x = x;
            this.y = y;
        }



    }
}
