/*
 * Paint screen panel whose behaviour all comes from its GuiALRORIO base.
 */
using UnityEngine;

public class P_PaintScreen : GuiALRORIO<P_PaintScreen>
{

}
