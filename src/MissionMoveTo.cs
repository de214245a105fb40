/// <summary>
/// 更改目的地信息
/// </summary>
public struct MissionMoveTo
{
	/// <summary>
	/// The point id is kept apart from missionData, so the two can be set independently.
	/// </summary>
	public int nPosIndex;						//地图上的点ID
	public MissionPoint missionData;	//任务点信息
};
