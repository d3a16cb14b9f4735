/// <summary>
/// 合成的组件的动画监视器
/// 
/// 在合成组件的GameObject下的一个组件. 此组件保持一个从合成组件的动画状态.
/// </summary>
public interface ICombineItemAnimator
{

	/// <summary>
	/// Write-only property, so callers assign the item but cannot read it back through this
	/// interface.
	/// </summary>
	CombineItem target{set;}


	/// <summary>
	/// Takes the target tile coordinates, and StopYoYoAnimation is its counterpart.
	/// </summary>
	void StartYoYoAnimation(int _targetTileX, int _targetTileY);
	void StopYoYoAnimation() ;
	

	void PlayNewByInitAnimation();
	
	void PlayNewByDropAnimation();

	void PlayNewByCombineAnimation();
	

	void PlayDestoryByUseAsCombine(int _targetTileX,int _targetTileY);

	void PlayOpenChestAnimationAndDestory() ;

	void PlayGameOverAnimationAndDestory() ;

	void Dispose() ;

}
