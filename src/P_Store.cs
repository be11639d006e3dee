using UnityEngine;

public class P_Store : GuiALRORIO<P_Store>
{
}
