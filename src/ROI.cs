using System.Globalization;

namespace GeometryLib
{
    public class ROI
    {
        public string roistring = "";

        //we need a constructor before we can get the roi string
        public ROI(float[] lats, float[] lngs, string name)
        {

            //each point is written as "lat lng", points are separated by commas
            for (int a = 0; a < lats.Length; a++)
            {
                // lngs is indexed by lats, so it must be at least as long as lats.
                roistring += lats[a].ToString(CultureInfo.InvariantCulture) + " " + lngs[a].ToString(CultureInfo.InvariantCulture);

                // No comma after the last point; empty arrays leave the string empty.
                if (a != lats.Length - 1)
                {
                    roistring += ",";
                }
            }
        }
        public string getString()
        {
            return roistring;
        }
    }
}
