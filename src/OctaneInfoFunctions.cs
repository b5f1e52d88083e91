/*
 * Wraps the native plugin's info queries in managed methods that turn raw pointers into C#
 * objects, strings and arrays. Most lookups call one OctanePlugin entry point and check the
 * returned pointer against IntPtr.Zero, giving null in that case. Otherwise they copy the native
 * data into managed form: structures go through Marshal.PtrToStructure and then a wrapper
 * constructor, text goes through Marshal.PtrToStringAnsi, and id lists go through Marshal.Copy
 * into an int buffer that is cast element by element to the enum. Id and bool lookups pass the
 * native result straight through without checks. The methods keep no state and can be called in
 * any order.
 */
using System;
using System.Runtime.InteropServices;

namespace OctaneUI
{
    // Holds ApiInfo functions
    static class OctaneInfo
    {
        /// <summary>
        /// Returns null when the native call gives a zero pointer. Otherwise the pointed-to
        /// ApiNodeInfo is copied into a managed structure, which is then handed to the NodeInfo
        /// constructor.
        /// </summary>
        internal static NodeInfo NodeInfo(NodeType type)
        {
            IntPtr nodeInfoPtr = OctanePlugin.ApiInfo_NodeInfo(type);
            return nodeInfoPtr != IntPtr.Zero ? new NodeInfo((OctanePlugin.ApiNodeInfo)Marshal.PtrToStructure(nodeInfoPtr, typeof(OctanePlugin.ApiNodeInfo))) : null;
        }

        /// <summary>
        /// Same null-or-wrap pattern as NodeInfo, applied to graph types and ApiNodeGraphInfo.
        /// </summary>
        internal static NodeGraphInfo GraphInfo(NodeGraphType type)
        {
            IntPtr graphInfoPtr = OctanePlugin.ApiInfo_GraphInfo(type);
            return graphInfoPtr != IntPtr.Zero ? new NodeGraphInfo((OctanePlugin.ApiNodeGraphInfo)Marshal.PtrToStructure(graphInfoPtr, typeof(OctanePlugin.ApiNodeGraphInfo))) : null;
        }

        /// <summary>
        /// attrIx selects one attribute of the node type, and a zero pointer for that index gives
        /// null.
        /// </summary>
        internal static AttributeInfo AttributeInfo(NodeType type, uint attrIx)
        {
            IntPtr attrInfoPtr = OctanePlugin.ApiInfo_AttributeInfo(type, attrIx);
            return attrInfoPtr != IntPtr.Zero ? new AttributeInfo((OctanePlugin.ApiAttributeInfo)Marshal.PtrToStructure(attrInfoPtr, typeof(OctanePlugin.ApiAttributeInfo))) : null;
        }

        /// <summary>
        /// This overload calls the same-named native entry with a NodeGraphType. The two overloads
        /// differ only in which type enum selects the attribute list.
        /// </summary>
        internal static AttributeInfo AttributeInfo(NodeGraphType type, uint attrIx)
        {
            IntPtr attrInfoPtr = OctanePlugin.ApiInfo_AttributeInfo(type, attrIx);
            return attrInfoPtr != IntPtr.Zero ? new AttributeInfo((OctanePlugin.ApiAttributeInfo)Marshal.PtrToStructure(attrInfoPtr, typeof(OctanePlugin.ApiAttributeInfo))) : null;
        }

        /// <summary>
        /// pinIx selects one pin of the node type, and a zero pointer for that index gives null.
        /// </summary>
        internal static NodePinInfo NodePinInfo(NodeType type, uint pinIx)
        {
            IntPtr pinInfoPtr = OctanePlugin.ApiInfo_NodePinInfo(type, pinIx);
            return pinInfoPtr != IntPtr.Zero ? new NodePinInfo((OctanePlugin.ApiNodePinInfo)Marshal.PtrToStructure(pinInfoPtr, typeof(OctanePlugin.ApiNodePinInfo))) : null;
        }

        /// <summary>
        /// The name lookups from here share one shape. A zero pointer gives null, and any other
        /// pointer is read as a null-terminated ANSI string and copied into a new managed string.
        /// </summary>
        internal static string GetAttributeTypeName(AttributeType type)
        {
            var namePtr = OctanePlugin.ApiInfo_GetAttributeTypeName(type);
            return namePtr != IntPtr.Zero ? Marshal.PtrToStringAnsi(namePtr) : null;
        }

        internal static string GetPinTypeName(NodePinType type)
        {
            var namePtr = OctanePlugin.ApiInfo_GetPinTypeName(type);
            return namePtr != IntPtr.Zero ? Marshal.PtrToStringAnsi(namePtr) : null;
        }

        internal static string GetGraphTypeName(NodeGraphType type)
        {
            var namePtr = OctanePlugin.ApiInfo_GetGraphTypeName(type);
            return namePtr != IntPtr.Zero ? Marshal.PtrToStringAnsi(namePtr) : null;
        }

        internal static string GetNodeTypeName(NodeType type)
        {
            var namePtr = OctanePlugin.ApiInfo_GetNodeTypeName(type);
            return namePtr != IntPtr.Zero ? Marshal.PtrToStringAnsi(namePtr) : null;
        }

        /// <summary>
        /// The item's native handle is read through item.IntPtr, so a null item throws
        /// NullReferenceException before the native call is made.
        /// </summary>
        internal static string GetItemTypeName(OctaneItem item)
        {
            var namePtr = OctanePlugin.ApiInfo_GetItemTypeName(item.IntPtr);
            return namePtr != IntPtr.Zero ? Marshal.PtrToStringAnsi(namePtr) : null;
        }

        internal static string GetAttributeName(AttributeId id)
        {
            var idPtr = OctanePlugin.ApiInfo_GetAttributeName(id);
            return idPtr != IntPtr.Zero ? Marshal.PtrToStringAnsi(idPtr) : null;
        }

        /// <summary>
        /// No null or validity check is made: the AttributeId from the native call is returned as
        /// is, whatever value the native side gives for an unknown name.
        /// </summary>
        internal static AttributeId GetAttributeId(string attributeName)
        {
            return OctanePlugin.ApiInfo_GetAttributeId(attributeName);
        }

        internal static string GetAttributeIdName(AttributeId id)
        {
            var namePtr = OctanePlugin.ApiInfo_GetAttributeIdName(id);
            return namePtr != IntPtr.Zero ? Marshal.PtrToStringAnsi(namePtr) : null;
        }

        /// <summary>
        /// This overload is keyed by name, so a caller can go from a name to its id name without
        /// first calling GetAttributeId.
        /// </summary>
        internal static string GetAttributeIdName(string attributeName)
        {
            var namePtr = OctanePlugin.ApiInfo_GetAttributeIdName(attributeName);
            return namePtr != IntPtr.Zero ? Marshal.PtrToStringAnsi(namePtr) : null;
        }

        internal static string GetPinName(PinId id)
        {
            var namePtr = OctanePlugin.ApiInfo_GetPinName(id);
            return namePtr != IntPtr.Zero ? Marshal.PtrToStringAnsi(namePtr) : null;
        }

        /// <summary>
        /// As with GetAttributeId, the PinId is returned unchecked.
        /// </summary>
        internal static PinId GetPinId(string pinName)
        {
            return OctanePlugin.ApiInfo_GetPinId(pinName);
        }

        internal static string GetPinIdName(PinId id)
        {
            var namePtr = OctanePlugin.ApiInfo_GetPinIdName(id);
            return namePtr != IntPtr.Zero ? Marshal.PtrToStringAnsi(namePtr) : null;
        }

        internal static string GetPinIdName(string pinName)
        {
            var namePtr = OctanePlugin.ApiInfo_GetPinIdName(pinName);
            return namePtr != IntPtr.Zero ? Marshal.PtrToStringAnsi(namePtr) : null;
        }

        /// <summary>
        /// Each out array is null, not empty, when its native count is zero, so callers must
        /// null-check both.
        /// </summary>
        internal static void GetCompatibleTypes(NodePinType outType, out NodeGraphType[] compatGraphs,
            out NodeType[] compatNodes)
        {
            IntPtr graphTypesPtr, nodeTypesPtr;
            UIntPtr nbGraphTypes, nbNodeTypes;
            // The native call fills two pointer-and-count pairs, one for graph types and one for
            // node types. Only the counts are tested afterwards, not the pointers.
            OctanePlugin.ApiInfo_GetCompatibleTypes(outType,
                out graphTypesPtr, out nbGraphTypes, out nodeTypesPtr, out nbNodeTypes);
            if (nbGraphTypes == UIntPtr.Zero)
            {
                compatGraphs = null;
            }
            else
            {
                // Each element is read as a 4-byte int and then cast to the enum. For example, a
                // count of 3 reads 12 bytes from graphTypesPtr into graphInts[0..2] before the
                // casts.
                int[] graphInts = new int[nbGraphTypes.ToUInt32()];
                Marshal.Copy(graphTypesPtr, graphInts, 0, graphInts.Length);
                compatGraphs = new NodeGraphType[nbGraphTypes.ToUInt32()];
                for (var i = 0; i < nbGraphTypes.ToUInt32(); ++i)
                {
                    compatGraphs[i] = (NodeGraphType)graphInts[i];
                }
            }
            if (nbNodeTypes == UIntPtr.Zero)
            {
                compatNodes = null;
            }
            else
            {
                // Same two-step copy for node types, run independently of the graph branch. One
                // array can therefore be null while the other is filled.
                int[] nodesInts = new int[nbNodeTypes.ToUInt32()];
                Marshal.Copy(nodeTypesPtr, nodesInts, 0, nodesInts.Length);
                compatNodes = new NodeType[nbNodeTypes.ToUInt32()];
                for (var i = 0; i < nbNodeTypes.ToUInt32(); ++i)
                {
                    compatNodes[i] = (NodeType)nodesInts[i];
                }
            }
        }

        internal static string OsVersionInfo()
        {
            var stringPtr = OctanePlugin.ApiInfo_OsVersionInfo();
            return stringPtr != IntPtr.Zero ? Marshal.PtrToStringAnsi(stringPtr) : null;
        }

        /// <summary>
        /// Clock speed and core count are written directly by the native call. Only the two string
        /// pointers are converted, and each becomes null when it is zero.
        /// </summary>
        internal static void CpuInfo(out string cpuVendor, out string cpuModel, out UInt32 clockSpeedMhz,
            out UInt32 nbCores)
        {
            IntPtr vendorPtr, modelPtr;
            OctanePlugin.ApiInfo_CpuInfo(out vendorPtr, out modelPtr, out clockSpeedMhz, out nbCores);
            cpuVendor = vendorPtr == IntPtr.Zero ? null : Marshal.PtrToStringAnsi(vendorPtr);
            cpuModel = modelPtr == IntPtr.Zero ? null : Marshal.PtrToStringAnsi(modelPtr);
        }

        internal static string RenderPassName(RenderPassId renderPassId)
        {
            var stringPtr = OctanePlugin.ApiInfo_RenderPassName(renderPassId);
            return stringPtr != IntPtr.Zero ? Marshal.PtrToStringAnsi(stringPtr) : null;
        }

        internal static string RenderPassShortName(RenderPassId renderPassId)
        {
            var stringPtr = OctanePlugin.ApiInfo_RenderPassShortName(renderPassId);
            return stringPtr != IntPtr.Zero ? Marshal.PtrToStringAnsi(stringPtr) : null;
        }

        /// <summary>
        /// The conversion is passed straight through. Unlike the Find methods below, there is no
        /// success flag, so an unmapped id cannot be detected here.
        /// </summary>
        internal static PinId RenderPassIdToPinId(RenderPassId renderPassId)
        {
            return OctanePlugin.ApiInfo_RenderPassIdToPinId(renderPassId);
        }

        internal static RenderPassId PinIdToRenderPassId(PinId renderPass)
        {
            return OctanePlugin.ApiInfo_PinIdToRenderPassId(renderPass);
        }

        /// <summary>
        /// The bool reports whether the native side found a mapping; read pinId only when it
        /// returns true.
        /// </summary>
        internal static bool FindPinIdForRenderPassId(RenderPassId renderPassId, out PinId pinId)
        {
            return OctanePlugin.ApiInfo_FindPinIdForRenderPassId(renderPassId, out pinId);
        }

        /// <summary>
        /// Mirror of FindPinIdForRenderPassId: read renderPassId only when this returns true.
        /// </summary>
        internal static bool FindRenderPassIdForPinId(PinId pinId, out RenderPassId renderPassId)
        {
            return OctanePlugin.ApiInfo_FindRenderPassIdForPinId(pinId, out renderPassId);
        }

        /// <summary>
        /// Returns null when the native pointer is zero. Unlike GetCompatibleTypes, this tests the
        /// pointer rather than the count, so a zero count with a non-zero pointer gives an empty
        /// array.
        /// </summary>
        internal static RenderPassId[] GetAllRenderPassIds()
        {
            UIntPtr nbIds;
            IntPtr arrayPtr = OctanePlugin.ApiInfo_GetAllRenderPassIds(out nbIds);
            if (arrayPtr != IntPtr.Zero)
            {
                int[] intArray = new int[nbIds.ToUInt32()];
                // The count is cast to int because Marshal.Copy takes an int length;
                // intArray.Length already holds the same value.
                Marshal.Copy(arrayPtr, intArray, 0, (int)nbIds.ToUInt32());

                // The int buffer is cast element by element into RenderPassId values, the same way
                // as in GetCompatibleTypes.
                RenderPassId[] ids = new RenderPassId[intArray.Length];
                for (int i = 0; i < intArray.Length; i++)
                {
                    ids[i] = (RenderPassId)intArray[i];
                }

                return ids;
            }

            return null;
        }
    }
}
