/*
 * A debug panel that applies the whole numbers typed into two labels to the player's stamina and
 * coins, and appends each result to an on-screen log that keeps growing for the life of the
 * instance.
 */
using UnityEngine;

public class DebugDialog : DialogBasic
{
    public UILabel staminaChangeValueTF;

    public UILabel coinsChangeValueTF;

    public UILabel logTF;

    private string mLogMsg;

    public void OnClickChangeStaminaBtn()
    {
        // int.Parse throws on empty or non-numeric text, so the field must hold an integer such as
        // -5 or 200.
        PlayerVo.instance.ChangeStamina(int.Parse(staminaChangeValueTF.text));
        Log("Now Stamina is : " + PlayerVo.instance.fastGetStamina);
    }

    public void OnClickChangeCoinsBtn()
    {
        PlayerVo.instance.ChangeCoins(int.Parse(coinsChangeValueTF.text));
        Log("Now Coins is : " + PlayerVo.instance.fastGetCoinsNum);
    }

    public void OnClickShowAdBtn()
    {
    }

    public void OnClickCloseBtn()
    {
        Close();
    }

    private void Log(string _msg)
    {
        mLogMsg += _msg + "\n";
        logTF.text = mLogMsg;
        Debug.Log(_msg);
    }
}
