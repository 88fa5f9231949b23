/*
 * Represents one pipe connection in a manhole inspection and checks rules that depend on the
 * owning inspection or on other fields in the same record. The static field table covers per-field
 * types and ranges. RunAdditionalValidations reads both the typed fields and the raw JSON, because
 * level-2 requirements name fields such as Material that are not held as fields here.
 * NormalizeCodes should run before validation so that Direction is compared in uppercase.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace EvteVik
{
	public class MACPConnection
	{
		/// <summary>
		/// Names that must appear in the connection JSON when the inspection level is 2, each
		/// reported separately when absent.
		/// </summary>
		public static readonly List<string> RequiredFieldsForLevel2 = new List<string> { "Rim_To_Invert", "Material", "Shape", "Height", "Pipe_Condition", "Pipe_Seal_Condition", "Pipe_Type" };
		
		/// <summary>
		/// For Width, the custom check passes when Shape is absent, when Width is present, or when
		/// Shape is 'C' in any case. For example, Shape 'R' without a Width fails with
		/// MISSING_REQUIRED_VALUE.
		/// </summary>
		public static readonly List<ValidationField> Fields = new List<ValidationField>
		{
			new ValidationField("ConnectionID", "ConnectionID", "ConnectionID", FieldType.Id, Required.Yes),
			new ValidationField("InspectionID", "InspectionID", "InspectionID", FieldType.Id, Required.Yes),
			new ValidationField("Pipe_Number", "Numero de tubería", "Numéro de conduite", FieldType.Integer, Required.Yes),
			new ValidationField("Clock_Position", "posición de reloj", "Position horaire", FieldType.Integer, Required.Yes, minValue: 1M, maxValue: 12M),
			new ValidationField("Rim_To_Invert", "Borde a la inversión", "Distance cadre/radier", FieldType.Decimal, Required.No, maxValue: 999.999M),
			new ValidationField ("Direction", "dirección", "Sens de la conduite", FieldType.String, Required.Yes, predefinedValues: Constants.MACPPipeDirectionCodes),
			new ValidationField("Material", "material", "Matériau", FieldType.String, Required.No, predefinedValues: Constants.PACPMaterialCodes),
			new ValidationField("Shape", "forma", "Forme", FieldType.String, Required.No, predefinedValues: Constants.PipeShapeCodes),
			new ValidationField("Height", "altura", "Hauteur (diamètre)", FieldType.Integer, Required.No, maxValue: 99999M),
			new ValidationField("Width", "ancho", "Largeur", FieldType.Integer, Required.No, maxValue: 99999M, customValidation: new CustomValidation(o => !o.Has("Shape") || o.Has("Width") || o.Value<string>("Shape")?.ToUpper() == "C", "MISSING_REQUIRED_VALUE", "is required when Shape is not circular")),
			new ValidationField("Pipe_Condition", "condición de la tubería", "État de la conduite", FieldType.String, Required.No, predefinedValues: Constants.MACPPipeSealCodes),
			new ValidationField("Pipe_Seal_Condition", "condición del sello de la tubería", "État de la garniture", FieldType.String, Required.No, predefinedValues: Constants.MACPPipeSealCodes),
			new ValidationField("Pipe_Type", "tipo de tubería", "Type de conduite", FieldType.String, Required.No, predefinedValues: Constants.MACPPipeTypeCodes),
			new ValidationField("StructureID", "numero de estructura", "Numéro de la section de conduite", FieldType.String, Required.No, stringMaxLength: 64),
			new ValidationField("Pipe_Comments", "comentarios de la tubería", "Commentaires", FieldType.String, Required.No, stringMaxLength: 255),
		};
		
		public string ConnectionID;
		public string InspectionID;
		public string Pipe_Condition;
		public decimal? Rim_To_Invert;
		public int? Pipe_Number;
		public int? Clock_Position;
		public string Direction;

		/// <summary>
		/// Owning inspection; when it is null, the level and unit-dependent checks below are
		/// skipped.
		/// </summary>
		public MACPInspection Inspection;

		public void NormalizeCodes()
		{
			Pipe_Condition = Pipe_Condition?.ToUpper();
			Direction = Direction?.ToUpper();
		}

		public void RunAdditionalValidations(JObject connectionJson, ValidationOutput output)
		{
			// The null-conditional comparison makes a missing inspection count as not level 2.
			if (Inspection?.InspectionLevel == 2)
			{
				foreach (var field in RequiredFieldsForLevel2)
				{
					// Presence is tested on the raw JSON, because most of these names have no
					// matching field in this class.
					if (!connectionJson.Has(field))
					{
						output.AddError("MACP_Connections", ConnectionID, field, connectionJson[field]?.Value<string>(), "MISSING_REQUIRED_VALUE", $"{field} is required when inspection level is {Inspection.InspectionLevel}.");
					}
				}
			}
			
			if (Inspection != null && Rim_To_Invert != null)
			{
				// The fourth element of decimal.GetBits holds the scale in bits 16 to 23, so the
				// shift and mask give the number of stored decimal places. Trailing zeros count,
				// so 12.3450 has scale 4 and fails the imperial limit of 3.
				var numDecimals = (byte)(decimal.GetBits(Rim_To_Invert.Value)[3] >> 16 & 0x7F);
				
				if (Inspection.IsImperial && numDecimals > 3)
				{
					output.AddError("MACP_Connections", ConnectionID, "Rim_To_Invert", Rim_To_Invert.ToString(), "INVALID_VALUE", "Rim_To_Invert must not have over 3 decimals when using imperial units.");
				}
				else if (!Inspection.IsImperial && numDecimals > 2)
				{
					output.AddError("MACP_Connections", ConnectionID, "Rim_To_Invert", Rim_To_Invert.ToString(), "INVALID_VALUE", "Rim_To_Invert must not have over 2 decimals when using metric units.");
				}
			}
			
			// A null Clock_Position or Direction does not equal 6 or 'O', so it is reported as
			// well, with the null Clock_Position shown as an empty string.
			if (Pipe_Number == 1)
			{
				if (Clock_Position != 6)
				{
					output.AddError("MACP_Connections", ConnectionID, "Clock_Position", Clock_Position.ToString(), "INVALID_VALUE", "Clock_Position must be 6 when Pipe_Number is 1.");
				}

				if (Direction != "O")
				{
					output.AddError("MACP_Connections", ConnectionID, "Direction", Direction, "INVALID_VALUE", "Direction must be 'O' when Pipe_Number is 1.");
				}
			}
		}
	}
}
