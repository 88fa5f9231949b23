using System;
using System.IO;
using System.Linq;
using EvteVik;
using Newtonsoft.Json.Linq;

// Validates one PACP inspection with its conditions and prints the findings and the pipe's quick ratings.
// Usage: dotnet run --project examples/EvteVikExample [file.json]   (default: pacp-inspection.json beside the program)
var file = args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "pacp-inspection.json");
var document = JObject.Parse(File.ReadAllText(file));
var output = new ValidationOutput();
var inspection = Inspection.Validate<PACPInspection, PACPCondition>(
    (JObject)document["inspection"], document["conditions"]?.Children<JObject>(), output);

Console.WriteLine(output.IsValid ? "Record is valid." : $"{output.ValidationErrors.Count} error(s):");
foreach (var error in output.ValidationErrors)
{
    Console.WriteLine("  " + error);
}

var rating = new Rating(inspection.Conditions);
rating.CalculateFields();
Console.WriteLine($"Structural quick rating: {rating.STQuickRating}, O&M quick rating: {rating.OMQuickRating}");
return output.IsValid ? 0 : 1;
