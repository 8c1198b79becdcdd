using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace GeometryLib
{
    [System.Serializable]
    public class SerializableMeshInfo
    {
        //the mesh's vertexes, triangles, uvs, normals and colors as flat arrays
        public float[] vertices;
        public int[] triangles;
        public float[] uv;
        public float[] uv2;
        public float[] normals;
        public float[] colors;
    }

    //only lets the mesh info type be read from a mesh file
    internal sealed class MeshInfoBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            // Only the mesh info type is allowed, so any other type named in the file stops
            // deserialization here.
            if (typeName == typeof(SerializableMeshInfo).FullName)
                return typeof(SerializableMeshInfo);

            throw new SerializationException("Unexpected type in mesh file: " + typeName);
        }
    }

    public class _3DOBj
    {
        public static SerializableMeshInfo MeshUndump(string pathName)
        {

            //check that the given file exists, otherwise bail
            if (!File.Exists(pathName))
                return null;

            //set the format for a readable .mesh file
            BinaryFormatter bf = new BinaryFormatter();
            bf.Binder = new MeshInfoBinder();
            //set the read specifics for the mesh file
            using FileStream file = new FileStream(pathName, FileMode.Open, FileAccess.Read);
            
            //read the file in bytes using the SerializableMeshInfo, defined as a class above
            SerializableMeshInfo myMesh = (SerializableMeshInfo)bf.Deserialize(file);
            //close the file
            file.Close();

            List<string> serializablepoints = new List<string>();

            // Vertices are flat x,y,z triples; a trailing one or two floats that do not form a
            // full triple are skipped, so six floats give two points.
            for (int a = 0; a <= myMesh.vertices.Length - 3; a = a + 3)
            {
                // ToString uses the invariant culture, so the decimal separator is a point.
                serializablepoints.Add(myMesh.vertices[a].ToString(CultureInfo.InvariantCulture) + "," + myMesh.vertices[a + 1].ToString(CultureInfo.InvariantCulture) + "," + myMesh.vertices[a + 2].ToString(CultureInfo.InvariantCulture));

            }

            // Distinct keeps the first occurrence of each text, so shared vertices are written
            // once and file order follows the mesh.
            File.WriteAllLines(Path.ChangeExtension(pathName, null) + "_vertices.v", serializablepoints.Distinct().ToArray());
            serializablepoints.Clear();
            for (int a = 0; a <= myMesh.vertices.Length - 3; a = a + 3)
            {
                // The footprint keeps x and z and drops y, so points differing only in height
                // collapse into one line.
                serializablepoints.Add(myMesh.vertices[a].ToString(CultureInfo.InvariantCulture) + "," + myMesh.vertices[a + 2].ToString(CultureInfo.InvariantCulture));
            }
            File.WriteAllLines(Path.ChangeExtension(pathName, null) + "_footprint.v", serializablepoints.Distinct().ToArray());


            return myMesh;
        }
    }
}
