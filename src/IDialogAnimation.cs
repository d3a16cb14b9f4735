using System;

/// <summary>
/// 弹出对话框的动力学播放器
/// 
/// 
/// 这个模块主要用来播放弹出对话框的动画.
/// 
/// DialogBasic中会有这个模块的存在
/// </summary>
public interface IDialogAnimation{

	/// <summary>
	/// Write-only, so the dialog is handed in and cannot be read back.
	/// </summary>
	DialogBasic target
	{
		set ;
	}


	/// <summary>
	/// 播放弹出对话框的展现动画
	/// </summary>
	/// <param name="_onShowComplete">在播放结束之后会出发的监听器</param>
	void Show(Action _onShowComplete);



	/// <summary>
	/// 播放对话框的隐藏(小时)动画
	/// </summary>
	/// <param name="_onHideComplete">在播放结束之后会出发的监听器</param>
	void Hide(Action _onHideComplete);



}
