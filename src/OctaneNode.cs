/*
 * Exposes one native node to managed code by passing each instance call to an OctanePlugin interop
 * function, with the node's own handle as the first argument. Most operations come in three
 * overloads that address a pin by PinId, by name or by numeric index, and the index forms call the
 * Ix-suffixed native functions. A native call that yields a handle is wrapped in a new OctaneNode,
 * OctaneItem, OctaneNodeGraph, NodeInfo or NodePinInfo when the handle is non-zero, and gives null
 * otherwise. Typed pin values are read through out parameters and written with an evaluate flag
 * that defaults to true.
 */
using System;
using System.Runtime.InteropServices;

namespace OctaneUI
{
    /// <summary>
    /// The class declares no fields of its own beyond what OctaneItem keeps. Every lookup that
    /// returns a node builds a new OctaneNode, so two lookups of the same native node give two
    /// distinct managed objects.
    /// </summary>
    internal class OctaneNode : OctaneItem
    {
        /// <summary>
        /// The constructor makes no check itself; the factory methods in this class call it only
        /// after testing the handle against IntPtr.Zero.
        /// </summary>
        internal OctaneNode(IntPtr node) : base(node)
        {
        }

        // class methods

        static internal OctaneNode Create(NodeType type, OctaneNodeGraph ownerGraph, bool configurePins = true)
        {
            // ownerGraph is dereferenced before the native call, so passing null throws
            // NullReferenceException in managed code. configurePins is forwarded unchanged and
            // defaults to true, and a zero handle reaches the caller as null.
            IntPtr handle = OctanePlugin.ApiNode_Create(type, ownerGraph.IntPtr, configurePins);
            return (handle != IntPtr.Zero) ? new OctaneNode(handle) : null;
        }

        // methods

        internal bool AddDynamicPinForLoading(NodePinType type, String name)
        {
            // Only the native boolean comes back, so false is the sole failure signal; the method
            // adds no checks of its own.
            return OctanePlugin.ApiNode_AddDynamicPinForLoading(this.IntPtr, type, name);
        }

        internal NodeInfo Info()
        {
            IntPtr handle = OctanePlugin.ApiNode_Info(this.IntPtr);
            // Marshal.PtrToStructure copies the native struct into a managed value at this moment,
            // so the NodeInfo is built from a snapshot taken during this call; a zero pointer
            // yields null.
            return (handle != IntPtr.Zero) ? new NodeInfo((OctanePlugin.ApiNodeInfo) Marshal.PtrToStructure(handle, typeof(OctanePlugin.ApiNodeInfo))) : null;
        }

        /// <summary>
        /// Read from native code on each access; nothing is cached on the managed side.
        /// </summary>
        internal NodeType Type { get { return OctanePlugin.ApiNode_Type(this.IntPtr); } }
        internal void ConfigureEmptyPins()
        {
            // Takes no arguments and returns nothing, so the only way to see its effect is to read
            // the pins afterwards, for example through PinCount.
            OctanePlugin.ApiNode_ConfigureEmptyPins(this.IntPtr);
        }

        // pin functions
        internal uint PinCount { get { return OctanePlugin.ApiNode_PinCount(this.IntPtr); } }
        /// <summary>
        /// Each count is a separate native query, so reading PinCount, StaticPinCount and
        /// DynPinCount in turn makes three calls whose values are read at different moments.
        /// </summary>
        internal uint StaticPinCount { get { return OctanePlugin.ApiNode_StaticPinCount(this.IntPtr); } }
        internal uint DynPinCount { get { return OctanePlugin.ApiNode_DynPinCount(this.IntPtr); } }
        internal bool HasPin(PinId pinId) { return OctanePlugin.ApiNode_HasPin(this.IntPtr, pinId); }
        internal bool HasPin(String name) { return OctanePlugin.ApiNode_HasPin(this.IntPtr, name); }
        /// <summary>
        /// The index form calls ApiNode_HasPinIx, while the PinId and name forms share the
        /// overloaded ApiNode_HasPin; the same split holds for the index overloads below.
        /// </summary>
        internal bool HasPin(uint index) { return OctanePlugin.ApiNode_HasPinIx(this.IntPtr, index); }

        /// <summary>
        /// The native call writes foundIndex, but only the returned flag says whether a pin was
        /// found, so test the result before using the index.
        /// </summary>
        internal bool FindPin(PinId id, out uint foundIndex)
        {
            return OctanePlugin.ApiNode_FindPin(IntPtr, id, out foundIndex);
        }

        /// <summary>
        /// The index found here can feed any of the uint overloads, so one name lookup can serve
        /// several later calls.
        /// </summary>
        internal bool FindPin(String name, out uint foundIndex)
        {
            return OctanePlugin.ApiNode_FindPin(IntPtr, name, out foundIndex);
        }

        /// <summary>
        /// The native result is returned as PinId without any check on the value.
        /// </summary>
        internal PinId PinId(String name) { return OctanePlugin.ApiNode_PinId(this.IntPtr, name); }
        /// <summary>
        /// Converts an index to a PinId, so together with FindPin a caller can move between the
        /// three addressing styles.
        /// </summary>
        internal PinId PinId(uint index) { return OctanePlugin.ApiNode_PinIdIx(this.IntPtr, index); }

        internal String PinName(PinId id)
        {
            IntPtr handle = OctanePlugin.ApiNode_PinName(IntPtr, id);
            // The returned char pointer is decoded as ANSI into a new managed string; a zero
            // pointer becomes null rather than an empty string.
            return (handle != IntPtr.Zero) ? Marshal.PtrToStringAnsi(handle) : null;
        }

        internal String PinName(uint index)
        {
            IntPtr handle = OctanePlugin.ApiNode_PinNameIx(IntPtr, index);
            return (handle != IntPtr.Zero) ? Marshal.PtrToStringAnsi(handle) : null;
        }

        /// <summary>
        /// Labels are fetched the same way as names: an ANSI pointer becomes a managed string and a
        /// zero pointer becomes null.
        /// </summary>
        internal String PinLabel(PinId id)
        {
            IntPtr handle = OctanePlugin.ApiNode_PinLabel(IntPtr, id);
            return (handle != IntPtr.Zero) ? Marshal.PtrToStringAnsi(handle) : null;
        }

        internal String PinLabel(String name)
        {
            IntPtr handle = OctanePlugin.ApiNode_PinLabel(IntPtr, name);
            return (handle != IntPtr.Zero) ? Marshal.PtrToStringAnsi(handle) : null;
        }

        internal String PinLabel(uint index)
        {
            IntPtr handle = OctanePlugin.ApiNode_PinLabelIx(IntPtr, index);
            return (handle != IntPtr.Zero) ? Marshal.PtrToStringAnsi(handle) : null;
        }

        /// <summary>
        /// The enum value from native code is passed through unchanged, with no null or sentinel
        /// handling in this wrapper.
        /// </summary>
        internal NodePinType PinType(PinId id) { return OctanePlugin.ApiNode_PinType(IntPtr, id); }
        internal NodePinType PinType(String name) { return OctanePlugin.ApiNode_PinType(IntPtr, name); }
        internal NodePinType PinType(uint index) { return OctanePlugin.ApiNode_PinTypeIx(IntPtr, index); }

        internal NodePinInfo PinInfo(PinId id)
        {
            IntPtr handle = OctanePlugin.ApiNode_PinInfo(IntPtr, id);
            // Like Info, the pin info struct is copied out of native memory during this call and
            // then wrapped; zero gives null.
            return (handle != IntPtr.Zero) ? new NodePinInfo((OctanePlugin.ApiNodePinInfo)Marshal.PtrToStructure(handle, typeof(OctanePlugin.ApiNodePinInfo))) : null;
        }

        internal NodePinInfo PinInfo(String name)
        {
            IntPtr handle = OctanePlugin.ApiNode_PinInfo(IntPtr, name);
            return (handle != IntPtr.Zero) ? new NodePinInfo((OctanePlugin.ApiNodePinInfo)Marshal.PtrToStructure(handle, typeof(OctanePlugin.ApiNodePinInfo))) : null;
        }

        internal NodePinInfo PinInfo(uint index)
        {
            IntPtr handle = OctanePlugin.ApiNode_PinInfoIx(IntPtr, index);
            return (handle != IntPtr.Zero) ? new NodePinInfo((OctanePlugin.ApiNodePinInfo)Marshal.PtrToStructure(handle, typeof(OctanePlugin.ApiNodePinInfo))) : null;
        }

        /// <summary>
        /// A null sourceNode is sent as IntPtr.Zero instead of throwing. doCycleCheck defaults to
        /// false, so by default the native check is called without requesting a cycle test.
        /// </summary>
        internal bool CanConnectTo(PinId pinId, OctaneNode sourceNode, bool doCycleCheck = false)
        {
            return OctanePlugin.ApiNode_CanConnectTo(this.IntPtr, pinId, (sourceNode == null) ? IntPtr.Zero : sourceNode.IntPtr, doCycleCheck);
        }

        internal bool CanConnectTo(String name, OctaneNode sourceNode, bool doCycleCheck = false)
        {
            return OctanePlugin.ApiNode_CanConnectTo(this.IntPtr, name, (sourceNode == null) ? IntPtr.Zero : sourceNode.IntPtr, doCycleCheck);
        }

        internal bool CanConnectTo(uint index, OctaneNode sourceNode, bool doCycleCheck = false)
        {
            return OctanePlugin.ApiNode_CanConnectToIx(this.IntPtr, index, (sourceNode == null) ? IntPtr.Zero : sourceNode.IntPtr, doCycleCheck);
        }

        /// <summary>
        /// Uses the same mapping of a null source to IntPtr.Zero as CanConnectTo. It returns
        /// nothing, so calling CanConnectTo beforehand with the same pin, source and doCycleCheck
        /// is how a caller learns whether the link is accepted. evaluate defaults to true.
        /// </summary>
        internal void ConnectTo(PinId pinId, OctaneNode sourceNode, bool evaluate = true, bool doCycleCheck = false)
        {
            OctanePlugin.ApiNode_ConnectTo(this.IntPtr, pinId, (sourceNode == null) ? IntPtr.Zero : sourceNode.IntPtr, evaluate, doCycleCheck);
        }

        internal void ConnectTo(String name, OctaneNode sourceNode, bool evaluate = true, bool doCycleCheck = false)
        {
            OctanePlugin.ApiNode_ConnectTo(this.IntPtr, name, (sourceNode == null) ? IntPtr.Zero : sourceNode.IntPtr, evaluate, doCycleCheck);
        }

        internal void ConnectTo(uint index, OctaneNode sourceNode, bool evaluate = true, bool doCycleCheck = false)
        {
            OctanePlugin.ApiNode_ConnectToIx(this.IntPtr, index, (sourceNode == null) ? IntPtr.Zero : sourceNode.IntPtr, evaluate, doCycleCheck);
        }

        /// <summary>
        /// Wraps the node handle that the native call reports for the pin in a fresh OctaneNode; a
        /// zero handle gives null.
        /// </summary>
        internal OctaneNode ConnectedNode(PinId pinId)
        {
            IntPtr handle = OctanePlugin.ApiNode_ConnectedNode(this.IntPtr, pinId);
            return (handle != IntPtr.Zero) ? new OctaneNode(handle) : null;
        }

        internal OctaneNode ConnectedNode(String name)
        {
            IntPtr handle = OctanePlugin.ApiNode_ConnectedNode(this.IntPtr, name);
            return (handle != IntPtr.Zero) ? new OctaneNode(handle) : null;
        }

        internal OctaneNode ConnectedNode(uint index)
        {
            IntPtr handle = OctanePlugin.ApiNode_ConnectedNodeIx(this.IntPtr, index);
            return (handle != IntPtr.Zero) ? new OctaneNode(handle) : null;
        }

        /// <summary>
        /// Uses its own native query, separate from ConnectedNode, with the same rule of wrapping a
        /// non-zero handle and returning null for zero.
        /// </summary>
        internal OctaneNode InputNode(PinId pinId)
        {
            IntPtr handle = OctanePlugin.ApiNode_InputNode(this.IntPtr, pinId);
            return (handle != IntPtr.Zero) ? new OctaneNode(handle) : null;
        }

        internal OctaneNode InputNode(String name)
        {
            IntPtr handle = OctanePlugin.ApiNode_InputNode(this.IntPtr, name);
            return (handle != IntPtr.Zero) ? new OctaneNode(handle) : null;
        }

        internal OctaneNode InputNode(uint index)
        {
            IntPtr handle = OctanePlugin.ApiNode_InputNodeIx(this.IntPtr, index);
            return (handle != IntPtr.Zero) ? new OctaneNode(handle) : null;
        }

        /// <summary>
        /// A non-zero result is wrapped as a plain OctaneItem, not as OctaneNode or
        /// OctaneNodeGraph, so calling node or graph methods needs a new wrapper around the same
        /// handle.
        /// </summary>
        internal OctaneItem OwnedItem(PinId pinId)
        {
            IntPtr handle = OctanePlugin.ApiNode_OwnedItem(this.IntPtr, pinId);
            return (handle != IntPtr.Zero) ? new OctaneItem(handle) : null;
        }

        internal OctaneItem OwnedItem(String name)
        {
            IntPtr handle = OctanePlugin.ApiNode_OwnedItem(this.IntPtr, name);
            return (handle != IntPtr.Zero) ? new OctaneItem(handle) : null;
        }

        internal OctaneItem OwnedItem(uint index)
        {
            IntPtr handle = OctanePlugin.ApiNode_OwnedItemIx(this.IntPtr, index);
            return (handle != IntPtr.Zero) ? new OctaneItem(handle) : null;
        }

        /// <summary>
        /// Sends the pin address, the NodeType and both flags to native code and wraps the new
        /// node; configurePins and evaluate both default to true.
        /// </summary>
        internal OctaneNode CreateInternal(PinId pinId, NodeType type, bool configurePins = true, bool evaluate = true)
        {
            IntPtr handle = OctanePlugin.ApiNode_CreateInternal(this.IntPtr, pinId, type, configurePins, evaluate);
            return (handle != IntPtr.Zero) ? new OctaneNode(handle) : null;
        }

        internal OctaneNode CreateInternal(String name, NodeType type, bool configurePins = true, bool evaluate = true)
        {
            IntPtr handle = OctanePlugin.ApiNode_CreateInternal(this.IntPtr, name, type, configurePins, evaluate);
            return (handle != IntPtr.Zero) ? new OctaneNode(handle) : null;
        }

        internal OctaneNode CreateInternal(uint index, NodeType type, bool configurePins = true, bool evaluate = true)
        {
            IntPtr handle = OctanePlugin.ApiNode_CreateInternalIx(this.IntPtr, index, type, configurePins, evaluate);
            // Index form, bound to ApiNode_CreateInternalIx with the same two flags.
            return (handle != IntPtr.Zero) ? new OctaneNode(handle) : null;
        }

        /// <summary>
        /// The NodeGraphType argument selects this overload; it has no configurePins flag and wraps
        /// the result as OctaneNodeGraph instead of OctaneNode.
        /// </summary>
        internal OctaneNodeGraph CreateInternal(PinId pinId, NodeGraphType type, bool evaluate = true)
        {
            IntPtr handle = OctanePlugin.ApiNode_CreateInternal(this.IntPtr, pinId, type, evaluate);
            return (handle != IntPtr.Zero) ? new OctaneNodeGraph(handle) : null;
        }

        internal OctaneNodeGraph CreateInternal(String name, NodeGraphType type, bool evaluate = true)
        {
            IntPtr handle = OctanePlugin.ApiNode_CreateInternal(this.IntPtr, name, type, evaluate);
            return (handle != IntPtr.Zero) ? new OctaneNodeGraph(handle) : null;
        }

        internal OctaneNodeGraph CreateInternal(uint index, NodeGraphType type, bool evaluate = true)
        {
            IntPtr handle = OctanePlugin.ApiNode_CreateInternalIx(this.IntPtr, index, type, evaluate);
            return (handle != IntPtr.Zero) ? new OctaneNodeGraph(handle) : null;
        }

        /// <summary>
        /// sourceItem is dereferenced directly, so null throws here, unlike the null sourceNode
        /// that ConnectTo accepts. The copy's handle is wrapped as a generic OctaneItem.
        /// </summary>
        internal OctaneItem CopyFrom(PinId id, OctaneItem sourceItem)
        {
            IntPtr handle = OctanePlugin.ApiNode_CopyFrom(this.IntPtr, id, sourceItem.IntPtr);
            return (handle != IntPtr.Zero) ? new OctaneItem(handle) : null;
        }

        internal OctaneItem CopyFrom(String name, OctaneItem sourceItem)
        {
            IntPtr handle = OctanePlugin.ApiNode_CopyFrom(this.IntPtr, name, sourceItem.IntPtr);
            return (handle != IntPtr.Zero) ? new OctaneItem(handle) : null;
        }

        internal OctaneItem CopyFrom(uint index, OctaneItem sourceItem)
        {
            IntPtr handle = OctanePlugin.ApiNode_CopyFromIx(this.IntPtr, index, sourceItem.IntPtr);
            return (handle != IntPtr.Zero) ? new OctaneItem(handle) : null;
        }

        internal bool GetPinBool(PinId id)
        {
            // The declared C# type of value decides which ApiNode_GetPinValue overload is bound,
            // so GetPinBool and GetPinInt differ only in this local's type; whatever the native
            // getter writes is returned as is.
            bool value;
            OctanePlugin.ApiNode_GetPinValue(IntPtr, id, out value);
            return value;
        }

        internal bool GetPinBool(String name)
        {
            bool value;
            OctanePlugin.ApiNode_GetPinValue(IntPtr, name, out value);
            return value;
        }

        internal bool GetPinBool(uint index)
        {
            bool value;
            OctanePlugin.ApiNode_GetPinValueIx(IntPtr, index, out value);
            return value;
        }

        /// <summary>
        /// Setter overloads are chosen by the C# type of value: SetPinValue(id, 1) binds to the int
        /// setter, SetPinValue(id, 1f) binds to the float one, and SetPinValue(id, 1.0) does not
        /// compile because there is no double overload.
        /// </summary>
        internal void SetPinValue(PinId id, bool value, bool evaluate = true)
        {
            OctanePlugin.ApiNode_SetPinValue(IntPtr, id, value, evaluate);
        }

        internal void SetPinValue(String name, bool value, bool evaluate = true)
        {
            OctanePlugin.ApiNode_SetPinValue(IntPtr, name, value, evaluate);
        }

        internal void SetPinValue(uint index, bool value, bool evaluate = true)
        {
            OctanePlugin.ApiNode_SetPinValueIx(IntPtr, index, value, evaluate);
        }

        internal int GetPinInt(PinId id)
        {
            int value;
            OctanePlugin.ApiNode_GetPinValue(IntPtr, id, out value);
            return value;
        }

        internal int GetPinInt(String name)
        {
            int value;
            OctanePlugin.ApiNode_GetPinValue(IntPtr, name, out value);
            return value;
        }

        internal int GetPinInt(uint index)
        {
            int value;
            OctanePlugin.ApiNode_GetPinValueIx(IntPtr, index, out value);
            return value;
        }

        internal void SetPinValue(PinId id, int value, bool evaluate = true)
        {
            // int values are passed by value, like bool and float; only the struct types below are
            // passed by ref.
            OctanePlugin.ApiNode_SetPinValue(IntPtr, id, value, evaluate);
        }

        internal void SetPinValue(String name, int value, bool evaluate = true)
        {
            OctanePlugin.ApiNode_SetPinValue(IntPtr, name, value, evaluate);
        }

        internal void SetPinValue(uint index, int value, bool evaluate = true)
        {
            OctanePlugin.ApiNode_SetPinValueIx(IntPtr, index, value, evaluate);
        }

        internal OctaneInt2 GetPinInt2(PinId id)
        {
            // Native code fills the out struct, so its field layout has to match what the native
            // getter writes.
            OctaneInt2 value;
            OctanePlugin.ApiNode_GetPinValue(IntPtr, id, out value);
            return value;
        }

        internal OctaneInt2 GetPinInt2(String name)
        {
            OctaneInt2 value;
            OctanePlugin.ApiNode_GetPinValue(IntPtr, name, out value);
            return value;
        }

        internal OctaneInt2 GetPinInt2(uint index)
        {
            OctaneInt2 value;
            OctanePlugin.ApiNode_GetPinValueIx(IntPtr, index, out value);
            return value;
        }

        internal void SetPinValue(PinId id, OctaneInt2 value, bool evaluate = true)
        {
            // Struct values are passed by ref, which marshals a pointer to this method's own copy;
            // the caller's variable is not affected even if native code writes through that
            // pointer.
            OctanePlugin.ApiNode_SetPinValue(IntPtr, id, ref value, evaluate);
        }

        internal void SetPinValue(String name, OctaneInt2 value, bool evaluate = true)
        {
            OctanePlugin.ApiNode_SetPinValue(IntPtr, name, ref value, evaluate);
        }

        internal void SetPinValue(uint index, OctaneInt2 value, bool evaluate = true)
        {
            OctanePlugin.ApiNode_SetPinValueIx(IntPtr, index, ref value, evaluate);
        }

        internal OctaneInt3 GetPinInt3(PinId id)
        {
            OctaneInt3 value;
            OctanePlugin.ApiNode_GetPinValue(IntPtr, id, out value);
            return value;
        }

        internal OctaneInt3 GetPinInt3(String name)
        {
            OctaneInt3 value;
            OctanePlugin.ApiNode_GetPinValue(IntPtr, name, out value);
            return value;
        }

        internal OctaneInt3 GetPinInt3(uint index)
        {
            OctaneInt3 value;
            OctanePlugin.ApiNode_GetPinValueIx(IntPtr, index, out value);
            return value;
        }

        internal void SetPinValue(PinId id, OctaneInt3 value, bool evaluate = true)
        {
            OctanePlugin.ApiNode_SetPinValue(IntPtr, id, ref value, evaluate);
        }

        internal void SetPinValue(String name, OctaneInt3 value, bool evaluate = true)
        {
            OctanePlugin.ApiNode_SetPinValue(IntPtr, name, ref value, evaluate);
        }

        internal void SetPinValue(uint index, OctaneInt3 value, bool evaluate = true)
        {
            OctanePlugin.ApiNode_SetPinValueIx(IntPtr, index, ref value, evaluate);
        }

        internal float GetPinFloat(PinId id)
        {
            // float pins follow the scalar pattern: out for reading, a plain value for writing.
            float value;
            OctanePlugin.ApiNode_GetPinValue(IntPtr, id, out value);
            return value;
        }

        internal float GetPinFloat(String name)
        {
            float value;
            OctanePlugin.ApiNode_GetPinValue(IntPtr, name, out value);
            return value;
        }

        internal float GetPinFloat(uint index)
        {
            float value;
            OctanePlugin.ApiNode_GetPinValueIx(IntPtr, index, out value);
            return value;
        }

        internal void SetPinValue(PinId id, float value, bool evaluate = true)
        {
            OctanePlugin.ApiNode_SetPinValue(IntPtr, id, value, evaluate);
        }

        internal void SetPinValue(String name, float value, bool evaluate = true)
        {
            OctanePlugin.ApiNode_SetPinValue(IntPtr, name, value, evaluate);
        }

        internal void SetPinValue(uint index, float value, bool evaluate = true)
        {
            OctanePlugin.ApiNode_SetPinValueIx(IntPtr, index, value, evaluate);
        }

        internal OctaneFloat2 GetPinFloat2(PinId id)
        {
            // Two-component float values use the same out-then-return pattern as the integer
            // vectors above.
            OctaneFloat2 value;
            OctanePlugin.ApiNode_GetPinValue(IntPtr, id, out value);
            return value;
        }

        internal OctaneFloat2 GetPinFloat2(String name)
        {
            OctaneFloat2 value;
            OctanePlugin.ApiNode_GetPinValue(IntPtr, name, out value);
            return value;
        }

        internal OctaneFloat2 GetPinFloat2(uint index)
        {
            OctaneFloat2 value;
            OctanePlugin.ApiNode_GetPinValueIx(IntPtr, index, out value);
            return value;
        }

        internal void SetPinValue(PinId id, OctaneFloat2 value, bool evaluate = true)
        {
            OctanePlugin.ApiNode_SetPinValue(IntPtr, id, ref value, evaluate);
        }

        internal void SetPinValue(String name, OctaneFloat2 value, bool evaluate = true)
        {
            OctanePlugin.ApiNode_SetPinValue(IntPtr, name, ref value, evaluate);
        }

        internal void SetPinValue(uint index, OctaneFloat2 value, bool evaluate = true)
        {
            OctanePlugin.ApiNode_SetPinValueIx(IntPtr, index, ref value, evaluate);
        }

        internal OctaneFloat3 GetPinFloat3(PinId id)
        {
            OctaneFloat3 value;
            OctanePlugin.ApiNode_GetPinValue(IntPtr, id, out value);
            return value;
        }

        internal OctaneFloat3 GetPinFloat3(String name)
        {
            OctaneFloat3 value;
            OctanePlugin.ApiNode_GetPinValue(IntPtr, name, out value);
            return value;
        }

        internal OctaneFloat3 GetPinFloat3(uint index)
        {
            OctaneFloat3 value;
            OctanePlugin.ApiNode_GetPinValueIx(IntPtr, index, out value);
            return value;
        }

        internal void SetPinValue(PinId id, OctaneFloat3 value, bool evaluate = true)
        {
            // OctaneFloat3 is passed by ref, like every other struct setter in this class.
            OctanePlugin.ApiNode_SetPinValue(IntPtr, id, ref value, evaluate);
        }

        internal void SetPinValue(String name, OctaneFloat3 value, bool evaluate = true)
        {
            OctanePlugin.ApiNode_SetPinValue(IntPtr, name, ref value, evaluate);
        }

        internal void SetPinValue(uint index, OctaneFloat3 value, bool evaluate = true)
        {
            OctanePlugin.ApiNode_SetPinValueIx(IntPtr, index, ref value, evaluate);
        }

        internal OctaneMatrix GetPinMatrix(PinId id)
        {
            // Matrix reads use the same out pattern, so the native getter writes the whole matrix
            // struct in one call.
            OctaneMatrix value;
            OctanePlugin.ApiNode_GetPinValue(IntPtr, id, out value);
            return value;
        }

        internal OctaneMatrix GetPinMatrix(String name)
        {
            OctaneMatrix value;
            OctanePlugin.ApiNode_GetPinValue(IntPtr, name, out value);
            return value;
        }

        internal OctaneMatrix GetPinMatrix(uint index)
        {
            OctaneMatrix value;
            OctanePlugin.ApiNode_GetPinValueIx(IntPtr, index, out value);
            return value;
        }

        internal void SetPinValue(PinId id, OctaneMatrix value, bool evaluate = true)
        {
            // The matrix is passed by ref to the native setter; evaluate is forwarded and defaults
            // to true, as in every setter.
            OctanePlugin.ApiNode_SetPinValue(IntPtr, id, ref value, evaluate);
        }

        internal void SetPinValue(String name, OctaneMatrix value, bool evaluate = true)
        {
            OctanePlugin.ApiNode_SetPinValue(IntPtr, name, ref value, evaluate);
        }

        internal void SetPinValue(uint index, OctaneMatrix value, bool evaluate = true)
        {
            OctanePlugin.ApiNode_SetPinValueIx(IntPtr, index, ref value, evaluate);
        }
    }
}
