/*
 * Builds colored Eyeshot meshes of a pipe from per-slice radius profiles. BuildMeshes first turns
 * each slice into a ring of vertices: it places the ring at its distance along Y, shifts it in Z
 * by the average inclination, and colors each vertex by where its radius falls within the scan's
 * radius scale. It then stitches neighboring rings into triangles, with extra handling when ring
 * sizes differ. The triangles are cut into several meshes once a batch passes the index limit.
 * Every mesh shares the full vertex list, and an error while building vertices comes back as an
 * ErrorMessage instead of an exception.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using TORLATIX.LaserScan.Reporting;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using devDept.Graphics;
using Microsoft.Extensions.Logging;
using ValvaRia.Spirallo2.Services;
using ValvaRia.Spirallo2.ViewModels;

namespace ValvaRia.Spirallo2.Features._3DView;
/// <summary>
/// Responsible for building 3D pipe mesh geometry from LaserData.
/// Uses the color map service for per-vertex colors.
/// </summary>
internal sealed class PipeMeshBuilder
{
    private readonly ILogger? _logger;
    private readonly IColorMapService _colorMap;

    public PipeMeshBuilder(IColorMapService colorMap, ILogger? logger = null)
    {
        // The color map is required, while the logger is optional and only used to record
        // vertex-building failures.
        _colorMap = colorMap ?? throw new ArgumentNullException(nameof(colorMap));
        _logger = logger;
    }

    /// <summary>
    /// Builds <see cref="devDept.Eyeshot.Entities.Mesh"/> objects from the given configuration.
    /// The pipe center line lies along the Y-axis.
    /// </summary>
    public PipeMeshBuildResult BuildMeshes(I3dConfiguration configuration)
    {
        var laserData = configuration.LaserData;
        // A null or empty array yields a result with only ErrorMessage set, so callers must check
        // it before reading Meshes.
        if (laserData == null || laserData.Length == 0)
        {
            return new PipeMeshBuildResult
            {
                ErrorMessage = "No laser data available for 3D rendering."
            };
        }

        // Pipe length in meters
        float pipeLength = laserData[^1].distMM / 1000f - laserData[0].distMM / 1000f;

        int slices = laserData.Length;
        // Ring sizes are kept per slice because the stitching pass derives every vertex index from
        // them.
        var vertsPerSlice = new int[slices];

        var iScan = configuration.scanProperties;
        float startAngle = iScan.StartAngleDEG;
        // The scale limits are converted from mm to metres so they compare directly with the
        // vertex radii r below.
        float minRadius = iScan.MinRadiusScaleMM / 1000f;
        float maxRadius = iScan.MaxRadiusScaleMM / 1000f;
        float startDepth = iScan.StartDepthM;
        float avgIncl = iScan.AvgInclPC;

        // Build all vertices first (LUT-colored)
        List<PipePointRGB> vertices = new List<PipePointRGB>();

        try
        {
            for (int i = 0; i < slices; i++)
            {
                float[] radii = laserData[i].radiiMM;
                vertsPerSlice[i] = radii.Length;
                // Dividing by count minus one makes the last vertex close the ring: with 73 radii
                // the step is 5 degrees, and vertex 72 lands at 450 mod 360 = 90, the same angle
                // as vertex 0, reusing radius 0.
                double deltaDeg = 360.0 / (vertsPerSlice[i] - 1);

                float relLen = laserData[i].distMM / 1000f - laserData[0].distMM / 1000f;
                // The ring centre rises linearly with length, for example avgIncl 2 and relLen 10
                // m lift it by 0.2 m, offset by the start depth.
                float zBase = -startDepth + (avgIncl / 100f) * relLen;

                for (int v = 0; v < radii.Length; v++)
                {
                    float r = (float)(v < radii.Length - 1 ? radii[v] / 1000f : radii[0] / 1000f);
                    // The +90 places vertex 0 at the top of the ring, where cos gives x = 0 and
                    // sin gives z = zBase + r.
                    double degree = (startAngle + deltaDeg * v + 90) % 360;

                    float x = r * (float)Math.Cos(Math.PI / 180.0 * degree);
                    float y = (float)relLen;
                    float z = zBase + r * (float)Math.Sin(Math.PI / 180.0 * degree);

                    // Maps the radius onto 0..1 across the scale, for example min 0.1 m, max 0.2
                    // m, r 0.15 m gives 0.5; a zero-width scale uses the middle color.
                    float t = maxRadius - minRadius != 0
                        ? (r - minRadius) / (maxRadius - minRadius)
                        : 0.5f;
                    Color mapped = _colorMap.InterpolateAt(t);

                    // Angle, step and slice index are stored per vertex so stitching can measure
                    // angular gaps between rings of different sizes.
                    vertices.Add(new PipePointRGB(x, y, z, mapped.R, mapped.G, mapped.B, degree, deltaDeg, i));
                }
            }
        }
        catch (Exception e)
        {
            _logger?.LogError(e, "Error building pipe vertices");
            return new PipeMeshBuildResult
            {
                ErrorMessage = $"Error building pipe geometry: {e.Message}"
            };
        }

        // Determine max vertices per mesh for 16-bit index safety
        const int maxVertsPerMesh = 32767;
        // Total triangle count is two per vertex of every ring except the last, minus two; three
        // rings of 73 give 2*73*2 - 2 = 290. The first batch capacity is capped at 32767.
        ulong trisLeft = (ulong)vertsPerSlice.Take(slices - 1).Sum(s => s * 2) - 2;
        ulong meshQuota = trisLeft > (ulong)maxVertsPerMesh ? (ulong)maxVertsPerMesh : trisLeft;
        trisLeft -= meshQuota;

        var meshes = new List<Mesh>();
        List<SmoothTriangle> triangles = new List<SmoothTriangle>((int)meshQuota);
        // Index of the first vertex of ring i within the shared vertex list, advanced by that
        // ring's size after each pair.
        int sliceVertStart = 0; // cumulative vertex offset for the current slice pair

        for (int i = 0; i < slices - 1; i++)
        {
            int extraTop = 0;
            int extraBottom = 0;

            for (int j = 0; j < vertsPerSlice[i] - 1; j++)
            {
                // A full batch is turned into its own mesh and a new list is started with the
                // remaining quota. Indices stay global because every mesh receives all vertices.
                if (triangles.Count > maxVertsPerMesh - 2)
                {
                    meshes.Add(CreateMesh(vertices, triangles));
                    meshQuota = trisLeft > (ulong)maxVertsPerMesh ? (ulong)maxVertsPerMesh : trisLeft;
                    trisLeft -= meshQuota;
                    triangles = new List<SmoothTriangle>((int)meshQuota);
                }
                else if (i == slices - 2 && j == vertsPerSlice[i] - 1)
                {
                    break;
                }

                bool eopIncrease = false;
                bool boIncrease = false;
                // i1 and i2 are vertices j and j+1 of ring i; i4 and i3 are vertices j and j+1 of
                // ring i+1; i5 and i6 are the last vertices of rings i and i+1.
                int i1 = sliceVertStart + j, i2 = i1 + 1, i3 = i1 + vertsPerSlice[i] + 1,
                    i4 = i3 - 1;
                int i5 = sliceVertStart + vertsPerSlice[i] - 1, i6 = i5 + vertsPerSlice[i + 1];

                if (i5 < i1)
                {
                    continue;
                }

                // When the next ring is smaller, its indices run ahead of the matching angles. The
                // wrapped gap from i2 to i3 is counted in ring i's steps, i3 is pulled back by the
                // largest such count seen on this ring, and it is capped at i6.
                if (i < slices - 1 && vertsPerSlice[i] > vertsPerSlice[i + 1])
                {
                    // These clamps guard only the angle reads, so lookups near the final ring stay
                    // inside the vertex list.
                    int i3Ref = Math.Min(i3, vertices.Count - 1), i4Ref = Math.Min(i4, vertices.Count - 1);
                    double deltaDegA =
                        vertices[i3Ref].Degree < vertices[i2].Degree
                            ? 360 + vertices[i3Ref].Degree - vertices[i2].Degree
                            : vertices[i3Ref].Degree - vertices[i2].Degree;
                    if (deltaDegA > vertices[i2].Delta)
                    {
                        // For example, a 12-degree gap with a 5-degree step gives gapSteps 2, so
                        // i3 moves back two vertices.
                        int gapSteps = (int)(deltaDegA / vertices[i2].Delta);

                        if (gapSteps > extraTop)
                        {
                            extraTop = gapSteps;
                            eopIncrease = true;
                        }

                        i3 -= extraTop;
                    }

                    if (i6 < i3)
                    {
                        i3 = i6;
                    }

                    triangles.Add(new SmoothTriangle(i1, i2, i3));

                    double deltaDegB =
                        vertices[i4Ref].Degree < vertices[i1].Degree
                            ? 360 + vertices[i4Ref].Degree - vertices[i1].Degree
                            : vertices[i4Ref].Degree - vertices[i1].Degree;
                    if (deltaDegB > vertices[i1].Delta)
                    {
                        i4 -= extraTop;

                        // At the ring's last quad, when both pairs are adjacent, the closing
                        // triangle i5, i6, i6-1 replaces the usual second triangle.
                        if (i1 + 1 == i5 && i3 + 1 == i6)
                        {
                            triangles.Add(new SmoothTriangle(i5, i6, i6 - 1));
                        }
                        else if (!eopIncrease && vertices[i3].Slice == i + 1)
                        {
                            triangles.Add(new SmoothTriangle(i1, i3, i4));
                        }
                    }
                    else if (i4 <= i6 && vertices[i3].Slice == vertices[i4].Slice)
                    {
                        triangles.Add(new SmoothTriangle(i1, i3, i4));
                    }
                }
                else if (i != 0 && vertsPerSlice[i] < vertsPerSlice[i + 1])
                {
                    double deltaDegA =
                        vertices[i1].Degree < vertices[i4].Degree
                            ? 360 + vertices[i1].Degree - vertices[i4].Degree
                            : vertices[i1].Degree - vertices[i4].Degree;
                    if (deltaDegA > vertices[i4].Delta)
                    {
                        int gapSteps = (int)(deltaDegA / vertices[i4].Delta);
                        if (gapSteps > extraBottom)
                        {
                            extraBottom = gapSteps;
                            boIncrease = true;
                        }

                        i3 += extraBottom;
                        i4 += extraBottom;
                    }

                    triangles.Add(new SmoothTriangle(i1, i2, i3));
                    triangles.Add(new SmoothTriangle(i1, i3, i4));
                    if (boIncrease)
                    {
                        triangles.Add(new SmoothTriangle(i1, i3 - 1, i4 - 1));
                    }

                    if (i1 + 1 == i5)
                    {
                        triangles.Add(new SmoothTriangle(i1 + 1, i3 + 1, i4 + 1));
                    }
                }
                else
                {
                    // With equal ring sizes, and for a larger next ring on the first pair, each
                    // quad splits into two triangles sharing the diagonal i1 to i3.
                    triangles.Add(new SmoothTriangle(i1, i2, i3));
                    triangles.Add(new SmoothTriangle(i1, i3, i4));
                }
            }

            sliceVertStart += vertsPerSlice[i];
        }

        // The final batch is added unconditionally, so the result always holds at least one mesh.
        meshes.Add(CreateMesh(vertices, triangles));

        return new PipeMeshBuildResult
        {
            Meshes = meshes,
            PipeLengthM = pipeLength
        };
    }

    private static Mesh CreateMesh(List<PipePointRGB> vertices, List<SmoothTriangle> triangles)
    {
        Mesh mesh = new Mesh(Mesh.natureType.MulticolorSmooth, Mesh.edgeStyleType.None);
        // The triangles index positions in the full list, so each mesh gets an array of every
        // vertex rather than just its own.
        devDept.Geometry.Point3D[] vertexArray =
            vertices.ToArray();
        mesh.Vertices = vertexArray;
        devDept.Geometry.IndexTriangle[] triangleArray = triangles.ToArray();
        mesh.Triangles = triangleArray;
        return mesh;
    }
}
