/*
 * An empty panel class; GuiBMB supplies PT for showing it.
 */
using UnityEngine;

public class P_Tutorial : GuiBMB<P_Tutorial>
{
}
