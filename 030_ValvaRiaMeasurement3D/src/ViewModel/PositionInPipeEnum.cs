/*
 * Names the camera's position: the lateral connector node, or an upstream or downstream manhole of
 * the section or lateral, in forward, backward and End variants. Unknown is the default value.
 */
namespace ValvaRia.Measurement3D.ViewModel
{
	internal enum PositionInPipeEnum
	{
		Unknown,
		LateralConnectorNode,
		UpstreamManholeOfSectionForward,
		UpstreamManholeOfSectionBackward,
		UpstreamManholeOfSectionBackwardEnd,
		UpstreamManholeOfLateral,
		DownstreamManholeForward,
		DownstreamManholeBackward,
		DownstreamManholeBackwardEnd,
		UpstreamManholeOfSectionForwardEnd,
		DownstreamManholeForwardEnd
	}
}
