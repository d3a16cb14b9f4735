/*
 * Holds message key constants, each equal to its own name.
 */
using UnityEngine;

public class I18N 
{
    public const string MSG_Restart = "MSG_Restart";
    public const string MSG_Quit = "MSG_Quit";

}
