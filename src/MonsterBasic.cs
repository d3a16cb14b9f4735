/*
 * Base for walk and jump monsters. Each subclass overrides movement, stuck checks go to the
 * assigned helper, and TurnToGrave replaces the monster with the item named by
 * meta.nextLevelCombinType.
 */
using UnityEngine;
using System.Collections.Generic;

public class MonsterBasic : CombineItem {

	protected MonsterAnimatorBasic mMonsterAnimator
	{
		get{
			return animator as MonsterAnimatorBasic;
		}
	}

	public IIsStuckCalculateHelper helper;

	public virtual bool TryToMove(){
		return false;
	}

	public virtual bool isStuck(int checkTimeID){
		return helper.isStuck(tileX,tileY,checkTimeID);
	}

	public CombineItem TurnToGrave ()
	{
		// The grave is created on tileX/tileY after Destroy; Unity defers the destruction to the
		// end of the frame, so those fields are still readable.
		MetaCombinItem graveMeta = MetaManger.instance.GetMetaCombineItem(meta.nextLevelCombinType, false);
		CleanTileReference();
		Destroy(gameObject);
		
		return CombineItemFactory.CreateNewItemWithoutAnimation(graveMeta,tileX,tileY);
	}

	public override void CleanTileReference ()
	{
		// The check is an exact type match, so a subclass of WalkMonster or JumpMonster falls into
		// the error branch.
		if (GetType() == typeof(WalkMonster))
		{
			DataManger.instance.allMoveMonsterList.Remove(this);
		}else if (GetType() == typeof(JumpMonster))
		{
			DataManger.instance.allJumpMonsterList.Remove(this);
		}else{
			Debug.LogErrorFormat("Call TurnToGave to remove self from dataManger, but self type not MoveMonster or JumpMonster, self type is :{0} ",GetType());
		}
		base.CleanTileReference();
	}
}
