/*
 * Prints the ROI string of the latitude/longitude pairs given as arguments, then loads the
 * first-named mesh file and reports its vertex count and the files written beside it.
 */
using System;
using System.Globalization;
using GeometryLib;

//usage: MESHFILE LAT LNG [LAT LNG]...
int pairs = (args.Length - 1) / 2;
float[] lats = new float[pairs];
float[] lngs = new float[pairs];
for (int a = 0; a < pairs; a++)
{
    lats[a] = float.Parse(args[1 + 2 * a], CultureInfo.InvariantCulture);
    lngs[a] = float.Parse(args[2 + 2 * a], CultureInfo.InvariantCulture);
}
Console.WriteLine(new ROI(lats, lngs, "example").getString());

SerializableMeshInfo mesh = _3DOBj.MeshUndump(args[0]);
if (mesh == null)
{
    Console.WriteLine("Mesh file missing: " + args[0]);
    return 1;
}
Console.WriteLine("Read " + mesh.vertices.Length / 3 + " vertices");
// Stripping the extension turns m.v into m, so the names are m_vertices.v and m_footprint.v.
Console.WriteLine("Wrote " + System.IO.Path.ChangeExtension(args[0], null) + "_vertices.v and " + System.IO.Path.ChangeExtension(args[0], null) + "_footprint.v");
return 0;
