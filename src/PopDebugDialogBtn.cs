/*
 * A debug button that builds 30 items, each with a random in-game meta requested with the argument
 * 150, and opens the game-finish overlay with them.
 */
using System.Collections.Generic;
using UnityEngine;

public class PopDebugDialogBtn : MonoBehaviour
{
    private void OnClick()
    {
        List<CombineItem> _list = new List<CombineItem>();
        for (int k = 0; k < 30; k++)
        {
            CombineItem _item = new CombineItem();
            _item.meta = MetaManger.instance.GetRandomInGameCombineItem(150);
            _list.Add(_item);
        }

        DialogUtils.PopGameOver(_list);
    }
}
