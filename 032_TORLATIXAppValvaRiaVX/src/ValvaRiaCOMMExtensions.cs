using System;
using System.Collections.Generic;
using TORLATIX.ValvaRiaCOMM_V4;
using ValvaRia.VideoInterfaces;

namespace TORLATIX.App.ValvaRia.VX
{
	/// <summary>
	/// Calls of the program on the device front that the front does not carry itself.
	/// </summary>
	public static class ValvaRiaCOMMExtensions
	{
		/// <summary>
		/// Hands start parameters to the device: per device, parameter name to value. A name that is
		/// a device value (<see cref="Values"/>) is set on the device; other names are not the
		/// device's and are passed over. Answers the first failing return code, else OK.
		/// </summary>
		public static ReturnCodes SetConfigParametersToDevices(this ValvaRiaCOMM comm, Dictionary<string, Dictionary<string, int>> parameters)
		{
			var result = ReturnCodes.OK;
			if (comm == null || parameters == null)
				return result;
			foreach (var device in parameters)
			{
				foreach (var parameter in device.Value)
				{
					if (!Enum.TryParse(parameter.Key, true, out Values valueId))
						continue;
					var code = comm.SetValue(valueId, parameter.Value);
					if (code != ReturnCodes.OK && result == ReturnCodes.OK)
						result = code;
				}
			}
			return result;
		}
	}
}
