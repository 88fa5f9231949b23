/*
 * Report options are kept as private fields with their starting values. Each public property
 * returns its field and writes through SetProperty of BindableBase, so views bound to the same
 * ReportSettings instance read and change one shared set of values.
 */
using ValvaRia.Spirallo2.Models;

namespace ValvaRia.Spirallo2.Features.Report;

/// <summary>
/// Report options chosen on the report tab. The defaults match the first choice of each radio
/// group (A4, metres, median) and the printing defaults of the laser-scan report (all images on,
/// 5 % limits).
/// </summary>
public class ReportSettings : BindableBase {
	private bool _pageA4 = true;
	private bool _landscape;
	private bool _unitMM = true;
	private bool _medianAsReferenceLine = true;
	private bool _showImgOvality = true;
	private bool _showImgDiameter = true;
	private bool _showImgCapacity = true;
	/// <summary>
	/// The three limits are percentages, so 5 stands for 5 %. The code puts no range on them, and
	/// any float, negative ones too, can be set.
	/// </summary>
	private float _ovalityLimitPC = 5;
	private float _diameterLimitPC = 5;
	private float _areaLimitPC = 5;
	/// <summary>
	/// Starts at zero, so the vertical axis scale has no offset until one is set.
	/// </summary>
	private float _verticalAxisScaleOffset;

	public bool PageA4 { get => _pageA4; set => SetProperty(ref _pageA4, value); }
	public bool Landscape { get => _landscape; set => SetProperty(ref _landscape, value); }
	public bool UnitMM { get => _unitMM; set => SetProperty(ref _unitMM, value); }
	public bool MedianAsReferenceLine { get => _medianAsReferenceLine; set => SetProperty(ref _medianAsReferenceLine, value); }
	public bool ShowImgOvality { get => _showImgOvality; set => SetProperty(ref _showImgOvality, value); }
	public bool ShowImgDiameter { get => _showImgDiameter; set => SetProperty(ref _showImgDiameter, value); }
	public bool ShowImgCapacity { get => _showImgCapacity; set => SetProperty(ref _showImgCapacity, value); }
	public float OvalityLimitPC { get => _ovalityLimitPC; set => SetProperty(ref _ovalityLimitPC, value); }
	public float DiameterLimitPC { get => _diameterLimitPC; set => SetProperty(ref _diameterLimitPC, value); }
	public float AreaLimitPC { get => _areaLimitPC; set => SetProperty(ref _areaLimitPC, value); }
	public float VerticalAxisScaleOffset { get => _verticalAxisScaleOffset; set => SetProperty(ref _verticalAxisScaleOffset, value); }
}
