/*
 * Declares a delegate type that returns nothing and takes one native pointer argument.
 */
using System;

namespace OctaneUI
{
    delegate void RenderFailureCallback(System.IntPtr userData);
}
