/*
 * Builds small meshes from four points, the last repeating the second. Repeated positions, normals
 * and uvws must be stored once, with the facet indices remapped, and a facet index past the points
 * added must throw. A mesh applied to an engine node must add one mesh and its triangles to memory
 * usage until Reset clears the counts.
 */
using System;
using System.Reflection;
using Xunit;

namespace OctaneUI.Tests
{
    public class MeshTests
    {
        /// <summary>
        /// Four xyz points; the fourth equals the second, (1, 0, 0).
        /// </summary>
        static readonly float[] Points = { 0, 0, 0, 1, 0, 0, 0, 1, 0, 1, 0, 0 };

        static Mesh Triangles(int[] facets)
        {
            var mesh = new Mesh();
            mesh.AddVertices(Points);
            mesh.AddNormals(new float[] { 0, 1, 0, 0, 1, 0, 0, 1, 0, 0, 1, 0 });
            mesh.AddUvws(new float[] { 0, 0, 1, 0, 0, 1, 1, 0 });
            mesh.AddFacets(facets);
            return mesh;
        }

        [Fact]
        public void ARepeatedPointIsStoredOnceAndFacetsMapThroughIt()
        {
            // Two triangles, 0 1 2 and 3 2 0, where point 3 repeats point 1.
            var mesh = Triangles(new[] { 0, 1, 2, 3, 2, 0 });

            Assert.Equal(3, mesh.VertexCount);
            // All four normals are (0, 1, 0), so one is kept. The uv pairs repeat (1, 0), which
            // leaves three.
            Assert.Equal(1, mesh.NormalCount);
            Assert.Equal(3, mesh.UvwCount);
            var indices = (int[])typeof(Mesh).GetField("_vertexIndices", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(mesh);
            // Index 3 now maps to 1, the slot of the equal point.
            Assert.Equal(new[] { 0, 1, 2, 1, 2, 0 }, indices);
        }

        [Fact]
        public void AFacetPastThePointsAddedThrows()
        {
            var mesh = new Mesh();
            mesh.AddVertices(Points);
            mesh.AddNormals(Points);
            mesh.AddUvws(new float[] { 0, 0, 1, 0, 0, 1, 1, 0 });

            // Only four points were added, so index 4 is out of range.
            Assert.Throws<ArgumentOutOfRangeException>(() => mesh.AddFacets(new[] { 0, 1, 4 }));
        }

        [Fact]
        public void AnAppliedMeshShowsInMemoryUsageUntilReset()
        {
            Engine.Start();
            var memory = new MemoryUsageViewModel();
            memory.Update();
            uint meshes = memory.MeshCount;
            uint triangles = memory.TriangleCount;

            var node = OctaneNode.Create(NodeType.NT_GEO_MESH, OctaneProjectManager.RootNodeGraph());
            Triangles(new[] { 0, 1, 2, 3, 2, 0 }).Apply(node);
            memory.Update();

            Assert.Equal(meshes + 1, memory.MeshCount);
            // Six indices in threes make two triangles.
            Assert.Equal(triangles + 2, memory.TriangleCount);
            Assert.True(memory.PercentUsed > 0);

            memory.Reset();
            Assert.Equal(0u, memory.MeshCount);
            Assert.Equal(0u, memory.TriangleCount);
            Assert.Equal(0f, memory.PercentUsed);
            node.Destroy();
        }
    }
}
