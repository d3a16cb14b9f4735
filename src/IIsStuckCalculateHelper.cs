/// <summary>
/// 定义了一个帮助判断是否需要做类是触发道具卡住计算的帮助接口
/// 每一个怪物物件都有他自己的主动促发复制规则
/// 
/// 简单叙述:判断怪物是否会复制出一个自己
/// </summary>
public interface IIsStuckCalculateHelper {

	/// <summary>
	/// Each implementation applies its own rule for this tile and checkTimeID.
	/// </summary>
	bool isStuck(int _tileX,int _tileY,int checkTimeID);
}
