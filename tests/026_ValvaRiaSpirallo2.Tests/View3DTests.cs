/*
 * Opens MainView as the program does, writes output files for the sample's completed measurement,
 * selects it and switches to the 3D tab. The private Eyeshot design is then read from Pipe3DView
 * by reflection. The checks tie the single mesh to the written cross-sections: pipe length from
 * the viewport grid, vertex and triangle counts from 41 sections of 72 radii, and each vertex
 * colour against the colour map at that vertex's normalised radius.
 */
using System.Reflection;
using System.Windows.Forms;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using DevExpress.XtraTab;
using Microsoft.Extensions.DependencyInjection;
using ValvaRia.Spirallo2.Features;
using ValvaRia.Spirallo2.Models;
using ValvaRia.Spirallo2.Services;
using ValvaRia.Spirallo2.Views;
using Xunit;

namespace ValvaRia.Spirallo2.Tests;

/// <summary>
/// The 3D tab as MainView opens it for the selected processed measurement.
/// </summary>
public class View3DTests
{
	[Fact]
	public void Opening3DTab_BuildsThePipeMeshColouredByRadius()
	{
		SampleProject.Create(StartupTests.DocumentsRoot);
		Mesh[] meshes = [];
		Func<double, System.Drawing.Color>? expected = null;
		double pipeLength = 0;

		StartupTests.RunOnUiThread(() =>
		{
			Assert.True(StartupTests.ConfigureServices());
			StartupTests.Services.GetRequiredService<IValvaRiaLicenseProvider>().Initialize("ValvaRia Spirallo2 - test");
			using var view = StartupTests.Services.GetRequiredService<MainView>();
			view.Show();
			// Local helper that reads a private instance field by name and casts it.
			T Field<T>(object owner, string name) => (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance)!.GetValue(owner)!;
			var list = Field<ListBox>(view, "listBoxMeasurements");
			// The list fills asynchronously after Show.
			StartupTests.PumpUntil(() => list.Items.Count >= 2, TimeSpan.FromSeconds(60));
			var measurement = list.Items.Cast<Measurement>().Single(m => m.Status == MeasurementStatus.Completed);
			VideoTabTests.WriteProcessedMeasurement(measurement);
			list.SelectedItem = measurement;
			Field<XtraTabControl>(view, "tabControlMain").SelectedTabPage = Field<XtraTabPage>(view, "tabPage3DView");

			var pipe = Field<Pipe3DView>(view, "pipe3DView");
			// Waits until the design is ready and holds at least one entity.
			StartupTests.PumpUntil(() => pipe.IsDesignReady && Field<Design>(pipe, "_design").Entities.Count > 0, TimeSpan.FromSeconds(30));
			var design = Field<Design>(pipe, "_design");
			meshes = design.Entities.OfType<Mesh>().ToArray();
			// The pipe runs along Y, so the grid's Y maximum gives its length.
			pipeLength = design.ActiveViewport.Grid.Max.Y;
			var scan = pipe.ViewModel.SceneConfiguration!.scanProperties!;
			var colours = StartupTests.Services.GetRequiredService<IColorMapService>();
			// The radius in metres is turned into millimetres and normalised between the scan's
			// limits. For example, with limits of 100 and 200 mm, 0.15 m maps to 0.5.
			expected = r => colours.InterpolateAt((float)((r * 1000 - scan.MinRadiusScaleMM) / (scan.MaxRadiusScaleMM - scan.MinRadiusScaleMM)));
			view.Close();
		});

		// 41 sections over 2 m, each a ring of the processor's 72 radii (the last vertex closes the seam).
		var mesh = Assert.Single(meshes);
		Assert.Equal(2.0, pipeLength, 3);
		// 41 × 72 = 2952 vertices.
		Assert.Equal(41 * 72, mesh.Vertices.Length);
		// 40 gaps between sections × 71 quads per ring × 2 triangles = 5680.
		Assert.Equal(40 * 71 * 2, mesh.Triangles.Length);
		var points = mesh.Vertices.Cast<PointRGB>().ToArray();
		// The ellipse's radii run from 150 to 165 mm; each vertex takes the colour-map colour of its radius.
		var radii = points.Select(p => Math.Sqrt(p.X * p.X + p.Z * p.Z)).ToArray();
		Assert.Equal(0.165, radii.Max(), 3);
		Assert.Equal(0.15, radii.Min(), 3);
		// Alpha is masked off, so only the RGB parts are compared.
		Assert.All(points.Zip(radii, (p, r) => (p, r)), x => Assert.Equal(expected!(x.r).ToArgb() & 0xFFFFFF, (x.p.R << 16) | (x.p.G << 8) | x.p.B));
		// More than ten distinct colours, so a uniformly coloured mesh fails.
		Assert.True(points.Select(p => (p.R, p.G, p.B)).Distinct().Count() > 10);
	}
}
