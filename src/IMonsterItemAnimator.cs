/// <summary>
/// Adds a move-to-tile animation for monster items to the combine-item animator contract.
/// </summary>
public interface IMonsterItemAnimator : ICombineItemAnimator {
		void PlayMoveToNewPlaceAnimation(int _tileX, int _tileY);
}
