using UnityEngine;

public class DialogBasic : MonoBehaviour
{
	/// <summary>
	/// 检测是否已经经过了初始化
	/// </summary>
	private bool mAlreadyInit = false;

	//动画，需要的模式都可以走这里进行修改
	public IDialogAnimation dialogAnimation;

	#region "生命周期"

	/// <summary>
	/// 管理器控制的初始化入口和弹出入口
	/// </summary>
	public void MangerCallToInitAndShow ()
	{
		// Init runs only on the first show; later shows skip straight to the animation.
		if (!mAlreadyInit) {
			mAlreadyInit = true;
			Init ();
		}

		// With no animation, OnDialogPlayShowAnimationComplete is never called.
		if (dialogAnimation != null) {
			dialogAnimation.Show (OnDialogPlayShowAnimationComplete);
		}
	}

	/// <summary>
	/// 界面初始化方法，仅第一次弹出时调用，如果需要中途新建删除对象，也需要单独写方法
	/// </summary>
	protected virtual void Init ()
	{
	}
	/// <summary>
	/// 界面被隐藏了需要进行的操作
	/// </summary>
	protected virtual void OnHide ()
	{
	}

	/// <summary>
	/// 点击关闭界面按钮的入口
	/// </summary>
	public void Close ()
	{
		// OnHide and removal run only after the hide animation completes, or at once when there is
		// none.
		if (dialogAnimation != null) {
			dialogAnimation.Hide (OnHideAnimationPlayComplete);
		} else {
			OnHideAnimationPlayComplete ();
		}
	}

	/// <summary>
	/// 关闭界面动画播放结束回调
	/// </summary>
	protected void OnHideAnimationPlayComplete ()
	{
		OnHide ();
		DialogManger.instance.RemoveDialog (this);
	}

	/// <summary>
	/// 弹出界面动画播放结束回调
	/// </summary>
	protected virtual void OnDialogPlayShowAnimationComplete ()
	{
	}

	#endregion
}
