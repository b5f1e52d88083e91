using System.Collections.Generic;

namespace OctaneUI
{
    /// <summary>
    /// Exporter object for triangle meshes.
    /// </summary>
    internal class Mesh
    {
        /// <summary>
        /// Keys are the raw input positions, so identical points are stored once; the stored value
        /// is the converted point, not the key.
        /// </summary>
        private Dictionary<OctaneFloat3, int> _vertexIndex = new Dictionary<OctaneFloat3, int>();
        /// <summary>
        /// One entry per input point in arrival order, giving that point's index into _vertices;
        /// AddFacets looks facet values up here.
        /// </summary>
        private List<int> _vertexIndexMap = new List<int>();
        private List<OctaneFloat3> _vertices = new List<OctaneFloat3>();

        private Dictionary<OctaneFloat3, int> _normalIndex = new Dictionary<OctaneFloat3, int>();
        private List<int> _normalIndexMap = new List<int>();
        private List<OctaneFloat3> _normals = new List<OctaneFloat3>();

        private Dictionary<OctaneFloat2, int> _uvwIndex = new Dictionary<OctaneFloat2, int>();
        private List<int> _uvwIndexMap = new List<int>();
        /// <summary>
        /// UVs are deduplicated as 2D pairs but stored as 3D values with W set to zero.
        /// </summary>
        private List<OctaneFloat3> _uvws = new List<OctaneFloat3>();

        /// <summary>
        /// These stay null until AddFacets runs, so Apply needs AddFacets first.
        /// </summary>
        private int[] _vertexIndices;
        private int[] _normalIndices;
        private int[] _uvwIndices;

        /// <summary>
        /// Renderer to Octane scale factor
        /// </summary>
        private const float OCTANE_SCALE_FACTOR = 0.0254f;

        /// <summary>
        /// Counts of distinct values after deduplication, not of input points.
        /// </summary>
        public int VertexCount => _vertices.Count;
        public int NormalCount => _normals.Count;
        public int UvwCount => _uvws.Count;

        /// <summary>
        /// Add an array of vertex points. Vertices are indexed and mapped.
        /// </summary>
        /// <param name="vertices">The array of vertex points</param>
        internal void AddVertices(float[] vertices)
        {
            // Reads the array as packed X,Y,Z triples; a length that is not a multiple of three
            // throws on the last partial triple.
            for (int i = 0; i < vertices.Length; i += 3)
            {
                var vertex = new OctaneFloat3(vertices[i], vertices[i + 1], vertices[i + 2]);

                if (!_vertexIndex.TryGetValue(vertex, out var index))
                {
                    // New indices are dense and follow first appearance, e.g. points A, B, A give
                    // map entries 0, 1, 0.
                    index = _vertexIndex.Count;

                    // map and scale from Y-up right-handed to Z-up right-handed
                    _vertices.Add(new OctaneFloat3(-vertex.X * OCTANE_SCALE_FACTOR, vertex.Z * OCTANE_SCALE_FACTOR, vertex.Y * OCTANE_SCALE_FACTOR));
                    _vertexIndex.Add(vertex, index);
                }

                // Every input point gets a map entry, duplicates included, so the map length
                // matches the number of input triples.
                _vertexIndexMap.Add(index);
            }
        }

        /// <summary>
        /// Add an array of normal vectors. Normals are indexed and mapped.
        /// </summary>
        /// <param name="normals">The array of normal vectors</param>
        internal void AddNormals(float[] normals)
        {
            // Same packed-triple layout and deduplication as AddVertices; normals are swizzled but
            // not scaled, so their length is unchanged.
            for (int i = 0; i < normals.Length; i += 3)
            {
                var normal = new OctaneFloat3(normals[i], normals[i + 1], normals[i + 2]);

                if (!_normalIndex.TryGetValue(normal, out var index))
                {
                    index = _normalIndex.Count;

                    // map Y-up right-handed to Z-up right-handed
                    _normals.Add(new OctaneFloat3(-normal.X, normal.Z, normal.Y));
                    _normalIndex.Add(normal, index);
                }

                _normalIndexMap.Add(index);
            }
        }

        /// <summary>
        /// Add an array of texture coordinates. UVWs are indexed and mapped.
        /// </summary>
        /// <param name="uvws">The array of texture coordinates</param>
        internal void AddUvws(float[] uvws)
        {
            // Reads packed U,V pairs; an odd length throws on the last element.
            for (int i = 0; i < uvws.Length; i += 2)
            {
                var uvw = new OctaneFloat2(uvws[i], uvws[i + 1]);

                if (!_uvwIndex.TryGetValue(uvw, out var index))
                {
                    index = _uvwIndex.Count;
                    _uvws.Add(new OctaneFloat3(uvw.X, uvw.Y, 0));
                    _uvwIndex.Add(uvw, index);
                }

                _uvwIndexMap.Add(index);
            }
        }

        /// <summary>
        /// Add the facet indices to define the triangles based on added vertex, normal and uvw indices
        /// </summary>
        /// <param name="facets">The list of vertex indices</param>
        internal void AddFacets(int[] facets)
        {
            // Each facet value is a position in the input stream, used for vertex, normal and UV
            // alike, so all three streams need one entry per facet corner.
            _vertexIndices = new int[facets.Length];
            _normalIndices = new int[facets.Length];
            _uvwIndices = new int[facets.Length];

            // Calling this again replaces earlier facets rather than adding to them, while the
            // vertex, normal and UV lists keep growing across calls.
            for (int i = 0; i < facets.Length; i++)
            {
                // Throws if a facet value exceeds the number of points added so far, e.g. facet 5
                // after only 3 vertices.
                _vertexIndices[i] = _vertexIndexMap[facets[i]];
                _normalIndices[i] = _normalIndexMap[facets[i]];
                _uvwIndices[i] = _uvwIndexMap[facets[i]];
            }
        }

        /// <summary>
        /// Apply all data to a node
        /// </summary>
        /// <param name="meshNode">The Octane Mesh node</param>
        internal void Apply(OctaneNode meshNode)
        {
            // populate the mesh node
            meshNode.Set(AttributeId.A_VERTICES, _vertices.ToArray(), false);
            // Arrays are copied with ToArray, so the node gets a snapshot of the current lists.
            meshNode.Set(AttributeId.A_NORMALS, _normals.ToArray(), false);
            meshNode.Set(AttributeId.A_UVWS, _uvws.ToArray(), false);
            meshNode.Set(AttributeId.A_POLY_VERTEX_INDICES, _vertexIndices, false);
            meshNode.Set(AttributeId.A_POLY_NORMAL_INDICES, _normalIndices, false);
            meshNode.Set(AttributeId.A_POLY_UVW_INDICES, _uvwIndices, false);
        }
    }
}
