/*
 * Exposes one native node graph to managed code, passing queries, searches, copies and window
 * actions to OctanePlugin. Calls that yield a single handle wrap it in a new OctaneNode,
 * OctaneItem, OctaneNodeGraph or NodeGraphInfo when it is non-zero and return null otherwise.
 * Collection queries first create an empty native array, let the native graph fill it, and then
 * convert it with GetItemArray or GetNodeArray, helpers defined on a base class.
 */
using System;
using System.Runtime.InteropServices;

namespace OctaneUI
{
    internal class OctaneNodeGraph : OctaneItem
    {
        internal OctaneNodeGraph(IntPtr graph) : base(graph)
        {
        }

        static internal OctaneNodeGraph Create(NodeGraphType type, OctaneNodeGraph ownerGraph)
        {
            // ownerGraph is dereferenced before the native call, so a null owner throws; a zero
            // handle becomes null.
            IntPtr handle = OctanePlugin.ApiNodeGraph_Create(type, ownerGraph.IntPtr);
            return (handle != IntPtr.Zero) ? new OctaneNodeGraph(handle) : null;
        }

        internal NodeGraphInfo Info()
        {
            IntPtr handle = OctanePlugin.ApiNodeGraph_Info(IntPtr);
            // The info struct is copied out of native memory during this call and wrapped in
            // NodeGraphInfo.
            return (handle != IntPtr.Zero) ? new NodeGraphInfo((OctanePlugin.ApiNodeGraphInfo) Marshal.PtrToStructure(handle, typeof(OctanePlugin.ApiNodeGraphInfo))) : null;
        }

        internal NodeGraphType Type { get { return OctanePlugin.ApiNodeGraph_Type(this.IntPtr); } }

        internal OctaneItem[] GetOwnedItems()
        {
            // The native array is created first and filled in place by the graph call, and
            // GetItemArray then builds the managed array from it, so these three steps must stay
            // in this order.
            IntPtr itemArrayHandle = OctanePlugin.ApiItemArray_Create();
            OctanePlugin.ApiNodeGraph_GetOwnedItems(this.IntPtr, itemArrayHandle);
            return GetItemArray(itemArrayHandle);
        }

        internal OctaneNode[] GetInputNodes()
        {
            // Starts from an item array but converts it with GetNodeArray, so the result is typed
            // as OctaneNode[].
            IntPtr itemArrayHandle = OctanePlugin.ApiItemArray_Create();
            OctanePlugin.ApiNodeGraph_GetInputNodes(this.IntPtr, itemArrayHandle);
            return GetNodeArray(itemArrayHandle);
        }

        internal OctaneNode[] GetOutputNodes()
        {
            IntPtr itemArrayHandle = OctanePlugin.ApiItemArray_Create();
            OctanePlugin.ApiNodeGraph_GetOutputNodes(this.IntPtr, itemArrayHandle);
            return GetNodeArray(itemArrayHandle);
        }

        internal OctaneNode[] FindNodes(NodeType type, bool recurse = false)
        {
            // Unlike the other collection queries, this one creates its array with
            // ApiNodeArray_Create; recurse is forwarded and defaults to false.
            IntPtr nodeArrayHandle = OctanePlugin.ApiNodeArray_Create();
            OctanePlugin.ApiNodeGraph_FindNodes(this.IntPtr, type, nodeArrayHandle, recurse);
            return GetNodeArray(nodeArrayHandle);
        }

        internal OctaneNode FindFirstNode(NodeType type)
        {
            IntPtr handle = OctanePlugin.ApiNodeGraph_FindFirstNode(this.IntPtr, type);
            return (handle != IntPtr.Zero) ? new OctaneNode(handle) : null;
        }

        internal OctaneNode FindFirstOutputNode(NodePinType pinType)
        {
            IntPtr handle = OctanePlugin.ApiNodeGraph_FindFirstOutputNode(this.IntPtr, pinType);
            return (handle != IntPtr.Zero) ? new OctaneNode(handle) : null;
        }

        internal OctaneItem[] FindItemsByName(String name, bool recurse = false)
        {
            // Keeps the same create, fill and convert order as GetOwnedItems, with the name and
            // the recurse flag passed through.
            IntPtr itemArrayHandle = OctanePlugin.ApiItemArray_Create();
            OctanePlugin.ApiNodeGraph_FindItemsByName(this.IntPtr, name, itemArrayHandle, recurse);
            return GetItemArray(itemArrayHandle);
        }

        internal void Recenter(OctaneFloat2 center)
        {
            // center is passed by value, unlike the struct setters on OctaneNode, which use ref.
            OctanePlugin.ApiNodeGraph_Recenter(this.IntPtr, center);
        }

        internal void Clear()
        {
            OctanePlugin.ApiNodeGraph_Clear(this.IntPtr);
        }

        internal void CopyFrom(OctaneNodeGraph source)
        {
            // Zero pointers and a zero UIntPtr are passed for the optional arguments, so no item
            // lists go along with the graph copy.
            OctanePlugin.ApiNodeGraph_CopyFrom(this.IntPtr, source.IntPtr, IntPtr.Zero, UIntPtr.Zero, IntPtr.Zero);
        }

        internal void CopyFrom(OctaneNodeGraph source, OctaneItem[] origItems, out OctaneItem[] copiedItems)
        {
            OctanePlugin.ApiNodeGraph_CopyFrom(this.IntPtr, source.IntPtr, IntPtr.Zero, UIntPtr.Zero, IntPtr.Zero);
            copiedItems = null;
        }

        internal OctaneItem CopyFrom(OctaneItem sourceItem)
        {
            IntPtr handle = OctanePlugin.ApiNodeGraph_CopyFrom(this.IntPtr, sourceItem.IntPtr);
            // sourceItem is dereferenced, so null throws; the copy comes back as a plain
            // OctaneItem, or as null.
            return (handle != IntPtr.Zero) ? new OctaneItem(handle) : null;
        }

        internal OctaneItem CopyItemTree(OctaneItem rootItem)
        {
            IntPtr handle = OctanePlugin.ApiNodeGraph_CopyItemTree(this.IntPtr, rootItem.IntPtr);
            return (handle != IntPtr.Zero) ? new OctaneItem(handle) : null;
        }

        internal OctaneItem[] CopyFrom(OctaneItem[] sourceItems)
        {
            return null;
        }

        internal OctaneItem[] CopyFrom(OctaneItem[] sourceItems, out OctaneItem[] sourceItemCopies)
        {
            sourceItemCopies = null;
            return null;
        }

        internal OctaneItem[] CopyFrom(OctaneItem[] sourceItems, OctaneItem[] origItems, out OctaneItem[] sourceItemCopies, out OctaneItem[] origItemCopies)
        {
            sourceItemCopies = null;
            origItemCopies = null;
            return null;
        }

        internal OctaneNodeGraph GroupItems(OctaneItem[] items, bool sendUpdateEnded)
        {
            return null;
        }

        internal void Ungroup(bool sendUpdateEnded, out OctaneItem[] ungroupedItems)
        {
            ungroupedItems = null;
        }

        internal void ShowWindow()
        {
            OctanePlugin.ApiNodeGraph_ShowWindow(this.IntPtr);
        }

        internal void Unfold(bool recursive = false) {
            // recursive defaults to false and is forwarded unchanged.
            OctanePlugin.ApiNodeGraph_Unfold(this.IntPtr, recursive);
        }
    }
}
