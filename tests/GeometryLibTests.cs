/*
 * Xunit tests that serialize an object with BinaryFormatter into a temp mesh file, pass it to
 * MeshUndump, and check the returned vertices and the _vertices.v and _footprint.v text files
 * written next to it. Several tests set the culture to German, whose decimal comma would show up
 * in the output if the output followed the current culture.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using GeometryLib;
using Xunit;

public class GeometryLibTests
{
    //writes the object to a mesh file in a fresh temp folder whose path holds no ".v"
    static string Dump(object graph, string name = "m.v")
    {
        string path = Path.Combine(Directory.CreateTempSubdirectory("mesh").FullName, name);
        using (FileStream file = File.Create(path))
            new BinaryFormatter().Serialize(file, graph);
        return path;
    }

    [Fact]
    public void RoiStringWritesPointsWithADecimalPoint()
    {
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        Assert.Equal("52.1 4.3,52.2 4.4", new ROI(new float[] { 52.1f, 52.2f }, new float[] { 4.3f, 4.4f }, "x").getString());
    }

    [Fact]
    public void MeshUndumpWritesDistinctVerticesAndFootprint()
    {
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        // Four triples, the first two equal: the vertex file keeps three distinct lines, and the
        // footprint keeps x and z, so 4.5,6,7 and 4.5,9,7 both give 4.5,7 once.
        float[] vertices = { 4.5f, 6, 7, 4.5f, 6, 7, 4.5f, 9, 7, 1, 2, 3 };
        string path = Dump(new SerializableMeshInfo { vertices = vertices });

        Assert.Equal(vertices, _3DOBj.MeshUndump(path).vertices);
        Assert.Equal(new[] { "4.5,6,7", "4.5,9,7", "1,2,3" }, File.ReadAllLines(path.Replace(".v", "_vertices.v")));
        Assert.Equal(new[] { "4.5,7", "1,3" }, File.ReadAllLines(path.Replace(".v", "_footprint.v")));
    }

    [Fact]
    public void MeshUndumpOfAnotherExtensionKeepsTheMeshFile()
    {
        string path = Dump(new SerializableMeshInfo { vertices = new float[] { 1, 2, 3 } }, "m.mesh");
        // Undumping twice shows that the .mesh input survives the first call; the outputs take the
        // name with its extension stripped.
        _3DOBj.MeshUndump(path);
        Assert.Equal(new float[] { 1, 2, 3 }, _3DOBj.MeshUndump(path).vertices);
        Assert.Equal(new[] { "1,2,3" }, File.ReadAllLines(Path.Combine(Path.GetDirectoryName(path), "m_vertices.v")));
    }

    [Fact]
    public void MeshUndumpSkipsTrailingFloats()
    {
        // Five floats make one whole triple; the last two are dropped.
        string path = Dump(new SerializableMeshInfo { vertices = new float[] { 1, 2, 3, 4, 5 } });
        _3DOBj.MeshUndump(path);
        Assert.Equal(new[] { "1,2,3" }, File.ReadAllLines(path.Replace(".v", "_vertices.v")));
        Assert.Equal(new[] { "1,3" }, File.ReadAllLines(path.Replace(".v", "_footprint.v")));
    }

    [Fact]
    public void MeshUndumpOfAMissingPathGivesNullAndWritesNothing()
    {
        string folder = Directory.CreateTempSubdirectory("mesh").FullName;
        Assert.Null(_3DOBj.MeshUndump(Path.Combine(folder, "none.v")));
        Assert.Empty(Directory.GetFiles(folder));
    }

    [Fact]
    public void MeshUndumpRefusesAnyOtherType()
    {
        string path = Dump(new List<float> { 1, 2, 3 });
        // Another serialized type raises an exception instead of returning null.
        Assert.Throws<SerializationException>(() => _3DOBj.MeshUndump(path));
    }
}
