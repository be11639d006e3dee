using UnityEngine;

/// <summary>
/// Screen class with no members; it takes everything from GuiALRORIO.
/// </summary>
public class P_WheelsScreen : GuiALRORIO<P_WheelsScreen>
{
    

  
}
