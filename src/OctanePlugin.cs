/*
 * Declares the managed side of a native plugin API: sequential-layout structs that mirror native
 * records, and static extern methods that each forward one call to an entry point in the library
 * named by ExternalApiDll. Nothing here holds state or runs logic. Calls are linked only through
 * the native handles (item, node, graph, array and buffer pointers) that one call returns and a
 * later one takes, usually as its first argument. The SizeT alias maps native size_t to UIntPtr,
 * so lengths are pointer-sized in both 32- and 64-bit processes. Most item and node operations
 * come in three forms, keyed by enum id, by ANSI-marshaled name or by zero-based index, and each
 * form is bound to its own entry point.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using SizeT = System.UIntPtr;

// Octane UI API stuff
namespace OctaneUI
{
    /// <summary>
    /// Contains only extern declarations and nested structs, so callers reach every member
    /// statically and never create an instance. Platform invoke resolves entry points lazily. A
    /// missing library or a misspelled EntryPoint therefore shows up as DllNotFoundException or
    /// EntryPointNotFoundException on the first call to that member, not when the class is loaded.
    /// </summary>
    internal class OctanePlugin
    {
        /// <summary>
        /// Every DllImport in the class names this file, so pointing the bindings at another
        /// library means changing only this constant. The runtime searches for the library when the
        /// first member is called, and the name already carries its own extension.
        /// </summary>
        private const string ExternalApiDll = "OctanePlugin.mcx";

        /// <summary>
        /// Generic buffer descriptor shared by several render engine calls: mData points at a
        /// contiguous native block and mSize gives its length. The element type is set by each
        /// call, not by the struct, so a reader steps through mData by Marshal.SizeOf of the struct
        /// that the call returns. On a 64-bit process the descriptor is 16 bytes, two 8-byte
        /// fields; on 32-bit it is 8.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct ApiArray {
            /// <summary>
            /// Native memory reached through this pointer belongs to whichever call filled the
            /// descriptor. The Free entry points in the render engine section take the whole struct
            /// by ref so the native side can see this pointer and release the block.
            /// </summary>
            public IntPtr mData;
            /// <summary>
            /// Pointer-sized through the SizeT alias, so it matches native size_t in width and the
            /// 64-bit layout has no gap after mData.
            /// </summary>
            public SizeT mSize;
        }

        /// <summary>
        /// Mirrors one native render image record. It arrives inside the ApiArray filled by
        /// ApiRenderEngine_GetAndLockAllRenderImages or
        /// ApiRenderEngine_SynchronousTonemapAllRenderPasses, or by ref from
        /// ApiRenderEngine_SynchronousTonemap. Sequential layout places fields in declaration order
        /// with natural alignment, so reordering, retyping or dropping the I1 marshaling on any
        /// field shifts every later offset, and native and managed code would then read different
        /// bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct ApiRenderImage {

            public ImageType mType;                     // The type of image
            /// <summary>
            /// The bool is marshaled as one byte (I1). Whatever the width of ImageType, the next
            /// field cannot follow it directly, so the runtime pads up to the next 4-byte boundary
            /// before mSizeX.
            /// </summary>
            [MarshalAs(UnmanagedType.I1)]
            public bool mIsLinear;                      // Buffer type - linear or rec709
            public UInt32 mSizeX;                       // Image data size
            public UInt32 mSizeY;                       //      (in pixels)
            /// <summary>
            /// Rows are stepped by pitch, not by width: row y starts y * mPitch bytes after
            /// mBuffer. With mPitch 7680, row 10 begins 76800 bytes in. The size of one pixel
            /// depends on the image type in mType.
            /// </summary>
            public UInt32 mPitch;                       // Number of bytes for one image line
            /// <summary>
            /// Borrowed native memory. Read or copy the pixels before handing the record back
            /// through ApiRenderEngine_UnlockRenderImages or one of the FreeRenderImage calls;
            /// after that nothing guarantees the bytes are still there.
            /// </summary>
            public IntPtr mBuffer;                      // Pointer to image data

            /// <summary>
            /// These statistics repeat the members of ApiRenderPassStats, but here
            /// mBlendedSamplesPerPixel comes before mCalculatedSamplesPerPixel. The two structs
            /// mirror different native records, so each must keep its own order; copying fields
            /// between them by position would swap the two sample counts.
            /// </summary>
            public RenderPassId mRenderPassId;
            public float mBlendedSamplesPerPixel;
            public float mCalculatedSamplesPerPixel;
            public float mMaxSamplesPerPixel;
            public float mSamplesPerSecond;
            public float mRenderTime;
            public UInt64 mChangeLevel;
            public SubSampleMode mSubSampling;

            /// <summary>
            /// Three consecutive one-byte flags take three bytes. mPrivate then starts at the next
            /// pointer boundary, so on 64-bit up to several bytes of padding sit between
            /// mKeepEnvironment and mPrivate.
            /// </summary>
            [MarshalAs(UnmanagedType.I1)]
            public bool mHasAlpha;
            [MarshalAs(UnmanagedType.I1)]
            public bool mPremultipliedAlpha;
            [MarshalAs(UnmanagedType.I1)]
            public bool mKeepEnvironment;

            /// <summary>
            /// Opaque to managed code: no member in this class reads it. It travels back to the
            /// native side whenever the struct is passed by ref to a Free call, so it must reach
            /// that call with the value the native side wrote.
            /// </summary>
            public IntPtr mPrivate;
        }

        /// <summary>
        /// One element of the ApiArray filled by ApiRenderEngine_GetAllRenderPassesStatistics and
        /// released with ApiRenderEngine_FreeRenderPassStatistics. Its members are internal rather
        /// than public; that only affects C# visibility, since marshaling ignores access modifiers.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct ApiRenderPassStats {
            internal RenderPassId mRenderPassId;
            internal float mCalculatedSamplesPerPixel;        // equal to mBlendedSamplesPerPixel when the render passes are blending
            internal float mBlendedSamplesPerPixel;
            internal float mMaxSamplesPerPixel;
            internal float mSamplesPerSecond;
            internal float mRenderTime;
        }

        /// <summary>
        /// Returned by pointer from ApiInfo_NodeInfo and ApiNode_Info and read with
        /// Marshal.PtrToStructure&lt;ApiNodeInfo&gt;. The five flags are one byte each (I1), so
        /// after the two enum fields and the flags the runtime pads up to the pointer boundary
        /// before mCategory.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct ApiNodeInfo {
            internal NodeType mType;
            internal NodePinType mOutType;
            [MarshalAs(UnmanagedType.I1)]
            internal bool mIsLinker;
            [MarshalAs(UnmanagedType.I1)]
            internal bool mIsOutputLinker;
            [MarshalAs(UnmanagedType.I1)]
            internal bool mTakesPinDefaultValue;
            [MarshalAs(UnmanagedType.I1)]
            internal bool mEvaluatesPins;
            [MarshalAs(UnmanagedType.I1)]
            internal bool mIsOctaneInternal;
            /// <summary>
            /// mCategory and mDefaultName point into native memory. Decode them with
            /// Marshal.PtrToStringUTF8 and keep the resulting string rather than the pointer.
            /// </summary>
            internal IntPtr mCategory;
            internal IntPtr mDefaultName;                // UTF-8
            /// <summary>
            /// Size hints for the same NodeType: mAttrCount sets the range of attrIx for
            /// ApiInfo_AttributeInfo, and mStaticPinCount the range of pinIx for
            /// ApiInfo_NodePinInfo. Indices run from 0 to count - 1, so a count of 0 leaves no
            /// valid index.
            /// </summary>
            internal UInt32 mAttrCount;
            internal UInt32 mStaticPinCount;
        };
        /// <summary>
        /// Static description of one pin, returned by pointer from ApiInfo_NodePinInfo and the
        /// ApiNode_PinInfo forms. The four name, label, description and group pointers are native
        /// UTF-8 strings. The seven trailing pointers each lead to a type-specific struct declared
        /// below.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct ApiNodePinInfo {
            internal PinId mId;
            internal NodePinType mType;
            internal IntPtr mStaticName;             // UTF-8 internal name
            internal IntPtr mStaticLabel;                // UTF-8 label
            internal IntPtr mDescription;                // UTF-8 tooltip
            internal IntPtr mGroupName;              // UTF-8 group name
            internal UInt32 mPinColour;
            internal NodeType mDefaultNodeType;
            /// <summary>
            /// A pair of version bounds for the pin; ApiAttributeInfo carries the same pair for
            /// attributes.
            /// </summary>
            internal UInt32 mMinVersion;
            internal UInt32 mEndVersion;

            /// <summary>
            /// Each pointer leads to the struct with the matching name in this class: mBoolInfo to
            /// ApiBoolPinInfo, mFloatInfo to ApiFloatPinInfo, mIntInfo to ApiIntPinInfo, mEnumInfo
            /// to ApiEnumPinInfo, mTexInfo to ApiTexturePinInfo, mTransformInfo to
            /// ApiTransformPinInfo and mStringInfo to ApiStringPinInfo. Compare with IntPtr.Zero
            /// before Marshal.PtrToStructure, because reading through a zero pointer faults.
            /// </summary>
            internal IntPtr mBoolInfo;
            internal IntPtr mFloatInfo;
            internal IntPtr mIntInfo;
            internal IntPtr mEnumInfo;
            internal IntPtr mTexInfo;
            internal IntPtr mTransformInfo;
            internal IntPtr mStringInfo;
        }
        /// <summary>
        /// Holds a single one-byte field, so Marshal.SizeOf reports 1. The I1 marshaling must stay;
        /// without it the default bool marshaling would expect four bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct ApiBoolPinInfo {
            [MarshalAs(UnmanagedType.I1)]
            internal bool mDefaultValue;
        }
        /// <summary>
        /// The three DimInfo slots are embedded by value, not referenced, so the struct has a fixed
        /// size however many dimensions a pin uses. On 64-bit each DimInfo is 32 bytes and needs
        /// 8-byte alignment. mDimCount therefore sits at byte 0, padding fills bytes 1 to 7, and
        /// mDimInfo0, mDimInfo1 and mDimInfo2 start at offsets 8, 40 and 72.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct ApiIntPinInfo {
            internal byte mDimCount;
            internal DimInfo mDimInfo0;
            internal DimInfo mDimInfo1;
            internal DimInfo mDimInfo2;
            internal OctaneInt3 mDefaultValue;
            /// <summary>
            /// The three trailing flags are one byte each and follow the default value directly;
            /// adding or removing one changes the tail padding and the total size.
            /// </summary>
            [MarshalAs(UnmanagedType.I1)]
            internal bool mUseSliders;
            [MarshalAs(UnmanagedType.I1)]
            internal bool mAllowLog;
            [MarshalAs(UnmanagedType.I1)]
            internal bool mDefaultIsLog;
            /// <summary>
            /// Limits for one dimension: a hard range from mMinValue to mMaxValue and a separate
            /// slider range moved in steps of mSliderStep. The step is a float even though the
            /// bounds are ints. On 64-bit the layout is an 8-byte mName pointer, four 4-byte ints
            /// and a 4-byte float, giving 28 bytes padded to 32.
            /// </summary>
            [StructLayout(LayoutKind.Sequential)]
            internal struct DimInfo
            {
                internal IntPtr mName;
                internal int mMinValue;
                internal int mMaxValue;
                internal int mSliderMinValue;
                internal int mSliderMaxValue;
                internal float mSliderStep;
            }
        }
        /// <summary>
        /// Same shape as ApiIntPinInfo, with float limits and an extra mUseAspectRatio flag. Its
        /// DimInfo is also 32 bytes on 64-bit (an 8-byte pointer, five 4-byte floats and 4 bytes of
        /// tail padding), so the dimension slots again start at offsets 8, 40 and 72.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct ApiFloatPinInfo {
            internal byte mDimCount;
            internal DimInfo mDimInfo0;
            internal DimInfo mDimInfo1;
            internal DimInfo mDimInfo2;
            internal OctaneFloat3 mDefaultValue;
            [MarshalAs(UnmanagedType.I1)]
            internal bool mUseSliders;
            [MarshalAs(UnmanagedType.I1)]
            internal bool mAllowLog;
            [MarshalAs(UnmanagedType.I1)]
            internal bool mDefaultIsLog;
            [MarshalAs(UnmanagedType.I1)]
            internal bool mUseAspectRatio;
            [StructLayout(LayoutKind.Sequential)]
            internal struct DimInfo
            {
                /// <summary>
                /// mName is a native string pointer, decoded like the other UTF-8 pointers in this
                /// class.
                /// </summary>
                internal IntPtr mName;
                internal float mMinValue;
                internal float mMaxValue;
                internal float mSliderMinValue;
                internal float mSliderMaxValue;
                internal float mSliderStep;
            }
        }
        /// <summary>
        /// mValues points at mValueCount consecutive Value records. On 64-bit a Value is 16 bytes:
        /// a 4-byte int, 4 bytes of padding and an 8-byte pointer. Entry 3 therefore begins at
        /// mValues + 48; in general entry i is Marshal.PtrToStructure&lt;Value&gt;(mValues + i *
        /// Marshal.SizeOf&lt;Value&gt;()). A count of 0 leaves nothing to read.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct ApiEnumPinInfo {
            [StructLayout(LayoutKind.Sequential)]
            internal struct Value {
                internal int mValue;                                    // value that can be assigned to the attribute
                internal IntPtr mLabel;                                     // UTF-8 string used in enum combo boxes
            };
            internal IntPtr mValues;
            internal UInt32 mValueCount;
            /// <summary>
            /// Holds one of the Value.mValue numbers, not a position in mValues. To find its label,
            /// scan the entries for the one whose mValue equals it.
            /// </summary>
            internal int mDefaultValue;                                    // default/initial value for the attribute
        }
        /// <summary>
        /// Unlike the int and float pin structs it has a single range with no per-dimension
        /// DimInfo, plus a three-component default. The two flags at the end are one byte each.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct ApiTexturePinInfo {
            internal float mMinValue;
            internal float mMaxValue;
            internal float mSliderMinValue;
            internal float mSliderMaxValue;
            internal OctaneFloat3 mDefaultValue;
            [MarshalAs(UnmanagedType.I1)]
            internal bool mUsesSpectrum;                         // if true spectrum fields are valid
            [MarshalAs(UnmanagedType.I1)]
            internal bool mUseAlphaUi;                               // true if Octane UI should provide an alpha channel editor
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct ApiTimeSampling
        {
            private IntPtr mPattern;
            private UIntPtr mPatternSize;
            private float mPeriod;
        }

        /// <summary>
        /// Each Bounds is three doubles, 24 bytes with 8-byte alignment. After the one-byte
        /// mDimCount the runtime pads to offset 8, so on 64-bit the scale, rotation and translation
        /// bounds sit at offsets 8, 32 and 56, and the struct is 80 bytes in total.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct ApiTransformPinInfo {
            internal byte mDimCount;
            internal Bounds mScaleBounds;
            internal Bounds mRotationBounds;
            internal Bounds mTranslationBounds;

            [StructLayout(LayoutKind.Sequential)]
            internal struct Bounds {
                /// <summary>
                /// The only pin struct with double-precision values; the int, float and texture
                /// structs all use 32-bit fields.
                /// </summary>
                internal double mDefaultValue;
                internal double mMinValue;
                internal double mMaxValue;
            }
        }
        /// <summary>
        /// mDefaultValue and mFilePatterns are native string pointers; the three one-byte flags
        /// follow them.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct ApiStringPinInfo {
            internal IntPtr mDefaultValue;               // UTF-8
            internal IntPtr mFilePatterns;               // File patterns
            [MarshalAs(UnmanagedType.I1)]
            internal bool mMultiLine;
            [MarshalAs(UnmanagedType.I1)]
            internal bool mIsFile;
            [MarshalAs(UnmanagedType.I1)]
            internal bool mIsNewFile;
        }

        /// <summary>
        /// Graph counterpart of ApiNodeInfo, returned by pointer from ApiInfo_GraphInfo and
        /// ApiNodeGraph_Info. It has no pin count. mAttrCount sets the range of attrIx for the
        /// NodeGraphType form of ApiInfo_AttributeInfo.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct ApiNodeGraphInfo {
            internal NodeGraphType mType;
            internal NodePinType mOutType;
            internal IntPtr mCategory;
            internal IntPtr mDefaultName;                // UTF-8
            [MarshalAs(UnmanagedType.I1)]
            internal bool mIsInspectable;
            [MarshalAs(UnmanagedType.I1)]
            internal bool mIsOctaneInternal;
            internal UInt32 mAttrCount;
        };

        /// <summary>
        /// Describes one attribute; returned by pointer from the ApiInfo_AttributeInfo forms and
        /// the ApiItem_AttrInfo family. Defaults are held in three shapes (four ints, four floats
        /// and one string pointer). Because mIsArray is a single byte, the runtime pads up to the
        /// pointer boundary before mDescription.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct ApiAttributeInfo {
            internal AttributeId mId;
            internal AttributeType mType;
            [MarshalAs(UnmanagedType.I1)]
            internal bool mIsArray;
            internal IntPtr mDescription;                // UTF-8
            internal OctaneInt4 mDefaultInts;
            internal OctaneFloat4 mDefaultFloats;
            internal IntPtr mDefaultString;              // UTF-8
            internal UInt32 mMinVersion;
            internal UInt32 mEndVersion;
        }
        /// <summary>
        /// Pairs a render pass id with a native name pointer. On 64-bit, mExportName lands at
        /// offset 8 for any RenderPassId width up to 8 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct ApiRenderPassExport {
            internal RenderPassId mRenderPassId;
            internal IntPtr mExportName;
        }

        /// <summary>
        /// Layout of the record behind eventData in ApiOnChangeCallback; read it with
        /// Marshal.PtrToStructure&lt;ApiChangeEvent&gt;(eventData). mType holds the event kind, the
        /// value the eventMask passed to ApiChangeManager_ObserveApiItem filters on. mChangedItem
        /// carries the item that changed, such as the owned item reported on an add or remove. The
        /// owner pointer and its pin index tell where that change sits in the tree.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct ApiChangeEvent {
            public Int32 mType;
            public IntPtr mChangedOwner;
            public UInt32 mChangedOwnerPinIx;
            public IntPtr mChangedItem;
            public UInt32 mChangedPinIx;
        };

        /// <summary>
        /// Signature the native change manager calls back with. Turn an instance into
        /// ApiObserver.mCallback with Marshal.GetFunctionPointerForDelegate, and keep that delegate
        /// referenced for as long as the observer is registered. The garbage collector cannot see
        /// the native copy of the pointer, and a collected delegate leaves native code calling a
        /// dead thunk. userData comes back unchanged from ApiObserver.mUserData.
        /// </summary>
        internal delegate void ApiOnChangeCallback(IntPtr eventData, IntPtr userData);

        /// <summary>
        /// Passed by ref to ApiChangeManager_ObserveApiItem. Both fields are raw pointers, so the
        /// runtime tracks neither the delegate behind mCallback nor any object behind mUserData. A
        /// GCHandle is one way to pass a managed object through mUserData and recover it in the
        /// callback with GCHandle.FromIntPtr.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct ApiObserver {
            public IntPtr mCallback;                                      // The callback function
            public IntPtr mUserData;                                     // User data pointer, supplied in ApiChangeManager_ObserveApiItem call and passed in the callback
        };

        /// <summary>
        /// Returned by value from ApiRootNodeGraph_AnimationTimeSpan: two floats totalling 8 bytes,
        /// begin first and end second.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct TimeSpanT {
            private float begin;
            private float end;
        }

        /// <summary>
        /// One record of the buffer that ApiRenderEngine_Pick writes into. Node is a native item
        /// handle and MaterialPinIx a pin index on that node. A buffer for n results needs n *
        /// Marshal.SizeOf&lt;ApiPickIntersection&gt;() bytes, and record i starts at i times that
        /// size.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        internal struct ApiPickIntersection {
            public IntPtr Node;
            public UInt32 MaterialPinIx;
            public float Depth;
            public OctaneFloat3 Position;
            public OctaneFloat3 GeometricNormal;
            public OctaneFloat3 ShadingNormal;
        }

        // ApiNodeInfo
        [DllImport(ExternalApiDll, EntryPoint = "ApiInfo_NodeInfo")]
        internal static extern IntPtr ApiInfo_NodeInfo(NodeType type);

        // ApiNodeGraphInfo
        [DllImport(ExternalApiDll, EntryPoint = "ApiInfo_GraphInfo")]
        internal static extern IntPtr ApiInfo_GraphInfo(NodeGraphType type);

        // ApiAttributeInfo
        [DllImport(ExternalApiDll, EntryPoint = "ApiInfo_AttributeInfo")]
        internal static extern IntPtr ApiInfo_AttributeInfo(NodeType type, UInt32 attrIx);

        /// <summary>
        /// Shares its C# name with the NodeType form above but is bound to a different entry point.
        /// The compiler chooses between them from the static type of the first argument, so a
        /// NodeGraphType value reaches ApiInfo_AttributeInfo2.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiInfo_AttributeInfo2")]
        internal static extern IntPtr ApiInfo_AttributeInfo(NodeGraphType type, UInt32 attrIx);

        // ApiNodePinInfo
        [DllImport(ExternalApiDll, EntryPoint = "ApiInfo_NodePinInfo")]
        internal static extern IntPtr ApiInfo_NodePinInfo(NodeType type, UInt32 pinIx);

        // [in] returns
        [DllImport(ExternalApiDll, EntryPoint = "ApiInfo_GetAttributeTypeName")]
        internal static extern IntPtr ApiInfo_GetAttributeTypeName(AttributeType type);

        /// <summary>
        /// The type-name getters return a pointer, not a managed string; decode it with
        /// Marshal.PtrToStringUTF8, the same convention as the other native strings in this class.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiInfo_GetPinTypeName")]
        internal static extern IntPtr ApiInfo_GetPinTypeName(NodePinType type);

        [DllImport(ExternalApiDll, EntryPoint = "ApiInfo_GetGraphTypeName")]
        internal static extern IntPtr ApiInfo_GetGraphTypeName(NodeGraphType type);

        [DllImport(ExternalApiDll, EntryPoint = "ApiInfo_GetNodeTypeName")]
        internal static extern IntPtr ApiInfo_GetNodeTypeName(NodeType type);

        /// <summary>
        /// Takes a live item handle instead of a type enum, so it names the type of an existing
        /// item.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiInfo_GetItemTypeName")]
        internal static extern IntPtr ApiInfo_GetItemTypeName(IntPtr item);

        /// <summary>
        /// Lookups by id return a string pointer, while the reverse lookups by name
        /// (ApiInfo_GetAttributeId and ApiInfo_GetPinId) return the enum value directly.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiInfo_GetAttributeName")]
        internal static extern IntPtr ApiInfo_GetAttributeName(AttributeId id);

        /// <summary>
        /// CharSet.Ansi turns the managed name into a null-terminated byte string. On Windows that
        /// conversion uses the system ANSI code page, so characters outside it reach the native
        /// side as replacement bytes.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiInfo_GetAttributeId", CharSet = CharSet.Ansi)]
        internal static extern AttributeId ApiInfo_GetAttributeId(string attributeName);

        [DllImport(ExternalApiDll, EntryPoint = "ApiInfo_GetAttributeIdName")]
        internal static extern IntPtr ApiInfo_GetAttributeIdName(AttributeId id);

        /// <summary>
        /// Second overload of ApiInfo_GetAttributeIdName keyed by name; it is bound to a separate
        /// entry point from the AttributeId form above.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiInfo_GetAttributeIdName2", CharSet = CharSet.Ansi)]
        internal static extern IntPtr ApiInfo_GetAttributeIdName(string attributeName);

        [DllImport(ExternalApiDll, EntryPoint = "ApiInfo_GetPinName")]
        internal static extern IntPtr ApiInfo_GetPinName(PinId id);

        /// <summary>
        /// Mirror of the attribute lookups for pins: GetPinName and GetPinIdName map a PinId to a
        /// native string pointer, and GetPinId maps an ANSI name back to a PinId.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiInfo_GetPinId", CharSet = CharSet.Ansi)]
        internal static extern PinId ApiInfo_GetPinId(string pinName);

        [DllImport(ExternalApiDll, EntryPoint = "ApiInfo_GetPinIdName")]
        internal static extern IntPtr ApiInfo_GetPinIdName(PinId id);

        [DllImport(ExternalApiDll, EntryPoint = "ApiInfo_GetPinIdName2", CharSet = CharSet.Ansi)]
        internal static extern IntPtr ApiInfo_GetPinIdName(string pinName);

        /// <summary>
        /// Returns two native arrays through out pointers, each with its length as SizeT. Walk each
        /// by its own count (ToUInt64); a count of 0 means that pointer is not to be read.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiInfo_GetCompatibleTypes")]
        internal static extern void ApiInfo_GetCompatibleTypes(NodePinType outType,
            out IntPtr compatGraphs, out SizeT compatGraphsSize, out IntPtr compatNodes, out SizeT compatNodesSize);

        // returns UTF8 string
        [DllImport(ExternalApiDll, EntryPoint = "ApiInfo_OsVersionInfo")]
        internal static extern IntPtr ApiInfo_OsVersionInfo();

        // cpu vendor is returned in a shared UTF8 buffer
        // cpu model is returned in newly allocated UTF8 string
        [DllImport(ExternalApiDll, EntryPoint = "ApiInfo_CpuInfo")]
        internal static extern void ApiInfo_CpuInfo(out IntPtr cpuVendor, out IntPtr cpuModel, out UInt32 clockSpeedMhz, out UInt32 nbCores);

        // ret shared UTF8 string
        [DllImport(ExternalApiDll, EntryPoint = "ApiInfo_RenderPassName")]
        internal static extern IntPtr ApiInfo_RenderPassName(RenderPassId renderPassId);

        // ret shared UTF8 string
        [DllImport(ExternalApiDll, EntryPoint = "ApiInfo_RenderPassShortName")]
        internal static extern IntPtr ApiInfo_RenderPassShortName(RenderPassId renderPassId);

        // renderPassId->pinId
        [DllImport(ExternalApiDll, EntryPoint = "ApiInfo_RenderPassIdToPinId")]
        internal static extern PinId ApiInfo_RenderPassIdToPinId(RenderPassId renderPassId);

        // pinId->renderPassId
        [DllImport(ExternalApiDll, EntryPoint = "ApiInfo_PinIdToRenderPassId")]
        internal static extern RenderPassId ApiInfo_PinIdToRenderPassId(PinId pinId);

        /// <summary>
        /// Unlike ApiInfo_RenderPassIdToPinId, which returns a PinId with no success flag, this
        /// form reports through its one-byte bool whether a mapping exists. Read pinId only after
        /// it returns true.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiInfo_FindPinIdForRenderPassId")]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern bool ApiInfo_FindPinIdForRenderPassId(RenderPassId renderPassId, out PinId pinId);

        /// <summary>
        /// Reverse of ApiInfo_FindPinIdForRenderPassId, with the same rule: renderPassId carries a
        /// result only when the call returns true.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiInfo_FindRenderPassIdForPinId")]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern bool ApiInfo_FindRenderPassIdForPinId(PinId pinId, out RenderPassId renderPassId);

        /// <summary>
        /// Returns a pointer to length render pass ids laid out one after another. Element i sits
        /// at the pointer plus i times the size of the RenderPassId underlying type.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiInfo_GetAllRenderPassIds")]
        internal static extern IntPtr ApiInfo_GetAllRenderPassIds(out SizeT length);

        // release, delete
        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_Destroy")]
        internal static extern void ApiItem_Destroy(IntPtr @this);

        // name
        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_Name")]
        internal static extern IntPtr ApiItem_Name(IntPtr @this);

        /// <summary>
        /// The name goes out as an ANSI byte string, while ApiItem_Name returns a pointer that is
        /// decoded as UTF-8, so a name with characters outside the ANSI code page may not read back
        /// the same.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetName", CharSet = CharSet.Ansi)]
        internal static extern void ApiItem_SetName(IntPtr @this, string name);

        // tree position
        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_Position")]
        internal static extern void ApiItem_Position(IntPtr @this, out OctaneFloat2 pos);

        /// <summary>
        /// Takes the position by value, marked [In]; its getter ApiItem_Position returns it through
        /// an out parameter instead.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetPosition")]
        internal static extern void ApiItem_SetPosition(IntPtr @this, [In] OctaneFloat2 pos);

        // creation timestamp
        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_Time")]
        internal static extern float ApiItem_Time(IntPtr @this);

        // type of pin that connects to graph
        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_OutType")]
        internal static extern NodePinType ApiItem_OutType(IntPtr @this);

        // Node Graph Editor
        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_CollectItemTree")]
        internal static extern void ApiItem_CollectItemTree(IntPtr @this, IntPtr treeItems);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_DeleteUnconnectedItems")]
        internal static extern void ApiItem_DeleteUnconnectedItems(IntPtr @this);

        // Serial version of an item. Increased whenever a change that would cause an update is methodially applied to an item.
        // Ex. connecting something to an pin, setting a property on a node, changing a graph shutter time...
        // The version of a sheet is the same as the version of the root graph below
        // The version of a graph is the same as the version of its owner if the owner is a graph and not a pin.
        // The version of a node is the same as the version of a graph that owns it.
        // It does NOT increase with animation sampling.
        // New items start with version 1.
        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_Version")]
        internal static extern UInt32 ApiItem_Version(IntPtr @this);

        // plugin data - a pointer to a UTF-8 string in memory that is preserved through save and load octane.
        // its memory is managed by Octane and it is released when the item gets destroyed or replaced
        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_PluginData")]
        internal static extern IntPtr ApiItem_PluginData(IntPtr @this);

        /// <summary>
        /// Counterpart of ApiItem_PluginData. The pointer is passed through unchanged, so it has to
        /// address a null-terminated UTF-8 string in unmanaged memory, such as one from
        /// Marshal.StringToCoTaskMemUTF8, not a managed string that the collector can move.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetPluginData")]
        internal static extern void ApiItem_SetPluginData(IntPtr @this, IntPtr data);

        /// <summary>
        /// The Is* checks each return a one-byte bool (I1). They are the guards to use before
        /// casting a handle with ApiItem_ToGraph or ApiItem_ToNode.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_IsGraph")]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern bool ApiItem_IsGraph(IntPtr @this);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_IsNode")]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern bool ApiItem_IsNode(IntPtr @this);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_IsLinker")]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern bool ApiItem_IsLinker(IntPtr @this);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_IsInputLinker")]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern bool ApiItem_IsInputLinker(IntPtr @this);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_IsOutputLinker")]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern bool ApiItem_IsOutputLinker(IntPtr @this);

        // casting

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_ToGraph")]
        internal static extern IntPtr ApiItem_ToGraph(IntPtr @this);

        /// <summary>
        /// Call only after the matching ApiItem_IsNode check, as with ApiItem_ToGraph and
        /// ApiItem_IsGraph.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_ToNode")]
        internal static extern IntPtr ApiItem_ToNode(IntPtr @this);

        // owner/owned

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_HasOwner")]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern bool ApiItem_HasOwner(IntPtr @this);

        /// <summary>
        /// GraphOwned and PinOwned tell which of ApiItem_GraphOwner and ApiItem_PinOwner applies.
        /// Check ApiItem_HasOwner first for items that may have no owner at all.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GraphOwned")]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern bool ApiItem_GraphOwned(IntPtr @this);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_PinOwned")]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern bool ApiItem_PinOwned(IntPtr @this);

        /// <summary>
        /// Returns the owning graph's handle; pair it with a true result from ApiItem_GraphOwned.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GraphOwner")]
        internal static extern IntPtr ApiItem_GraphOwner(IntPtr @this);

        /// <summary>
        /// pinIx is an out parameter in the native API. The owner's pin index comes back through
        /// it.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_PinOwner")]
        internal static extern IntPtr ApiItem_PinOwner(IntPtr @this, out UInt32 pinIx);

        // attributes

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_AttrCount")]
        internal static extern UInt32 ApiItem_AttrCount(IntPtr @this);

        /// <summary>
        /// Attribute access comes in three keyings, repeated through the rest of the ApiItem
        /// section. An attribute is named by AttributeId, by ANSI name (entry points ending in 2 or
        /// ByName), or by zero-based index below ApiItem_AttrCount (entry points ending in Ix). The
        /// index is a position in this item's attribute list, not an id.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_HasAttr")]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern bool ApiItem_HasAttr(IntPtr @this, AttributeId id);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_HasAttr2", CharSet = CharSet.Ansi)]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern bool ApiItem_HasAttr(IntPtr @this, string name);

        /// <summary>
        /// Maps an id to that position. It returns true and sets foundIndex on success; on false,
        /// do not use foundIndex. Passing a found index to ApiItem_AttrIdIx maps it back to an id.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_FindAttr")]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern bool ApiItem_FindAttr(IntPtr @this, AttributeId id, out UInt32 foundIndex);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_FindAttr2", CharSet = CharSet.Ansi)]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern bool ApiItem_FindAttr(IntPtr @this, string name, out UInt32 foundIndex);

        /// <summary>
        /// Name-to-id lookup on this particular item, unlike ApiInfo_GetAttributeId, which needs no
        /// item.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_AttrId", CharSet = CharSet.Ansi)]
        internal static extern AttributeId ApiItem_AttrId(IntPtr @this, string name);

        /// <summary>
        /// index must be below ApiItem_AttrCount for the same item.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_AttrIdIx")]
        internal static extern AttributeId ApiItem_AttrIdIx(IntPtr @this, UInt32 index);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_AttrName")]
        internal static extern IntPtr ApiItem_AttrName(IntPtr @this, AttributeId id);

        /// <summary>
        /// Returns a native string pointer for the attribute at that position; decode it the same
        /// way as ApiItem_AttrName.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_AttrNameIx")]
        internal static extern IntPtr ApiItem_AttrNameIx(IntPtr @this, UInt32 index);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_AttrType")]
        internal static extern AttributeType ApiItem_AttrType(IntPtr @this, AttributeId id);

        /// <summary>
        /// The explicit LPStr states what CharSet.Ansi already implies for a string parameter, so
        /// the name is converted the same way as in the other name-keyed entries.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_AttrType2", CharSet = CharSet.Ansi)]
        internal static extern AttributeType ApiItem_AttrType(IntPtr @this, [MarshalAs(UnmanagedType.LPStr)] string attrName);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_AttrTypeIx")]
        internal static extern AttributeType ApiItem_AttrTypeIx(IntPtr @this, UInt32 index);

        /// <summary>
        /// Returns a pointer to an ApiAttributeInfo; read it with
        /// Marshal.PtrToStructure&lt;ApiAttributeInfo&gt;. The name and index forms below return
        /// the same kind of pointer.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_AttrInfo")]
        internal static extern IntPtr ApiItem_AttrInfo(IntPtr @this, AttributeId id);

        // returns ApiAttributeInfo
        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_AttrInfo2", CharSet = CharSet.Ansi)]
        internal static extern IntPtr ApiItem_AttrInfo(IntPtr @this, [MarshalAs(UnmanagedType.LPStr)] string attrName);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_AttrInfoIx")]
        internal static extern IntPtr ApiItem_AttrInfoIx(IntPtr @this, UInt32 index);   // retrieves ApiAttributeInfo

        /// <summary>
        /// A whole-item check; the IsDirtyAttr forms below narrow it to one attribute by id, name
        /// or index.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_AttrAreDirty")]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern bool ApiItem_AttrAreDirty(IntPtr @this);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_IsDirtyAttr")]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern bool ApiItem_IsDirtyAttr(IntPtr @this, AttributeId id);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_IsDirtyAttr2", CharSet = CharSet.Ansi)]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern bool ApiItem_IsDirtyAttr(IntPtr @this, [MarshalAs(UnmanagedType.LPStr)] string attrName);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_IsDirtyAttrIx")]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern bool ApiItem_IsDirtyAttrIx(IntPtr @this, UInt32 index);

        /// <summary>
        /// Copies one attribute value from srcItem into this item's destId. The source can be named
        /// by id, by name or by index, but the destination is always an id. evaluate is passed
        /// through to the native side unchanged.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_CopyAttrFrom")]
        internal static extern void ApiItem_CopyAttrFrom(IntPtr @this, AttributeId destId, IntPtr srcItem, AttributeId srcId, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_CopyAttrFrom2", CharSet = CharSet.Ansi)]
        internal static extern void ApiItem_CopyAttrFrom(IntPtr @this, AttributeId destId, IntPtr srcItem, [MarshalAs(UnmanagedType.LPStr)] string srcAttrName, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_CopyAttrFromIx")]
        internal static extern void ApiItem_CopyAttrFromIx(IntPtr @this, AttributeId destId, IntPtr srcItem, UInt32 srcAttrIx, bool evaluate);

        /// <summary>
        /// Whole-item form that takes no ids and copies from srcItem in one call.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_CopyAttrFrom3")]
        internal static extern void ApiItem_CopyAttrFrom(IntPtr @this, IntPtr srcItem, bool evaluate);

        /// <summary>
        /// ClearAllAttr and the ClearAttr forms reset values on this item; evaluate is passed
        /// through the same way as in the setters.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_ClearAllAttr")]
        internal static extern void ApiItem_ClearAllAttr(IntPtr @this, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_ClearAttr")]
        internal static extern void ApiItem_ClearAttr(IntPtr @this, AttributeId id, bool evaluate);

        /// <summary>
        /// No CharSet is set here, but DllImport's default string marshaling is ANSI, so the
        /// explicit LPStr yields the same conversion as the name-keyed entries that name
        /// CharSet.Ansi.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_ClearAttr2")]
        internal static extern void ApiItem_ClearAttr(IntPtr @this, [MarshalAs(UnmanagedType.LPStr)] string name, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_ClearAttrIx")]
        internal static extern void ApiItem_ClearAttrIx(IntPtr @this, UInt32 index, bool evaluate);

        // Getters for single values

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetBool")]
        internal static extern void ApiItem_Get(IntPtr @this, AttributeId id, out bool value);

        /// <summary>
        /// The single-value getters all share the name ApiItem_Get and differ only in the type of
        /// the out parameter. The compiler picks the entry point from the declared type of the
        /// variable passed, so a float variable reaches ApiItem_GetFloat and an OctaneInt3 variable
        /// reaches ApiItem_GetInt3.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetInt")]
        internal static extern void ApiItem_Get(IntPtr @this, AttributeId id, out int value);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetInt2")]
        internal static extern void ApiItem_Get(IntPtr @this, AttributeId id, out OctaneInt2 value);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetInt3")]
        internal static extern void ApiItem_Get(IntPtr @this, AttributeId id, out OctaneInt3 value);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetInt4")]
        internal static extern void ApiItem_Get(IntPtr @this, AttributeId id, out OctaneInt4 value);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetFloat")]
        internal static extern void ApiItem_Get(IntPtr @this, AttributeId id, out float value);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetFloat2")]
        internal static extern void ApiItem_Get(IntPtr @this, AttributeId id, out OctaneFloat2 value);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetFloat3")]
        internal static extern void ApiItem_Get(IntPtr @this, AttributeId id, out OctaneFloat3 value);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetFloat4")]
        internal static extern void ApiItem_Get(IntPtr @this, AttributeId id, out OctaneFloat4 value);

        /// <summary>
        /// The matrix is filled in place through out, so the layout of OctaneMatrix has to match
        /// the native matrix exactly.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetMatrix")]
        internal static extern void ApiItem_Get(IntPtr @this, AttributeId id, out OctaneMatrix value);

        /// <summary>
        /// Decode the returned pointer with Marshal.PtrToStringUTF8; a zero pointer decodes to null
        /// rather than an empty string.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetString")]
        internal static extern void ApiItem_Get(IntPtr @this, AttributeId id, out IntPtr value); //char* UTF-8, need to allocate the string, returns strlen of the full string, if the provided buffer is too small

        // Getters for arrays (passed or returned into to ApiArray<T> structs)

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetBoolArray")]
        internal static extern void ApiItem_Get(IntPtr @this, AttributeId id, OctaneArray<bool> arr);

        /// <summary>
        /// Array getters take an OctaneArray&lt;T&gt; instance for the native side to fill. The
        /// generic argument selects the entry point, one per element type, and the ByName and Ix
        /// families below repeat the same element types.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetIntArray")]
        internal static extern void ApiItem_Get(IntPtr @this, AttributeId id, OctaneArray<int> arr);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetInt2Array")]
        internal static extern void ApiItem_Get(IntPtr @this, AttributeId id, OctaneArray<OctaneInt2> arr);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetInt3Array")]
        internal static extern void ApiItem_Get(IntPtr @this, AttributeId id, OctaneArray<OctaneInt3> arr);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetInt4Array")]
        internal static extern void ApiItem_Get(IntPtr @this, AttributeId id, OctaneArray<OctaneInt4> arr);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetFloatArray")]
        internal static extern void ApiItem_Get(IntPtr @this, AttributeId id, OctaneArray<float> arr);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetFloat2Array")]
        internal static extern void ApiItem_Get(IntPtr @this, AttributeId id, OctaneArray<OctaneFloat2> arr);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetFloat3Array")]
        internal static extern void ApiItem_Get(IntPtr @this, AttributeId id, OctaneArray<OctaneFloat3> arr);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetFloat4Array")]
        internal static extern void ApiItem_Get(IntPtr @this, AttributeId id, OctaneArray<OctaneFloat4> arr);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetMatrixArray")]
        internal static extern void ApiItem_Get(IntPtr @this, AttributeId id, OctaneArray<OctaneMatrix> arr);

        /// <summary>
        /// String arrays go through the same OctaneArray wrapper as the numeric types, with their
        /// own entry point.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetStringArray")]
        internal static extern void ApiItem_Get(IntPtr @this, AttributeId id, OctaneArray<String> arr);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetByteArray")]
        internal static extern void ApiItem_Get(IntPtr @this, AttributeId id, OctaneArray<byte> arr); //  bytes

        // Getters for single values with attr name

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetBoolByName", CharSet = CharSet.Ansi)]
        internal static extern void ApiItem_Get(IntPtr @this, string name, out bool value);

        /// <summary>
        /// The name-keyed getters mirror the id-keyed set one for one. The name is converted with
        /// CharSet.Ansi and must match an attribute name the item knows, such as one returned by
        /// ApiItem_AttrName.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetIntByName", CharSet = CharSet.Ansi)]
        internal static extern void ApiItem_Get(IntPtr @this, string name, out int value);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetInt2ByName", CharSet = CharSet.Ansi)]
        internal static extern void ApiItem_Get(IntPtr @this, string name, out OctaneInt2 value);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetInt3ByName", CharSet = CharSet.Ansi)]
        internal static extern void ApiItem_Get(IntPtr @this, string name, out OctaneInt3 value);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetInt4ByName", CharSet = CharSet.Ansi)]
        internal static extern void ApiItem_Get(IntPtr @this, string name, out OctaneInt4 value);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetFloatByName", CharSet = CharSet.Ansi)]
        internal static extern void ApiItem_Get(IntPtr @this, string name, out float value);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetFloat2ByName", CharSet = CharSet.Ansi)]
        internal static extern void ApiItem_Get(IntPtr @this, string name, out OctaneFloat2 value);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetFloat3ByName", CharSet = CharSet.Ansi)]
        internal static extern void ApiItem_Get(IntPtr @this, string name, out OctaneFloat3 value);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetFloat4ByName", CharSet = CharSet.Ansi)]
        internal static extern void ApiItem_Get(IntPtr @this, string name, out OctaneFloat4 value);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetMatrixByName", CharSet = CharSet.Ansi)]
        internal static extern void ApiItem_Get(IntPtr @this, string name, out OctaneMatrix value);

        /// <summary>
        /// Returns the same kind of UTF-8 pointer as the id-keyed string getter.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetStringByName", CharSet = CharSet.Ansi)]
        internal static extern void ApiItem_Get(IntPtr @this, string name, out IntPtr value); //char* UTF-8, need to allocate the string, returns strlen of the full string, if the provided buffer is too small

        // Getters for arrays (passed or returned into to ApiArray<T> structs) with attr name
        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetBoolArrayByName", CharSet = CharSet.Ansi)]
        internal static extern void ApiItem_Get(IntPtr @this, string name, OctaneArray<bool> arr);

        /// <summary>
        /// Array getters by name follow the same OctaneArray pattern as the id forms, with the ANSI
        /// name taking the place of the id.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetIntArrayByName", CharSet = CharSet.Ansi)]
        internal static extern void ApiItem_Get(IntPtr @this, string name, OctaneArray<int> arr);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetInt2ArrayByName", CharSet = CharSet.Ansi)]
        internal static extern void ApiItem_Get(IntPtr @this, string name, OctaneArray<OctaneInt2> arr);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetInt3ArrayByName", CharSet = CharSet.Ansi)]
        internal static extern void ApiItem_Get(IntPtr @this, string name, OctaneArray<OctaneInt3> arr);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetInt4ArrayByName", CharSet = CharSet.Ansi)]
        internal static extern void ApiItem_Get(IntPtr @this, string name, OctaneArray<OctaneInt4> arr);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetFloatArrayByName", CharSet = CharSet.Ansi)]
        internal static extern void ApiItem_Get(IntPtr @this, string name, OctaneArray<float> arr);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetFloat2ArrayByName", CharSet = CharSet.Ansi)]
        internal static extern void ApiItem_Get(IntPtr @this, string name, OctaneArray<OctaneFloat2> arr);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetFloat3ArrayByName", CharSet = CharSet.Ansi)]
        internal static extern void ApiItem_Get(IntPtr @this, string name, OctaneArray<OctaneFloat3> arr);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetFloat4ArrayByName", CharSet = CharSet.Ansi)]
        internal static extern void ApiItem_Get(IntPtr @this, string name, OctaneArray<OctaneFloat4> arr);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetMatrixArrayByName", CharSet = CharSet.Ansi)]
        internal static extern void ApiItem_Get(IntPtr @this, string name, OctaneArray<OctaneMatrix> arr);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetStringArrayByName", CharSet = CharSet.Ansi)]
        internal static extern void ApiItem_Get(IntPtr @this, string name, OctaneArray<String> arr);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetByteArrayByName", CharSet = CharSet.Ansi)]
        internal static extern void ApiItem_Get(IntPtr @this, string name, OctaneArray<byte> arr);

        // Getters for single values with attribute index

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetBoolIx")]
        internal static extern void ApiItem_GetIx(IntPtr @this, UInt32 index, out bool value);

        /// <summary>
        /// Index-keyed getters take a position below ApiItem_AttrCount, not an AttributeId, even
        /// though both are integers underneath; mixing them up reads a different attribute or none.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetIntIx")]
        internal static extern void ApiItem_GetIx(IntPtr @this, UInt32 index, out int value);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetInt2Ix")]
        internal static extern void ApiItem_GetIx(IntPtr @this, UInt32 index, out OctaneInt2 value);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetInt3Ix")]
        internal static extern void ApiItem_GetIx(IntPtr @this, UInt32 index, out OctaneInt3 value);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetInt4Ix")]
        internal static extern void ApiItem_GetIx(IntPtr @this, UInt32 index, out OctaneInt4 value);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetFloatIx")]
        internal static extern void ApiItem_GetIx(IntPtr @this, UInt32 index, out float value);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetFloat2Ix")]
        internal static extern void ApiItem_GetIx(IntPtr @this, UInt32 index, out OctaneFloat2 value);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetFloat3Ix")]
        internal static extern void ApiItem_GetIx(IntPtr @this, UInt32 index, out OctaneFloat3 value);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetFloat4Ix")]
        internal static extern void ApiItem_GetIx(IntPtr @this, UInt32 index, out OctaneFloat4 value);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetMatrixIx")]
        internal static extern void ApiItem_GetIx(IntPtr @this, UInt32 index, out OctaneMatrix value);

        /// <summary>
        /// Same UTF-8 pointer convention as the id and name string getters.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetStringIx")]
        internal static extern void ApiItem_GetIx(IntPtr @this, UInt32 index, out IntPtr value); //char* UTF-8, need to allocate the string, returns strlen of the full string, if the provided buffer is too small

        // Getters for arrays (passed or returned into to ApiArray<T> structs) with attribute index

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetBoolArrayIx")]
        internal static extern void ApiItem_GetIx(IntPtr @this, UInt32 index, OctaneArray<bool> arr);

        /// <summary>
        /// Index-keyed array getters keep the OctaneArray element-type dispatch of the other two
        /// families.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetIntArrayIx")]
        internal static extern void ApiItem_GetIx(IntPtr @this, UInt32 index, OctaneArray<int> arr);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetInt2ArrayIx")]
        internal static extern void ApiItem_GetIx(IntPtr @this, UInt32 index, OctaneArray<OctaneInt2> arr);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetInt3ArrayIx")]
        internal static extern void ApiItem_GetIx(IntPtr @this, UInt32 index, OctaneArray<OctaneInt3> arr);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetInt4ArrayIx")]
        internal static extern void ApiItem_GetIx(IntPtr @this, UInt32 index, OctaneArray<OctaneInt4> arr);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetFloatArrayIx")]
        internal static extern void ApiItem_GetIx(IntPtr @this, UInt32 index, OctaneArray<float> arr);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetFloat2ArrayIx")]
        internal static extern void ApiItem_GetIx(IntPtr @this, UInt32 index, OctaneArray<OctaneFloat2> arr);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetFloat3ArrayIx")]
        internal static extern void ApiItem_GetIx(IntPtr @this, UInt32 index, OctaneArray<OctaneFloat3> arr);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetFloat4ArrayIx")]
        internal static extern void ApiItem_GetIx(IntPtr @this, UInt32 index, OctaneArray<OctaneFloat4> arr);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetMatrixArrayIx")]
        internal static extern void ApiItem_GetIx(IntPtr @this, UInt32 index, OctaneArray<OctaneMatrix> arr);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetStringArrayIx")]
        internal static extern void ApiItem_GetIx(IntPtr @this, UInt32 index, OctaneArray<String> arr);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetByteArrayIx")]
        internal static extern void ApiItem_GetIx(IntPtr @this, UInt32 index, OctaneArray<byte> arr);

        // Setters for single values

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetBool")]
        internal static extern void ApiItem_Set(IntPtr @this, AttributeId id, bool value, bool evaluate);

        /// <summary>
        /// Scalar setters pass bool, int and float by value. evaluate is passed through unchanged
        /// on every setter in this section.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetInt")]
        internal static extern void ApiItem_Set(IntPtr @this, AttributeId id, int value, bool evaluate);

        /// <summary>
        /// [In] ref passes the address of the caller's struct and copies nothing back, so the
        /// caller's variable is the same after the call.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetInt2")]
        internal static extern void ApiItem_Set(IntPtr @this, AttributeId id, [In] ref OctaneInt2 value, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetInt3")]
        internal static extern void ApiItem_Set(IntPtr @this, AttributeId id, [In] ref OctaneInt3 value, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetInt4")]
        internal static extern void ApiItem_Set(IntPtr @this, AttributeId id, [In] ref OctaneInt4 value, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetFloat")]
        internal static extern void ApiItem_Set(IntPtr @this, AttributeId id, float value, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetFloat2")]
        internal static extern void ApiItem_Set(IntPtr @this, AttributeId id, [In] ref OctaneFloat2 value, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetFloat3")]
        internal static extern void ApiItem_Set(IntPtr @this, AttributeId id, [In] ref OctaneFloat3 value, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetFloat4")]
        internal static extern void ApiItem_Set(IntPtr @this, AttributeId id, [In] ref OctaneFloat4 value, bool evaluate);

        /// <summary>
        /// The matrix goes by address in the same way; its layout has to match the native matrix
        /// exactly.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetMatrix")]
        internal static extern void ApiItem_Set(IntPtr @this, AttributeId id, [In] ref OctaneMatrix value, bool evaluate);

        // Octave will free up the memory for this string (we allocate it with malloc and pass pointers to it)
        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetString", CharSet = CharSet.Ansi)]
        internal static extern void ApiItem_Set(IntPtr @this, AttributeId id, [MarshalAs(UnmanagedType.LPStr)] string value, bool evaluate);



        // Setters for arrays

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetBoolArray")]
        internal static extern void ApiItem_SetBoolArray(IntPtr @this, AttributeId id, IntPtr arr, SizeT size, bool evaluate);

        /// <summary>
        /// Typed array setters pass the managed array itself, which the runtime marshals as a
        /// pointer to its first element, while the length travels separately as SizeT. The bool and
        /// string array setters are the exceptions and take raw pointers.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetIntArray")]
        internal static extern void ApiItem_Set(IntPtr @this, AttributeId id, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] int[] arr, SizeT size, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetInt2Array")]
        internal static extern void ApiItem_Set(IntPtr @this, AttributeId id, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] OctaneInt2[] arr, SizeT size, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetInt3Array")]
        internal static extern void ApiItem_Set(IntPtr @this, AttributeId id, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] OctaneInt3[] arr, SizeT size, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetInt4Array")]
        internal static extern void ApiItem_Set(IntPtr @this, AttributeId id, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] OctaneInt4[] arr, SizeT size, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetFloatArray")]
        internal static extern void ApiItem_Set(IntPtr @this, AttributeId id, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] float[] arr, SizeT size, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetFloat2Array")]
        internal static extern void ApiItem_Set(IntPtr @this, AttributeId id, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] OctaneFloat2[] arr, SizeT size, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetFloat3Array")]
        internal static extern void ApiItem_Set(IntPtr @this, AttributeId id, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] OctaneFloat3[] arr, SizeT size, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetFloat4Array")]
        internal static extern void ApiItem_Set(IntPtr @this, AttributeId id, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] OctaneFloat4[] arr, SizeT size, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetMatrixArray")]
        internal static extern void ApiItem_Set(IntPtr @this, AttributeId id, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] OctaneMatrix[] arr, SizeT size, bool evaluate);

        /// <summary>
        /// Takes a raw pointer that the caller prepares in unmanaged memory and keeps valid until
        /// the call returns; the runtime performs no conversion on it.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetStringArray")]
        internal static extern void ApiItem_SetStringArray(IntPtr @this, AttributeId id, IntPtr arr, SizeT size, bool evaluate);

        /// <summary>
        /// The byte form follows the same typed-array pattern as the int and float setters.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetByteArray")]
        internal static extern void ApiItem_Set(IntPtr @this, AttributeId id, [In, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] byte[] arr, SizeT size, bool evaluate);


        // Setters for single values with attr name

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetBoolByName", CharSet = CharSet.Ansi)]
        internal static extern void ApiItem_Set(IntPtr @this, string name, bool value, bool evaluate);

        /// <summary>
        /// Name-keyed scalar setters: the ANSI name replaces the AttributeId and the value is
        /// passed the same way as in the id forms.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetIntByName", CharSet = CharSet.Ansi)]
        internal static extern void ApiItem_Set(IntPtr @this, string name, int value, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetInt2ByName", CharSet = CharSet.Ansi)]
        internal static extern void ApiItem_Set(IntPtr @this, string name, [In] ref OctaneInt2 value, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetInt3ByName", CharSet = CharSet.Ansi)]
        internal static extern void ApiItem_Set(IntPtr @this, string name, [In] ref OctaneInt3 value, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetInt4ByName", CharSet = CharSet.Ansi)]
        internal static extern void ApiItem_Set(IntPtr @this, string name, [In] ref OctaneInt4 value, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetFloatByName", CharSet = CharSet.Ansi)]
        internal static extern void ApiItem_Set(IntPtr @this, string name, float value, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetFloat2ByName", CharSet = CharSet.Ansi)]
        internal static extern void ApiItem_Set(IntPtr @this, string name, [In] ref OctaneFloat2 value, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetFloat3ByName", CharSet = CharSet.Ansi)]
        internal static extern void ApiItem_Set(IntPtr @this, string name, [In] ref OctaneFloat3 value, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetFloat4ByName", CharSet = CharSet.Ansi)]
        internal static extern void ApiItem_Set(IntPtr @this, string name, [In] ref OctaneFloat4 value, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetMatrixByName", CharSet = CharSet.Ansi)]
        internal static extern void ApiItem_Set(IntPtr @this, string name, [In] ref OctaneMatrix value, bool evaluate);

        /// <summary>
        /// Both the name and the value are converted with CharSet.Ansi. On Windows the value string
        /// therefore reaches the native side in the system ANSI code page, not as UTF-8.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetStringByName", CharSet = CharSet.Ansi)]
        internal static extern void ApiItem_Set(IntPtr @this, string name, string value, bool evaluate);

        // Setters for arrays

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetBoolArrayByName", CharSet = CharSet.Ansi)]
        internal static extern void ApiItem_SetBoolArray(IntPtr @this, string name, IntPtr arr, SizeT size, bool evaluate);

        /// <summary>
        /// Every name-keyed array setter takes a raw IntPtr buffer, even for int and float. The
        /// caller allocates or pins the data (Marshal.AllocHGlobal with Marshal.Copy, or a fixed or
        /// GCHandle pin) and keeps it in place until the call returns.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetIntArrayByName", CharSet = CharSet.Ansi)]
        internal static extern void ApiItem_SetIntArray(IntPtr @this, string name, IntPtr arr, SizeT size, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetInt2ArrayByName", CharSet = CharSet.Ansi)]
        internal static extern void ApiItem_SetInt2Array(IntPtr @this, string name, IntPtr arr, SizeT size, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetInt3ArrayByName", CharSet = CharSet.Ansi)]
        internal static extern void ApiItem_SetInt3Array(IntPtr @this, string name, IntPtr arr, SizeT size, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetInt4ArrayByName", CharSet = CharSet.Ansi)]
        internal static extern void ApiItem_SetInt4Array(IntPtr @this, string name, IntPtr arr, SizeT size, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetFloatArrayByName", CharSet = CharSet.Ansi)]
        internal static extern void ApiItem_SetFloatArray(IntPtr @this, string name, IntPtr arr, SizeT size, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetFloat2ArrayByName", CharSet = CharSet.Ansi)]
        internal static extern void ApiItem_SetFloat2Array(IntPtr @this, string name, IntPtr arr, SizeT size, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetFloat3ArrayByName", CharSet = CharSet.Ansi)]
        internal static extern void ApiItem_SetFloat3Array(IntPtr @this, string name, IntPtr arr, SizeT size, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetFloat4ArrayByName", CharSet = CharSet.Ansi)]
        internal static extern void ApiItem_SetFloat4Array(IntPtr @this, string name, IntPtr arr, SizeT size, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetMatrixArrayByName", CharSet = CharSet.Ansi)]
        internal static extern void ApiItem_SetMatrixArray(IntPtr @this, string name, IntPtr arr, SizeT size, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetStringArrayByName", CharSet = CharSet.Ansi)]
        internal static extern void ApiItem_SetStringArray(IntPtr @this, string name, IntPtr arr, SizeT size, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetByteArrayByName", CharSet = CharSet.Ansi)]
        internal static extern void ApiItem_SetByteArray(IntPtr @this, string name, IntPtr arr, SizeT size, bool evaluate);


        // Setters for single values with attr index

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetBoolIx")]
        internal static extern void ApiItem_SetIx(IntPtr @this, UInt32 index, bool value, bool evaluate);

        /// <summary>
        /// Index-keyed scalar setters: index is a position below ApiItem_AttrCount, and the value
        /// and evaluate are passed the same way as in the id forms.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetIntIx")]
        internal static extern void ApiItem_SetIx(IntPtr @this, UInt32 index, int value, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetInt2Ix")]
        internal static extern void ApiItem_SetIx(IntPtr @this, UInt32 index, [In] ref OctaneInt2 value, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetInt3Ix")]
        internal static extern void ApiItem_SetIx(IntPtr @this, UInt32 index, [In] ref OctaneInt3 value, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetInt4Ix")]
        internal static extern void ApiItem_SetIx(IntPtr @this, UInt32 index, [In] ref OctaneInt4 value, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetFloatIx")]
        internal static extern void ApiItem_SetIx(IntPtr @this, UInt32 index, float value, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetFloat2Ix")]
        internal static extern void ApiItem_SetIx(IntPtr @this, UInt32 index, [In] ref OctaneFloat2 value, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetFloat3Ix")]
        internal static extern void ApiItem_SetIx(IntPtr @this, UInt32 index, [In] ref OctaneFloat3 value, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetFloat4Ix")]
        internal static extern void ApiItem_SetIx(IntPtr @this, UInt32 index, [In] ref OctaneFloat4 value, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetMatrixIx")]
        internal static extern void ApiItem_SetIx(IntPtr @this, UInt32 index, [In] ref OctaneMatrix value, bool evaluate);

        /// <summary>
        /// The string value here is converted with CharSet.Ansi, as in the name-keyed string
        /// setter.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetStringIx", CharSet = CharSet.Ansi)]
        internal static extern void ApiItem_SetIx(IntPtr @this, UInt32 index, string value, bool evaluate);

        // Setters for arrays with attr index

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetBoolArrayIx")]
        internal static extern void ApiItem_SetBoolArrayIx(IntPtr @this, UInt32 index, IntPtr arr, SizeT size, bool evaluate);

        /// <summary>
        /// Index-keyed array setters share the raw-buffer contract of the name-keyed ones:
        /// caller-owned memory, with its length passed as SizeT.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetIntArrayIx")]
        internal static extern void ApiItem_SetIntArrayIx(IntPtr @this, UInt32 index, IntPtr arr, SizeT size, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetInt2ArrayIx")]
        internal static extern void ApiItem_SetInt2ArrayIx(IntPtr @this, UInt32 index, IntPtr arr, SizeT size, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetInt3ArrayIx")]
        internal static extern void ApiItem_SetInt3ArrayIx(IntPtr @this, UInt32 index, IntPtr arr, SizeT size, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetInt4ArrayIx")]
        internal static extern void ApiItem_SetInt4ArrayIx(IntPtr @this, UInt32 index, IntPtr arr, SizeT size, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetFloatArrayIx")]
        internal static extern void ApiItem_SetFloatArrayIx(IntPtr @this, UInt32 index, IntPtr arr, SizeT size, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetFloat2ArrayIx")]
        internal static extern void ApiItem_SetFloat2ArrayIx(IntPtr @this, UInt32 index, IntPtr arr, SizeT size, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetFloat3ArrayIx")]
        internal static extern void ApiItem_SetFloat3ArrayIx(IntPtr @this, UInt32 index, IntPtr arr, SizeT size, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetFloat4ArrayIx")]
        internal static extern void ApiItem_SetFloat4ArrayIx(IntPtr @this, UInt32 index, IntPtr arr, SizeT size, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetMatrixArrayIx")]
        internal static extern void ApiItem_SetMatrixArrayIx(IntPtr @this, UInt32 index, IntPtr arr, SizeT size, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetStringArrayIx")]
        internal static extern void ApiItem_SetStringArrayIx(IntPtr @this, UInt32 index, IntPtr arr, SizeT size, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetByteArrayIx")]
        internal static extern void ApiItem_SetByteArrayIx(IntPtr @this, UInt32 index, IntPtr arr, SizeT size, bool evaluate);


        // Animation
        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetAnimBool1")]
        internal static extern void ApiItem_GetAnimBool(IntPtr @this, AttributeId id, IntPtr times, IntPtr values);

        /// <summary>
        /// Animation getters write into caller-supplied buffers behind times and values. These
        /// first forms pass no length, so the buffers must already be large enough for whatever the
        /// native side writes; the numTimes forms below bound the times buffer explicitly.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetAnim1")]
        internal static extern void ApiItem_GetAnim1(IntPtr @this, AttributeId id, IntPtr times, IntPtr values);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetAnim2")]
        internal static extern void ApiItem_GetAnim2(IntPtr @this, AttributeId id, IntPtr times, IntPtr values);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetAnim3")]
        internal static extern void ApiItem_GetAnim3(IntPtr @this, AttributeId id, IntPtr times, IntPtr values);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetAnim4")]
        internal static extern void ApiItem_GetAnim4(IntPtr @this, AttributeId id, IntPtr times, IntPtr values);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetAnim5")]
        internal static extern void ApiItem_GetAnim5(IntPtr @this, AttributeId id, IntPtr times, IntPtr values);

        //Octane->API (Octave->C++)
        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetAnimBool2")]
        internal static extern void ApiItem_GetAnimBool(IntPtr @this, AttributeId id, IntPtr times, UIntPtr numTimes, IntPtr values);

        /// <summary>
        /// C# names and entry-point numbers do not line up. By id, the single-component form
        /// without a length is ApiItem_GetAnim1, while its numTimes form is ApiItem_GetAnim bound
        /// to ApiItem_GetAnim6, and ApiItem_GetAnim2 with numTimes binds to ApiItem_GetAnim7. The
        /// EntryPoint string, not the C# name, decides what runs.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetAnim6")]
        internal static extern void ApiItem_GetAnim(IntPtr @this, AttributeId id, IntPtr times, UIntPtr numTimes, IntPtr values);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetAnim7")]
        internal static extern void ApiItem_GetAnim2(IntPtr @this, AttributeId id, IntPtr times, UIntPtr numTimes, IntPtr values);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetAnim8")]
        internal static extern void ApiItem_GetAnim3(IntPtr @this, AttributeId id, IntPtr times, UIntPtr numTimes, IntPtr values);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetAnim9")]
        internal static extern void ApiItem_GetAnim4(IntPtr @this, AttributeId id, IntPtr times, UIntPtr numTimes, IntPtr values);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetAnim10")]
        internal static extern void ApiItem_GetAnim5(IntPtr @this, AttributeId id, IntPtr times, UIntPtr numTimes, IntPtr values);

        // Getters with attr names
        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetAnimBool3")]
        internal static extern void ApiItem_GetAnimBool(IntPtr @this, string name, IntPtr times, IntPtr values);

        /// <summary>
        /// Name-keyed animation getters set no CharSet, so the name goes out with DllImport's
        /// default ANSI marshaling, the same as the forms that set CharSet.Ansi.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetAnim11")]
        internal static extern void ApiItem_GetAnim(IntPtr @this, string name, IntPtr times, IntPtr values);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetAnim12")]
        internal static extern void ApiItem_GetAnim2(IntPtr @this, string name, IntPtr times, IntPtr values);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetAnim13")]
        internal static extern void ApiItem_GetAnim3(IntPtr @this, string name, IntPtr times, IntPtr values);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetAnim14")]
        internal static extern void ApiItem_GetAnim4(IntPtr @this, string name, IntPtr times, IntPtr values);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetAnim15")]
        internal static extern void ApiItem_GetAnim5(IntPtr @this, string name, IntPtr times, IntPtr values);

        //Octane->API (Octave->C++) 
        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetAnimBool4")]
        internal static extern void ApiItem_GetAnimBool(IntPtr @this, string name, IntPtr times, UIntPtr numTimes, IntPtr values);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetAnim16")]
        internal static extern void ApiItem_GetAnim(IntPtr @this, string name, IntPtr times, UIntPtr numTimes, IntPtr values);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetAnim17")]
        internal static extern void ApiItem_GetAnim2(IntPtr @this, string name, IntPtr times, UIntPtr numTimes, IntPtr values);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetAnim18")]
        internal static extern void ApiItem_GetAnim3(IntPtr @this, string name, IntPtr times, UIntPtr numTimes, IntPtr values);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetAnim19")]
        internal static extern void ApiItem_GetAnim4(IntPtr @this, string name, IntPtr times, UIntPtr numTimes, IntPtr values);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetAnim20")]
        internal static extern void ApiItem_GetAnim5(IntPtr @this, string name, IntPtr times, UIntPtr numTimes, IntPtr values);

        // Getters with attr inxes
        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetAnimBoolIx1")]
        internal static extern void ApiItem_GetAnimBoolIx(IntPtr @this, UInt32 index, IntPtr times, IntPtr values);

        /// <summary>
        /// Index-keyed animation getters; the C# suffix after Ix matches the suffix of the entry
        /// point it is bound to.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetAnimIx1")]
        internal static extern void ApiItem_GetAnimIx1(IntPtr @this, UInt32 index, IntPtr times, IntPtr values);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetAnimIx2")]
        internal static extern void ApiItem_GetAnimIx2(IntPtr @this, UInt32 index, IntPtr times, IntPtr values);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetAnimIx3")]
        internal static extern void ApiItem_GetAnimIx3(IntPtr @this, UInt32 index, IntPtr times, IntPtr values);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetAnimIx4")]
        internal static extern void ApiItem_GetAnimIx4(IntPtr @this, UInt32 index, IntPtr times, IntPtr values);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetAnimIx5")]
        internal static extern void ApiItem_GetAnimIx5(IntPtr @this, UInt32 index, IntPtr times, IntPtr values);

        //Octane->API (Octave->C++)
        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetAnimBoolIx2")]
        internal static extern void ApiItem_GetAnimBoolIx(IntPtr @this, UInt32 index, IntPtr times, UIntPtr numTimes, IntPtr values);

        /// <summary>
        /// The numTimes forms by index again map to higher entry-point numbers: ApiItem_GetAnimIx1
        /// with a length binds to ApiItem_GetAnimIx6, and so on up to Ix10.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetAnimIx6")]
        internal static extern void ApiItem_GetAnimIx1(IntPtr @this, UInt32 index, IntPtr times, UIntPtr numTimes, IntPtr values);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetAnimIx7")]
        internal static extern void ApiItem_GetAnimIx2(IntPtr @this, UInt32 index, IntPtr times, UIntPtr numTimes, IntPtr values);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetAnimIx8")]
        internal static extern void ApiItem_GetAnimIx3(IntPtr @this, UInt32 index, IntPtr times, UIntPtr numTimes, IntPtr values);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetAnimIx9")]
        internal static extern void ApiItem_GetAnimIx4(IntPtr @this, UInt32 index, IntPtr times, UIntPtr numTimes, IntPtr values);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_GetAnimIx10")]
        internal static extern void ApiItem_GetAnimIx5(IntPtr @this, UInt32 index, IntPtr times, UIntPtr numTimes, IntPtr values);

        // Setters

        //ApiItem_SetAnimBool: Assign animation values for data of type bool to an attribute. The data
        //type of the values and the attribute can be arbitrary, values will be converted if
        //possible. The input values must match the number of time samples (numTimes).
        //The first value provided for the parameter times represents time zero on Octane's time
        // line (e.g., a dynamic AlembicMesh node's Start frame parameter will match the try time
        //value).
        //The attribute must be marked as animatable in Octane's node database, this can be
        // checked with ApiItem_AttrInfo and related functions.
        //This function also determines the number of animation samples. These animation samples
        // apply to the entire node/graph.
        //After calling ApiItem_SetAnim the actual value output of the attribute will reflect the
        //values provided at the current time.

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetAnimBool1")]
        internal static extern void ApiItem_SetAnimBool(IntPtr @this, AttributeId id, IntPtr times, IntPtr values, UIntPtr numValues, bool evaluate);

        /// <summary>
        /// numValues counts the value samples, which the note above requires to equal the number of
        /// time samples. For example, times {0, 0.5, 1} with three values gives numValues 3, and
        /// the first time marks zero on the timeline.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetAnim")]
        internal static extern void ApiItem_SetAnim(IntPtr @this, AttributeId id, IntPtr times, IntPtr values, UIntPtr numValues, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetAnim2")]
        internal static extern void ApiItem_SetAnim2(IntPtr @this, AttributeId id, IntPtr times, IntPtr values, UIntPtr numValues, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetAnim3")]
        internal static extern void ApiItem_SetAnim3(IntPtr @this, AttributeId id, IntPtr times, IntPtr values, UIntPtr numValues, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetAnim4")]
        internal static extern void ApiItem_SetAnim4(IntPtr @this, AttributeId id, IntPtr times, IntPtr values, UIntPtr numValues, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetAnim5")]
        internal static extern void ApiItem_SetAnim5(IntPtr @this, AttributeId id, IntPtr times, IntPtr values, UIntPtr numValues, bool evaluate);

        // Extra method to set times with explicit length
        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetAnimBool2")]
        internal static extern void ApiItem_SetAnimBool(IntPtr @this, AttributeId id, IntPtr times, UIntPtr numTimes, IntPtr values, UIntPtr numValues, bool evaluate);

        /// <summary>
        /// The A forms pass numTimes before values, so the lengths of times and values travel
        /// separately; with three times and three values both are (UIntPtr)3.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetAnimA")]
        internal static extern void ApiItem_SetAnim(IntPtr @this, AttributeId id, IntPtr times, UIntPtr numTimes, IntPtr values, UIntPtr numValues, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetAnimA2")]
        internal static extern void ApiItem_SetAnim2(IntPtr @this, AttributeId id, IntPtr times, UIntPtr numTimes, IntPtr values, UIntPtr numValues, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetAnimA3")]
        internal static extern void ApiItem_SetAnim3(IntPtr @this, AttributeId id, IntPtr times, UIntPtr numTimes, IntPtr values, UIntPtr numValues, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetAnimA4")]
        internal static extern void ApiItem_SetAnim4(IntPtr @this, AttributeId id, IntPtr times, UIntPtr numTimes, IntPtr values, UIntPtr numValues, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetAnimA5")]
        internal static extern void ApiItem_SetAnim5(IntPtr @this, AttributeId id, IntPtr times, UIntPtr numTimes, IntPtr values, UIntPtr numValues, bool evaluate);

        // Setters with attr name
        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetAnimBool3", CharSet = CharSet.Ansi)]
        internal static extern void ApiItem_SetAnimBool(IntPtr @this, string name, IntPtr times, IntPtr values, UIntPtr numValues, bool evaluate);

        /// <summary>
        /// Name-keyed animation setters convert the name with CharSet.Ansi; times and values follow
        /// the same buffer contract as the id forms.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetAnim6", CharSet = CharSet.Ansi)]
        internal static extern void ApiItem_SetAnim(IntPtr @this, string name, IntPtr times, IntPtr values, UIntPtr numValues, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetAnim7", CharSet = CharSet.Ansi)]
        internal static extern void ApiItem_SetAnim2(IntPtr @this, string name, IntPtr times, IntPtr values, UIntPtr numValues, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetAnim8", CharSet = CharSet.Ansi)]
        internal static extern void ApiItem_SetAnim3(IntPtr @this, string name, IntPtr times, IntPtr values, UIntPtr numValues, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetAnim9", CharSet = CharSet.Ansi)]
        internal static extern void ApiItem_SetAnim4(IntPtr @this, string name, IntPtr times, IntPtr values, UIntPtr numValues, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetAnim10", CharSet = CharSet.Ansi)]
        internal static extern void ApiItem_SetAnim5(IntPtr @this, string name, IntPtr times, IntPtr values, UIntPtr numValues, bool evaluate);

        // Extra method to set times with explicit length
        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetAnimBool4", CharSet = CharSet.Ansi)]
        internal static extern void ApiItem_SetAnimBool(IntPtr @this, string name, IntPtr times, UIntPtr numTimes, IntPtr values, UIntPtr numValues, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetAnimA6", CharSet = CharSet.Ansi)]
        internal static extern void ApiItem_SetAnim(IntPtr @this, string name, IntPtr times, UIntPtr numTimes, IntPtr values, UIntPtr numValues, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetAnimA7", CharSet = CharSet.Ansi)]
        internal static extern void ApiItem_SetAnim2(IntPtr @this, string name, IntPtr times, UIntPtr numTimes, IntPtr values, UIntPtr numValues, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetAnimA8", CharSet = CharSet.Ansi)]
        internal static extern void ApiItem_SetAnim3(IntPtr @this, string name, IntPtr times, UIntPtr numTimes, IntPtr values, UIntPtr numValues, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetAnimA9", CharSet = CharSet.Ansi)]
        internal static extern void ApiItem_SetAnim4(IntPtr @this, string name, IntPtr times, UIntPtr numTimes, IntPtr values, UIntPtr numValues, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetAnimA10", CharSet = CharSet.Ansi)]
        internal static extern void ApiItem_SetAnim5(IntPtr @this, string name, IntPtr times, UIntPtr numTimes, IntPtr values, UIntPtr numValues, bool evaluate);

        // Setters with attr index

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetAnimBoolIx1")]
        internal static extern void ApiItem_SetAnimBoolIx(IntPtr @this, UInt32 index, IntPtr times, IntPtr values, UIntPtr numValues, bool evaluate);

        /// <summary>
        /// Index-keyed animation setters; index is a position below ApiItem_AttrCount, not an
        /// AttributeId.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetAnimIx")]
        internal static extern void ApiItem_SetAnimIx(IntPtr @this, UInt32 index, IntPtr times, IntPtr values, UIntPtr numValues, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetAnimIx2")]
        internal static extern void ApiItem_SetAnimIx2(IntPtr @this, UInt32 index, IntPtr times, IntPtr values, UIntPtr numValues, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetAnimIx3")]
        internal static extern void ApiItem_SetAnimIx3(IntPtr @this, UInt32 index, IntPtr times, IntPtr values, UIntPtr numValues, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetAnimIx4")]
        internal static extern void ApiItem_SetAnimIx4(IntPtr @this, UInt32 index, IntPtr times, IntPtr values, UIntPtr numValues, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetAnimIx5")]
        internal static extern void ApiItem_SetAnimIx5(IntPtr @this, UInt32 index, IntPtr times, IntPtr values, UIntPtr numValues, bool evaluate);

        // Extra method to set times with explicit length
        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetAnimBoolIx2")]
        internal static extern void ApiItem_SetAnimBoolIx(IntPtr @this, UInt32 index, IntPtr times, UIntPtr numTimes, IntPtr values, UIntPtr numValues, bool evaluate);

        /// <summary>
        /// Explicit-length index forms, bound to the ApiItem_SetAnimIxA entry points.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetAnimIxA")]
        internal static extern void ApiItem_SetAnimIx(IntPtr @this, UInt32 index, IntPtr times, UIntPtr numTimes, IntPtr values, UIntPtr numValues, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetAnimIxA2")]
        internal static extern void ApiItem_SetAnimIx2(IntPtr @this, UInt32 index, IntPtr times, UIntPtr numTimes, IntPtr values, UIntPtr numValues, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetAnimIxA3")]
        internal static extern void ApiItem_SetAnimIx3(IntPtr @this, UInt32 index, IntPtr times, UIntPtr numTimes, IntPtr values, UIntPtr numValues, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetAnimIxA4")]
        internal static extern void ApiItem_SetAnimIx4(IntPtr @this, UInt32 index, IntPtr times, UIntPtr numTimes, IntPtr values, UIntPtr numValues, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_SetAnimIxA5")]
        internal static extern void ApiItem_SetAnimIx5(IntPtr @this, UInt32 index, IntPtr times, UIntPtr numTimes, IntPtr values, UIntPtr numValues, bool evaluate);

        // Clear
        // API: Remove animation for an attribute, value is taken from last animation sample.
        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_ClearAnim")]
        internal static extern void ApiItem_ClearAnim(IntPtr @this, AttributeId id);

        /// <summary>
        /// Name-keyed form of ApiItem_ClearAnim, bound to its own entry point.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_ClearAnim2", CharSet = CharSet.Ansi)]
        internal static extern void ApiItem_ClearAnim(IntPtr @this, [MarshalAs(UnmanagedType.LPStr)] string name);

        /// <summary>
        /// Index-keyed form; index is a position below ApiItem_AttrCount.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_ClearAnimIx")]
        internal static extern void ApiItem_ClearAnimIx(IntPtr @this, UInt32 index);

        // API -> Graph, recursively evaluate this item and its inputs
        [DllImport(ExternalApiDll, EntryPoint = "ApiItem_Evaluate")]
        internal static extern void ApiItem_Evaluate(IntPtr @this);

        // Nodes //////////////////////////////////////////////////////////////////

        // construct new C++ object of the appropriate type for node

        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_Create")]
        internal static extern IntPtr ApiNode_Create(NodeType type, IntPtr ownerGraph, bool configurePins);

        /// <summary>
        /// Adds a pin of the given type and ANSI name to this node and reports success as a
        /// one-byte bool.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_AddDynamicPinForLoading", CharSet = CharSet.Ansi)]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern bool ApiNode_AddDynamicPinForLoading(IntPtr @this, NodePinType type, [MarshalAs(UnmanagedType.LPStr)] string name);

        // Returns ApiNodeInfo

        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_Info")]
        internal static extern IntPtr ApiNode_Info(IntPtr @this);

        /// <summary>
        /// Returns the node's type enum directly, while ApiNode_Info returns the fuller ApiNodeInfo
        /// record by pointer.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_Type")]
        internal static extern NodeType ApiNode_Type(IntPtr @this);

        /// <summary>
        /// Linked to the configurePins flag that ApiNode_Create and the NodeType forms of
        /// ApiNode_CreateInternal take.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_ConfigureEmptyPins")]
        internal static extern void ApiNode_ConfigureEmptyPins(IntPtr @this);

        // pins

        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_PinCount")]
        internal static extern UInt32 ApiNode_PinCount(IntPtr @this);

        /// <summary>
        /// PinCount, StaticPinCount and DynPinCount are separate queries; the Ix forms below take a
        /// pin position from 0 to ApiNode_PinCount - 1.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_StaticPinCount")]
        internal static extern UInt32 ApiNode_StaticPinCount(IntPtr @this);

        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_DynPinCount")]
        internal static extern UInt32 ApiNode_DynPinCount(IntPtr @this);

        /// <summary>
        /// Pin access follows the same three keyings as attributes: by PinId, by ANSI name (entry
        /// points ending in 2) and by position (entry points ending in Ix).
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_HasPin")]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern bool ApiNode_HasPin(IntPtr @this, PinId pinId);

        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_HasPin2", CharSet = CharSet.Ansi)]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern bool ApiNode_HasPin(IntPtr @this, [MarshalAs(UnmanagedType.LPStr)] string pinName);

        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_HasPinIx")]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern bool ApiNode_HasPinIx(IntPtr @this, UInt32 index);

        /// <summary>
        /// Maps a PinId to a position: on true foundIndex holds it, and on false foundIndex is not
        /// to be used.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_FindPin")]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern bool ApiNode_FindPin(IntPtr @this, PinId id, out UInt32 foundIndex);

        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_FindPin2", CharSet = CharSet.Ansi)]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern bool ApiNode_FindPin(IntPtr @this, string name, out UInt32 foundIndex);

        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_PinId", CharSet = CharSet.Ansi)]
        internal static extern PinId ApiNode_PinId(IntPtr @this, string name);

        /// <summary>
        /// index must be below ApiNode_PinCount for the same node.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_PinIdIx")]
        internal static extern PinId ApiNode_PinIdIx(IntPtr @this, UInt32 index);

        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_PinName")]
        internal static extern IntPtr ApiNode_PinName(IntPtr @this, PinId id);

        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_PinNameIx")]
        internal static extern IntPtr ApiNode_PinNameIx(IntPtr @this, UInt32 index);

        /// <summary>
        /// Labels and names are separate native strings; both come back as UTF-8 pointers.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_PinLabel")]
        internal static extern IntPtr ApiNode_PinLabel(IntPtr @this, PinId id);

        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_PinLabel2", CharSet = CharSet.Ansi)]
        internal static extern IntPtr ApiNode_PinLabel(IntPtr @this, string name);

        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_PinLabelIx")]
        internal static extern IntPtr ApiNode_PinLabelIx(IntPtr @this, UInt32 index);

        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_PinType")]
        internal static extern NodePinType ApiNode_PinType(IntPtr @this, PinId id);

        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_PinType2", CharSet = CharSet.Ansi)]
        internal static extern NodePinType ApiNode_PinType(IntPtr @this, string name);

        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_PinTypeIx")]
        internal static extern NodePinType ApiNode_PinTypeIx(IntPtr @this, UInt32 index);

        /// <summary>
        /// Returns a pointer to an ApiNodePinInfo; read it with
        /// Marshal.PtrToStructure&lt;ApiNodePinInfo&gt;, then follow its type-specific pointers.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_PinInfo")]
        internal static extern IntPtr ApiNode_PinInfo(IntPtr @this, PinId id);

        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_PinInfo2", CharSet = CharSet.Ansi)]
        internal static extern IntPtr ApiNode_PinInfo(IntPtr @this, string name);

        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_PinInfoIx")]
        internal static extern IntPtr ApiNode_PinInfoIx(IntPtr @this, UInt32 index);

        // connecting

        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_CanConnectTo")]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern bool ApiNode_CanConnectTo(IntPtr @this, PinId pinId, IntPtr sourceNode, bool doCycleCheck);

        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_CanConnectTo2", CharSet = CharSet.Ansi)]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern bool ApiNode_CanConnectTo(IntPtr @this, string name, IntPtr sourceNode, bool doCycleCheck);

        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_CanConnectToIx")]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern bool ApiNode_CanConnectToIx(IntPtr @this, UInt32 pinIx, IntPtr sourceNode, bool doCycleCheck);

        /// <summary>
        /// Links sourceNode to the pin; evaluate and doCycleCheck are passed through unchanged, and
        /// the name and index forms take the same flags.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_ConnectTo")]
        internal static extern void ApiNode_ConnectTo(IntPtr @this, PinId pinId, IntPtr sourceNode, bool evaluate, bool doCycleCheck);

        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_ConnectTo2", CharSet = CharSet.Ansi)]
        internal static extern void ApiNode_ConnectTo(IntPtr @this, string name, IntPtr sourceNode, bool evaluate, bool doCycleCheck);

        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_ConnectToIx")]
        internal static extern void ApiNode_ConnectToIx(IntPtr @this, UInt32 pinIx, IntPtr sourceNode, bool evaluate, bool doCycleCheck);

        /// <summary>
        /// Returns the handle of the node attached to the pin, keyed by id, by name or by index in
        /// the forms that follow.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_ConnectedNode")]
        internal static extern IntPtr ApiNode_ConnectedNode(IntPtr @this, PinId pinId);

        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_ConnectedNode2", CharSet = CharSet.Ansi)]
        internal static extern IntPtr ApiNode_ConnectedNode(IntPtr @this, string name);

        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_ConnectedNodeIx")]
        internal static extern IntPtr ApiNode_ConnectedNodeIx(IntPtr @this, UInt32 pinIx);

        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_InputNode")]
        internal static extern IntPtr ApiNode_InputNode(IntPtr @this, PinId pinId);

        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_InputNode2", CharSet = CharSet.Ansi)]
        internal static extern IntPtr ApiNode_InputNode(IntPtr @this, string name);

        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_InputNodeIx")]
        internal static extern IntPtr ApiNode_InputNodeIx(IntPtr @this, UInt32 pinIx);

        // Pin's owned items
        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_OwnedItem")]
        internal static extern IntPtr ApiNode_OwnedItem(IntPtr @this, PinId pinId);

        /// <summary>
        /// Name-keyed form of ApiNode_OwnedItem; it returns an item handle for the pin given by
        /// name.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_OwnedItem2", CharSet = CharSet.Ansi)]
        internal static extern IntPtr ApiNode_OwnedItem(IntPtr @this, string name);

        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_OwnedItemIx")]
        internal static extern IntPtr ApiNode_OwnedItemIx(IntPtr @this, UInt32 pinIx);

        /// <summary>
        /// Creates an item owned by one of this node's pins and returns its handle. The NodeType
        /// forms also take configurePins, while the NodeGraphType forms below create a graph and
        /// take only evaluate.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_CreateInternal")]
        internal static extern IntPtr ApiNode_CreateInternal(IntPtr @this, PinId id, NodeType type, bool configurePins, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_CreateInternal2", CharSet = CharSet.Ansi)]
        internal static extern IntPtr ApiNode_CreateInternal(IntPtr @this, string name, NodeType type, bool configurePins, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_CreateInternalIx")]
        internal static extern IntPtr ApiNode_CreateInternalIx(IntPtr @this, UInt32 index, NodeType type, bool configurePins, bool evaluate);

        /// <summary>
        /// Graph-creating form; overload resolution picks it when the type argument is a
        /// NodeGraphType.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_CreateInternal3")]
        internal static extern IntPtr ApiNode_CreateInternal(IntPtr @this, PinId id, NodeGraphType type, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_CreateInternal4", CharSet = CharSet.Ansi)]
        internal static extern IntPtr ApiNode_CreateInternal(IntPtr @this, string name, NodeGraphType type, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_CreateInternalIx2")]
        internal static extern IntPtr ApiNode_CreateInternalIx(IntPtr @this, UInt32 index, NodeGraphType type, bool evaluate);

        /// <summary>
        /// Copies sourceItem into the pin and returns an IntPtr handle; the name and index forms
        /// follow the same pattern.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_CopyFrom")]
        internal static extern IntPtr ApiNode_CopyFrom(IntPtr @this, PinId id, IntPtr sourceItem);

        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_CopyFrom2", CharSet = CharSet.Ansi)]
        internal static extern IntPtr ApiNode_CopyFrom(IntPtr @this, string name, IntPtr sourceItem);

        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_CopyFromIx")]
        internal static extern IntPtr ApiNode_CopyFromIx(IntPtr @this, UInt32 index, IntPtr sourceItem);

        // Getters for node pin values

        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_GetPinBool")]
        internal static extern void ApiNode_GetPinValue(IntPtr @this, PinId id, out bool value);

        /// <summary>
        /// Pin value getters cover fewer types than ApiItem_Get: bool, float, int, two- and
        /// three-component vectors, matrix and string, with no four-component vectors and no
        /// arrays.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_GetPinFloat")]
        internal static extern void ApiNode_GetPinValue(IntPtr @this, PinId id, out float value);

        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_GetPinFloat2")]
        internal static extern void ApiNode_GetPinValue(IntPtr @this, PinId id, out OctaneFloat2 value);

        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_GetPinFloat3")]
        internal static extern void ApiNode_GetPinValue(IntPtr @this, PinId id, out OctaneFloat3 value);

        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_GetPinInt")]
        internal static extern void ApiNode_GetPinValue(IntPtr @this, PinId id, out int value);

        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_GetPinInt2")]
        internal static extern void ApiNode_GetPinValue(IntPtr @this, PinId id, out OctaneInt2 value);

        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_GetPinInt3")]
        internal static extern void ApiNode_GetPinValue(IntPtr @this, PinId id, out OctaneInt3 value);

        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_GetPinMatrix")]
        internal static extern void ApiNode_GetPinValue(IntPtr @this, PinId id, out OctaneMatrix value);

        /// <summary>
        /// Unlike ApiItem_Get, the string form here returns a managed string through an LPStr out
        /// parameter, so the runtime builds the string from the native bytes during the call.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_GetPinString", CharSet = CharSet.Ansi)]
        internal static extern void ApiNode_GetPinValue(IntPtr @this, PinId id, [MarshalAs(UnmanagedType.LPStr)] out string value); //char* UTF-8, need to allocate the string, returns strlen of the full string, if the provided buffer is too small

        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_GetPinBoolByName", CharSet = CharSet.Ansi)]
        internal static extern void ApiNode_GetPinValue(IntPtr @this, string name, out bool value);

        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_GetPinFloatByName", CharSet = CharSet.Ansi)]
        internal static extern void ApiNode_GetPinValue(IntPtr @this, string name, out float value);

        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_GetPinFloat2ByName", CharSet = CharSet.Ansi)]
        internal static extern void ApiNode_GetPinValue(IntPtr @this, string name, out OctaneFloat2 value);

        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_GetPinFloat3ByName", CharSet = CharSet.Ansi)]
        internal static extern void ApiNode_GetPinValue(IntPtr @this, string name, out OctaneFloat3 value);

        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_GetPinIntByName", CharSet = CharSet.Ansi)]
        internal static extern void ApiNode_GetPinValue(IntPtr @this, string name, out int value);

        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_GetPinInt2ByName", CharSet = CharSet.Ansi)]
        internal static extern void ApiNode_GetPinValue(IntPtr @this, string name, out OctaneInt2 value);

        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_GetPinInt3ByName", CharSet = CharSet.Ansi)]
        internal static extern void ApiNode_GetPinValue(IntPtr @this, string name, out OctaneInt3 value);

        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_GetPinMatrixByName", CharSet = CharSet.Ansi)]
        internal static extern void ApiNode_GetPinValue(IntPtr @this, string name, out OctaneMatrix value);

        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_GetPinStringByName", CharSet = CharSet.Ansi)]
        internal static extern void ApiNode_GetPinValue(IntPtr @this, string name, [MarshalAs(UnmanagedType.LPStr)] out string value);

        //char* UTF-8, need to allocate the string, returns strlen of the full string, if the provided buffer is too small

        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_GetPinBoolIx")]
        internal static extern void ApiNode_GetPinValueIx(IntPtr @this, UInt32 index, out bool value);

        /// <summary>
        /// Index-keyed pin getters take a pin position below ApiNode_PinCount.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_GetPinFloatIx")]
        internal static extern void ApiNode_GetPinValueIx(IntPtr @this, UInt32 index, out float value);

        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_GetPinFloat2Ix")]
        internal static extern void ApiNode_GetPinValueIx(IntPtr @this, UInt32 index, out OctaneFloat2 value);

        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_GetPinFloat3Ix")]
        internal static extern void ApiNode_GetPinValueIx(IntPtr @this, UInt32 index, out OctaneFloat3 value);

        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_GetPinIntIx")]
        internal static extern void ApiNode_GetPinValueIx(IntPtr @this, UInt32 index, out int value);

        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_GetPinInt2Ix")]
        internal static extern void ApiNode_GetPinValueIx(IntPtr @this, UInt32 index, out OctaneInt2 value);

        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_GetPinInt3Ix")]
        internal static extern void ApiNode_GetPinValueIx(IntPtr @this, UInt32 index, out OctaneInt3 value);

        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_GetPinMatrixIx")]
        internal static extern void ApiNode_GetPinValueIx(IntPtr @this, UInt32 index, out OctaneMatrix value);

        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_GetPinStringIx", CharSet = CharSet.Ansi)]
        internal static extern void ApiNode_GetPinValueIx(IntPtr @this, UInt32 index, [MarshalAs(UnmanagedType.LPStr)] out string value);

        //char* UTF-8, need to allocate the string, returns strlen of the full string, if the provided buffer is too small

        // Setters

        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_SetPinBool")]
        internal static extern void ApiNode_SetPinValue(IntPtr @this, PinId id, bool value, bool evaluate);

        /// <summary>
        /// These pin setters take plain ref, not the [In] ref of the ApiItem_Set family; evaluate
        /// is passed through unchanged.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_SetPinFloat")]
        internal static extern void ApiNode_SetPinValue(IntPtr @this, PinId id, float value, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_SetPinFloat2")]
        internal static extern void ApiNode_SetPinValue(IntPtr @this, PinId id, ref OctaneFloat2 value, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_SetPinFloat3")]
        internal static extern void ApiNode_SetPinValue(IntPtr @this, PinId id, ref OctaneFloat3 value, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_SetPinInt")]
        internal static extern void ApiNode_SetPinValue(IntPtr @this, PinId id, int value, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_SetPinInt2")]
        internal static extern void ApiNode_SetPinValue(IntPtr @this, PinId id, ref OctaneInt2 value, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_SetPinInt3")]
        internal static extern void ApiNode_SetPinValue(IntPtr @this, PinId id, ref OctaneInt3 value, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_SetPinMatrix")]
        internal static extern void ApiNode_SetPinValue(IntPtr @this, PinId id, ref OctaneMatrix value, bool evaluate);

        // Octave will free up the memory for this string (we allocate it with malloc and pass pointers to it)
        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_SetPinString", CharSet = CharSet.Ansi)]
        internal static extern void ApiNode_SetPinValue(IntPtr @this, PinId id, [MarshalAs(UnmanagedType.LPStr)] string value, bool evaluate);

        /// <summary>
        /// Name-keyed pin setters convert the pin name with CharSet.Ansi.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_SetPinBoolByName", CharSet = CharSet.Ansi)]
        internal static extern void ApiNode_SetPinValue(IntPtr @this, string name, bool value, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_SetPinFloatByName", CharSet = CharSet.Ansi)]
        internal static extern void ApiNode_SetPinValue(IntPtr @this, string name, float value, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_SetPinFloat2ByName", CharSet = CharSet.Ansi)]
        internal static extern void ApiNode_SetPinValue(IntPtr @this, string name, ref OctaneFloat2 value, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_SetPinFloat3ByName", CharSet = CharSet.Ansi)]
        internal static extern void ApiNode_SetPinValue(IntPtr @this, string name, ref OctaneFloat3 value, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_SetPinIntByName", CharSet = CharSet.Ansi)]
        internal static extern void ApiNode_SetPinValue(IntPtr @this, string name, int value, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_SetPinInt2ByName", CharSet = CharSet.Ansi)]
        internal static extern void ApiNode_SetPinValue(IntPtr @this, string name, ref OctaneInt2 value, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_SetPinInt3ByName", CharSet = CharSet.Ansi)]
        internal static extern void ApiNode_SetPinValue(IntPtr @this, string name, ref OctaneInt3 value, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_SetPinMatrixByName", CharSet = CharSet.Ansi)]
        internal static extern void ApiNode_SetPinValue(IntPtr @this, string name, ref OctaneMatrix value, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_SetPinStringByName", CharSet = CharSet.Ansi)]
        internal static extern void ApiNode_SetPinValue(IntPtr @this, string name, [MarshalAs(UnmanagedType.LPStr)] string value, bool evaluate);

        //char* UTF-8, need to allocate the string, returns strlen of the full string, if the provided buffer is too small

        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_SetPinBoolIx")]
        internal static extern void ApiNode_SetPinValueIx(IntPtr @this, UInt32 index, bool value, bool evaluate);

        /// <summary>
        /// Index-keyed pin setters take a pin position below ApiNode_PinCount.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_SetPinFloatIx")]
        internal static extern void ApiNode_SetPinValueIx(IntPtr @this, UInt32 index, float value, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_SetPinFloat2Ix")]
        internal static extern void ApiNode_SetPinValueIx(IntPtr @this, UInt32 index, ref OctaneFloat2 value, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_SetPinFloat3Ix")]
        internal static extern void ApiNode_SetPinValueIx(IntPtr @this, UInt32 index, ref OctaneFloat3 value, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_SetPinIntIx")]
        internal static extern void ApiNode_SetPinValueIx(IntPtr @this, UInt32 index, int value, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_SetPinInt2Ix")]
        internal static extern void ApiNode_SetPinValueIx(IntPtr @this, UInt32 index, ref OctaneInt2 value, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_SetPinInt3Ix")]
        internal static extern void ApiNode_SetPinValueIx(IntPtr @this, UInt32 index, ref OctaneInt3 value, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_SetPinMatrixIx")]
        internal static extern void ApiNode_SetPinValueIx(IntPtr @this, UInt32 index, ref OctaneMatrix value, bool evaluate);

        [DllImport(ExternalApiDll, EntryPoint = "ApiNode_SetPinStringIx", CharSet = CharSet.Ansi)]
        internal static extern void ApiNode_SetPinValueIx(IntPtr @this, UInt32 index, [MarshalAs(UnmanagedType.LPStr)] string value, bool evaluate);

        // Array helper (for convenient API functions that return arrays)

        [DllImport(ExternalApiDll, EntryPoint = "ApiItemArray_Create")]
        internal static extern IntPtr ApiItemArray_Create();

        /// <summary>
        /// Native arrays from ApiItemArray_Create or ApiNodeArray_Create are freed only through the
        /// matching Delete. The buffer returned by Items is invalid afterwards; the item handles
        /// copied out of it stay valid.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiItemArray_Delete")]
        internal static extern void ApiItemArray_Delete(IntPtr @this);

        /// <summary>
        /// A list handle is used in this order: create it with ApiItemArray_Create, pass it to a
        /// call that fills a list, read this size, fetch entries 0 to size - 1 with
        /// ApiItemArray_Get or from the ApiItemArray_Items block, then release it with
        /// ApiItemArray_Delete. The size comes back as IntPtr, so convert it with ToInt64 before
        /// using it as a loop bound; a value of 3 allows indices 0, 1 and 2.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiItemArray_Size")]
        internal static extern IntPtr ApiItemArray_Size(IntPtr @this);

        /// <summary>
        /// index is a SizeT; pass (UIntPtr)i.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiItemArray_Get")]
        internal static extern IntPtr ApiItemArray_Get(IntPtr @this, SizeT index);

        /// <summary>
        /// Returns the start of a block holding one pointer per entry; entry i is
        /// Marshal.ReadIntPtr(items, i * IntPtr.Size).
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiItemArray_Items")]
        internal static extern IntPtr ApiItemArray_Items(IntPtr @this);

        /// <summary>
        /// Node lists repeat the create, size, get, items and delete sequence of item lists, with
        /// every call bound to its own ApiNodeArray entry point.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiNodeArray_Create")]
        internal static extern IntPtr ApiNodeArray_Create();

        [DllImport(ExternalApiDll, EntryPoint = "ApiNodeArray_Delete")]
        internal static extern void ApiNodeArray_Delete(IntPtr @this);

        [DllImport(ExternalApiDll, EntryPoint = "ApiNodeArray_Size")]
        internal static extern IntPtr ApiNodeArray_Size(IntPtr @this);

        [DllImport(ExternalApiDll, EntryPoint = "ApiNodeArray_Get")]
        internal static extern IntPtr ApiNodeArray_Get(IntPtr @this, SizeT index);

        [DllImport(ExternalApiDll, EntryPoint = "ApiNodeArray_Items")]
        internal static extern IntPtr ApiNodeArray_Items(IntPtr @this);

        // Graphs //////////////////////////////////////////////////////////////////

        // construct new C++ object of the appropriate type for node graph

        [DllImport(ExternalApiDll, EntryPoint = "ApiNodeGraph_Create")]
        internal static extern IntPtr ApiNodeGraph_Create(NodeGraphType type, IntPtr ownerGraph);

        /// <summary>
        /// Returns a pointer to an ApiNodeGraphInfo; read it with
        /// Marshal.PtrToStructure&lt;ApiNodeGraphInfo&gt;.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiNodeGraph_Info")] 
        internal static extern IntPtr ApiNodeGraph_Info(IntPtr @this);

        [DllImport(ExternalApiDll, EntryPoint = "ApiNodeGraph_Type")]
        internal static extern NodeGraphType ApiNodeGraph_Type(IntPtr @this);

        /// <summary>
        /// GetOwnedItems, GetInputNodes and GetOutputNodes fill the list handle passed in; the
        /// caller creates that list beforehand and deletes it afterwards.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiNodeGraph_GetOwnedItems")]
        internal static extern void ApiNodeGraph_GetOwnedItems(IntPtr @this, IntPtr list);

        [DllImport(ExternalApiDll, EntryPoint = "ApiNodeGraph_GetInputNodes")]
        internal static extern void ApiNodeGraph_GetInputNodes(IntPtr @this, IntPtr list);

        [DllImport(ExternalApiDll, EntryPoint = "ApiNodeGraph_GetOutputNodes")]
        internal static extern void ApiNodeGraph_GetOutputNodes(IntPtr @this, IntPtr list);

        /// <summary>
        /// Fills list with nodes of the given type; recurse is passed through unchanged.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiNodeGraph_FindNodes")]
        internal static extern void ApiNodeGraph_FindNodes(IntPtr @this, NodeType type, IntPtr list, bool recurse);

        /// <summary>
        /// Returns a single node handle instead of filling a list.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiNodeGraph_FindFirstNode")]
        internal static extern IntPtr ApiNodeGraph_FindFirstNode(IntPtr @this, NodeType type);

        [DllImport(ExternalApiDll, EntryPoint = "ApiNodeGraph_FindFirstOutputNode")]
        internal static extern IntPtr ApiNodeGraph_FindFirstOutputNode(IntPtr @this, NodePinType pinType);

        /// <summary>
        /// The name is converted with ANSI marshaling, and recurse is passed through as in
        /// ApiNodeGraph_FindNodes.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiNodeGraph_FindItemsByName", CharSet = CharSet.Ansi)]
        internal static extern void ApiNodeGraph_FindItemsByName(IntPtr @this, [MarshalAs(UnmanagedType.LPStr)] string name, IntPtr list, bool recurse);


        /// <summary>
        /// center is passed by value.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiNodeGraph_Recenter")]
        internal static extern void ApiNodeGraph_Recenter(IntPtr @this, OctaneFloat2 center);

        [DllImport(ExternalApiDll, EntryPoint = "ApiNodeGraph_Clear")]
        internal static extern void ApiNodeGraph_Clear(IntPtr @this);

        /// <summary>
        /// origItems points at origItemCount item handles, and copiedItems is a second native
        /// pointer for the results.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiNodeGraph_CopyFrom1")]
        internal static extern void ApiNodeGraph_CopyFrom(IntPtr @this, IntPtr source, IntPtr origItems, SizeT origItemCount, IntPtr copiedItems);

        /// <summary>
        /// Single-item form that returns an IntPtr handle rather than filling an output buffer.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiNodeGraph_CopyFrom2")]
        internal static extern IntPtr ApiNodeGraph_CopyFrom(IntPtr @this, IntPtr sourceItem);

        /// <summary>
        /// Takes a root item and returns an IntPtr handle.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiNodeGraph_CopyItemTree")]
        internal static extern IntPtr ApiNodeGraph_CopyItemTree(IntPtr @this, IntPtr rootItem);

        /// <summary>
        /// Takes two pointer arrays, each followed by its count, plus two output pointers; each
        /// count must match the number of handles in the array it follows.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiNodeGraph_CopyFrom3")]
        internal static extern void ApiNodeGraph_CopyFrom(IntPtr @this, IntPtr sourceItems, SizeT sourceItemsCount, IntPtr sourceItemCopies, IntPtr origItems, SizeT origItemsCount, IntPtr origItemCopies);

        /// <summary>
        /// items points at itemsCount handles; the call returns an IntPtr handle, and
        /// sendUpdateEnded is passed through.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiNodeGraph_GroupItems")]
        internal static extern IntPtr ApiNodeGraph_GroupItems(IntPtr @this, IntPtr items, SizeT itemsCount, bool sendUpdateEnded);

        /// <summary>
        /// ungroupedItems is a native pointer the call writes results through; sendUpdateEnded is
        /// passed through as in ApiNodeGraph_GroupItems.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiNodeGraph_Ungroup")]
        internal static extern void ApiNodeGraph_Ungroup(IntPtr @this, bool sendUpdateEnded, IntPtr ungroupedItems);

        [DllImport(ExternalApiDll, EntryPoint = "ApiNodeGraph_ShowWindow")]
        internal static extern void ApiNodeGraph_ShowWindow(IntPtr @this);

        [DllImport(ExternalApiDll, EntryPoint = "ApiNodeGraph_Unfold")]
        internal static extern void ApiNodeGraph_Unfold(IntPtr @this, bool recursive);

        // THE ROOT GRAPH //////////////////////////////////////////////////////////

        // returns the singleton instance of the root node graph

        [DllImport(ExternalApiDll, EntryPoint = "ApiRootNodeGraph_Create")]
        internal static extern IntPtr ApiRootNodeGraph_Create(UInt32 version);

        [DllImport(ExternalApiDll, EntryPoint = "ApiRootNodeGraph_Init")]
        internal static extern void ApiRootNodeGraph_Init(IntPtr @this, UInt32 version);

        [DllImport(ExternalApiDll, EntryPoint = "ApiRootNodeGraph_ConvertAndEvaluate")]
        internal static extern void ApiRootNodeGraph_ConvertAndEvaluate(IntPtr @this);

        /// <summary>
        /// Returns a TimeSpanT by value, so no native memory is involved.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiRootNodeGraph_AnimationTimeSpan")]
        internal static extern TimeSpanT ApiRootNodeGraph_AnimationTimeSpan(IntPtr @this);

        /// <summary>
        /// time is a float, the same type as the begin and end values of TimeSpanT; sendUpdateEnded
        /// is passed through.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiRootNodeGraph_UpdateTime")]
        internal static extern void ApiRootNodeGraph_UpdateTime(IntPtr @this, float time, bool sendUpdateEnded);

        /// <summary>
        /// The path is converted with ANSI marshaling. Read ocsVersion only when the call returns
        /// true.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiRootNodeGraph_Import", CharSet = CharSet.Ansi)]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern bool ApiRootNodeGraph_Import(IntPtr @this, [MarshalAs(UnmanagedType.LPStr)] string path, out uint ocsVersion);

        /// <summary>
        /// Imports from an XML string instead of a path. xmlLength travels separately from the
        /// string; for pure ASCII text the converted byte count equals xml.Length, but other
        /// characters can make the two differ. baseDirectory is converted the same way.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiNodeGraph_Import2", CharSet = CharSet.Ansi)]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern bool ApiRootNodeGraph_Import(IntPtr @this, [MarshalAs(UnmanagedType.LPStr)] string xml, SizeT xmlLength,
            [MarshalAs(UnmanagedType.LPStr)] string baseDirectory, out uint ocsVersion);

        // STATIC METHODS //////////////////////////////////////////////////////////

        // returns the singleton instance
        [DllImport(ExternalApiDll, EntryPoint = "ApiProjectManager_RootNodeGraph")]
        internal static extern IntPtr ApiProjectManager_RootNodeGraph();

        // returns the singleton instance
        [DllImport(ExternalApiDll, EntryPoint = "ApiProjectManager_ApplicationPreferences")]
        internal static extern IntPtr ApiProjectManager_ApplicationPreferences();

        // returns the singleton instance
        [DllImport(ExternalApiDll, EntryPoint = "ApiProjectManager_PreviewRenderTarget")]
        internal static extern IntPtr ApiProjectManager_PreviewRenderTarget();

        // returns the singleton instance
        [DllImport(ExternalApiDll, EntryPoint = "ApiProjectManager_MaterialBall")]
        internal static extern IntPtr ApiProjectManager_MaterialBall();

        /// <summary>
        /// Returns the current project handle without the singleton note the calls above carry.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiProjectManager_GetCurrentProject")]
        internal static extern IntPtr ApiProjectManager_GetCurrentProject();

        // returns False when reset failed
        [DllImport(ExternalApiDll, EntryPoint = "ApiProjectManager_ResetProject")]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern bool ApiProjectManager_ResetProject();

        // returns False when load failed
        [DllImport(ExternalApiDll, EntryPoint = "ApiProjectManager_LoadProject", CharSet = CharSet.Ansi)]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern bool ApiProjectManager_LoadProject([MarshalAs(UnmanagedType.LPStr)] string projectPath);

        // returns True if the current project was loaded from a package
        [DllImport(ExternalApiDll, EntryPoint = "ApiProjectManager_LoadedFromPackage")]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern bool ApiProjectManager_LoadedFromPackage();

        // register callback for node graph changes
        // When an owned node within the subtree is added or removed, the root graph will receive
        // CHANGED_ADD or CHANGED_REMOVE with the ownedItem in changedItem. An evaluate will also trigger an event on this call.
        [DllImport(ExternalApiDll, EntryPoint = "ApiChangeManager_ObserveApiItem")]
        internal static extern void ApiChangeManager_ObserveApiItem(IntPtr item, ref ApiObserver observer, int eventMask);

        // stop specific observer for required item (item might be nullptr - stop observing for all items)
        [DllImport(ExternalApiDll, EntryPoint = "ApiChangeManager_StopObserving")]
        internal static extern void ApiChangeManager_StopObserving(IntPtr item, IntPtr observer);

        // stop specific observer for all observed items
        [DllImport(ExternalApiDll, EntryPoint = "ApiChangeManager_StopObserving2")]
        internal static extern void ApiChangeManager_StopObserving(IntPtr observer);

        // stop all observers
        [DllImport(ExternalApiDll, EntryPoint = "ApiChangeManager_StopObserving3")]
        internal static extern void ApiChangeManager_StopObserving();

        // Call at the beginning of the frame, or at least after all of the changes have subsided
        // Done automatically when entering "Software apply" mode.
        [DllImport(ExternalApiDll, EntryPoint = "ApiChangeManager_Update")]
        internal static extern void ApiChangeManager_Update();

        // RenderEngine

        // targetNode may be of ApiRenderTarget type or of ApiMaterial type for Material Ball render
        [DllImport(ExternalApiDll, EntryPoint = "ApiRenderEngine_SetRenderTargetNode")]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern bool ApiRenderEngine_SetRenderTargetNode(IntPtr targetNode);

        /// <summary>
        /// Getter counterpart of ApiRenderEngine_SetRenderTargetNode; returns the current target
        /// handle.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiRenderEngine_GetRenderTargetNode")]
        internal static extern IntPtr ApiRenderEngine_GetRenderTargetNode();

        /// <summary>
        /// The region bounds are OctaneUInt2 pixel coordinates passed by value, and active turns
        /// the region on or off.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiRenderEngine_SetRenderRegion")]
        internal static extern void ApiRenderEngine_SetRenderRegion(bool active, OctaneUInt2 regionMin, OctaneUInt2 regionMax);

        /// <summary>
        /// Returns the same three values through out parameters.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiRenderEngine_GetRenderRegion")]
        internal static extern void ApiRenderEngine_GetRenderRegion(out bool active, out OctaneUInt2 regionMin, out OctaneUInt2 regionMax);

        /// <summary>
        /// The shutter time is a float, set and read by this pair.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiRenderEngine_SetShutterTime")]
        internal static extern void ApiRenderEngine_SetShutterTime(float time);

        [DllImport(ExternalApiDll, EntryPoint = "ApiRenderEngine_ShutterTime")]
        internal static extern float ApiRenderEngine_ShutterTime();

        /// <summary>
        /// The alignment enum is set and read by this pair in the same way as the shutter time.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiRenderEngine_SetShutterTimeAlignment")]
        internal static extern void ApiRenderEngine_SetShutterTimeAlignment(ShutterIntervalAlignment align);

        [DllImport(ExternalApiDll, EntryPoint = "ApiRenderEngine_ShutterTimeAlignment")]
        internal static extern ShutterIntervalAlignment ApiRenderEngine_ShutterTimeAlignment();

        [DllImport(ExternalApiDll, EntryPoint = "ApiRenderEngine_SetAsyncTonemapType")]
        internal static extern void ApiRenderEngine_SetAsyncTonemapType(TonemapType time);

        [DllImport(ExternalApiDll, EntryPoint = "ApiRenderEngine_AsyncTonemapType")]
        internal static extern TonemapType ApiRenderEngine_AsyncTonemapType();

        /// <summary>
        /// Passes an ApiArray describing the passes to tonemap asynchronously. [In] ref means only
        /// the descriptor's address is passed and nothing is copied back; the result is a one-byte
        /// bool.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiRenderEngine_SetAsyncTonemapRenderPasses")]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern bool ApiRenderEngine_SetAsyncTonemapRenderPasses([In] ref ApiArray tonemapPasses);

        /// <summary>
        /// [In, Out] ref lets the native side fill mData and mSize in the caller's ApiArray.
        /// Release that content afterwards with ApiRenderEngine_FreeTonemapPasses, passing the same
        /// struct.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiRenderEngine_AsyncTonemapRenderPasses")]
        internal static extern void ApiRenderEngine_AsyncTonemapRenderPasses([In, Out] ref ApiArray tonemapPasses);

        /// <summary>
        /// Takes the filled descriptor back by ref so the native side can release what mData points
        /// to.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiRenderEngine_FreeTonemapPasses")]
        internal static extern void ApiRenderEngine_FreeTonemapPasses([In] ref ApiArray tonemapPasses);

        /// <summary>
        /// The sub-sample mode is set and read by this pair.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiRenderEngine_SetSubSampleMode")]
        internal static extern void ApiRenderEngine_SetSubSampleMode(SubSampleMode time);

        [DllImport(ExternalApiDll, EntryPoint = "ApiRenderEngine_GetSubSampleMode")]
        internal static extern SubSampleMode ApiRenderEngine_GetSubSampleMode();

        /// <summary>
        /// The clay mode is set and read by this pair.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiRenderEngine_SetClayMode")]
        internal static extern void ApiRenderEngine_SetClayMode(ClayMode time);

        [DllImport(ExternalApiDll, EntryPoint = "ApiRenderEngine_ClayMode")]
        internal static extern ClayMode ApiRenderEngine_ClayMode();

        /// <summary>
        /// Both change-level getters return UInt32, while ApiRenderImage.mChangeLevel is a UInt64.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiRenderEngine_GetCurrentChangeLevel")]
        internal static extern UInt32 ApiRenderEngine_GetCurrentChangeLevel();

        [DllImport(ExternalApiDll, EntryPoint = "ApiRenderEngine_GetRenderImageChangeLevel")]
        internal static extern UInt32 ApiRenderEngine_GetRenderImageChangeLevel();

        /// <summary>
        /// callback and userData are raw pointers. A managed delegate behind callback must stay
        /// referenced while it is registered, for the same reason as ApiObserver.mCallback.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiRenderEngine_SetOnNewImageAvailableCallback")]
        internal static extern void ApiRenderEngine_SetOnNewImageAvailableCallback(IntPtr callback, IntPtr userData);

        /// <summary>
        /// Same raw callback and userData contract as the new-image callback.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiRenderEngine_SetOnRenderFailureCallback")]
        internal static extern void ApiRenderEngine_SetOnRenderFailureCallback(IntPtr callback, IntPtr userData);

        /// <summary>
        /// Fills the caller's ApiArray with ApiRenderImage records and locks them. Read the pixel
        /// buffers, then call ApiRenderEngine_UnlockRenderImages. On false, treat the array as not
        /// filled.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiRenderEngine_GetAndLockAllRenderImages")]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern bool ApiRenderEngine_GetAndLockAllRenderImages([In, Out] ref ApiArray renderImages);

        /// <summary>
        /// Ends the lock taken by ApiRenderEngine_GetAndLockAllRenderImages; any mBuffer read after
        /// this is not covered by it.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiRenderEngine_UnlockRenderImages")]
        internal static extern void ApiRenderEngine_UnlockRenderImages();

        /// <summary>
        /// Tonemaps one pass synchronously into the caller's ApiRenderImage, passed by ref. After a
        /// true result, release it with ApiRenderEngine_FreeRenderImage.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiRenderEngine_SynchronousTonemap")]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern bool ApiRenderEngine_SynchronousTonemap(RenderPassId renderPassId, TonemapType type, ref ApiRenderImage renderImage);

        /// <summary>
        /// Fills the ApiArray with one ApiRenderImage per pass; after a true result, release them
        /// with ApiRenderEngine_FreeRenderImages.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiRenderEngine_SynchronousTonemapAllRenderPasses")]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern bool ApiRenderEngine_SynchronousTonemapAllRenderPasses(TonemapType type, [In, Out] ref ApiArray renderImage);

        /// <summary>
        /// Takes the image back by ref, including mPrivate, so the native side can release its
        /// buffer.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiRenderEngine_FreeRenderImage")]
        internal static extern void ApiRenderEngine_FreeRenderImage(ref ApiRenderImage renderImage);

        /// <summary>
        /// Array counterpart of ApiRenderEngine_FreeRenderImage, for arrays filled by
        /// ApiRenderEngine_SynchronousTonemapAllRenderPasses.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiRenderEngine_FreeRenderImages")]
        internal static extern void ApiRenderEngine_FreeRenderImages([In] ref ApiArray renderImages);

        // Returns stats for *all* visible render passes
        [DllImport(ExternalApiDll, EntryPoint = "ApiRenderEngine_GetAllRenderPassesStatistics")]
        internal static extern void ApiRenderEngine_GetAllRenderPassesStatistics(out OctaneUInt2 size, out UInt64 changeLevel, [In, Out] ref ApiArray stats);

        /// <summary>
        /// Releases the ApiArray of ApiRenderPassStats that
        /// ApiRenderEngine_GetAllRenderPassesStatistics filled.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiRenderEngine_FreeRenderPassStatistics")]
        internal static extern void ApiRenderEngine_FreeRenderPassStatistics(ref ApiArray stats);

        // Performance increase method. Returns memory consumption of the textures which are loaded at the moment.
        // User can calculate an amount of memory, which will be consumed by some texture, by the equation:
        // number_of_floats(rgb32 + rgb64 + grey8 + grey16) * 4
        [DllImport(ExternalApiDll, EntryPoint = "ApiRenderEngine_GetTexturesStatistic")]
        internal static extern void ApiRenderEngine_GetTexturesStatistic(out SizeT rgb32, out SizeT rgb64, out SizeT grey8, out SizeT grey16);

        // Material preview renderer
        [DllImport(ExternalApiDll, EntryPoint = "ApiRenderEngine_PreviewMaterial")]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern bool ApiRenderEngine_PreviewMaterial(IntPtr node, UInt32 sizeX, UInt32 sizeY, UInt32 maxSamples, float objectSize, PreviewType type, [In, Out, MarshalAs(UnmanagedType.LPArray, SizeParamIndex = 1)] byte[] buffer);

        // Memory and primitives statistics retrieval
        [DllImport(ExternalApiDll, EntryPoint = "ApiRenderEngine_GetMemoryUsage")]
        internal static extern void ApiRenderEngine_GetMemoryUsage(out UInt64 usedMem, out UInt64 freeMem, out UInt64 totalMem, out UInt32 triCount, out UInt32 displTriangleCount, out UInt32 hairCount, out UInt32 meshCount);

        /// <summary>
        /// Device indices for the calls below run from 0 to ApiRenderEngine_GetDeviceCount() - 1.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiRenderEngine_GetDeviceCount")]
        internal static extern UInt32 ApiRenderEngine_GetDeviceCount();

        //ApiRenderEngine_GetDeviceComputeModel && ApiRenderEngine_GetDeviceName are obsolete and not supported anymore
        [DllImport(ExternalApiDll, EntryPoint = "ApiRenderEngine_GetDeviceComputeModel")]
        internal static extern int ApiRenderEngine_GetDeviceComputeModel(UInt32 index);

        /// <summary>
        /// Returns a native string pointer for the device name; the CharSet setting has no effect
        /// because the call takes no string parameters.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiRenderEngine_GetDeviceName", CharSet = CharSet.Ansi)]
        internal static extern IntPtr ApiRenderEngine_GetDeviceName(UInt32 index);

        /// <summary>
        /// A per-device check returned as a one-byte bool, for an index below the device count.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiRenderEngine_IsSupportedDevice")]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern bool ApiRenderEngine_IsSupportedDevice(UInt32 index);

        /// <summary>
        /// Reads the per-device activity flag that ApiRenderEngine_SetRenderDeviceActivity sets.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiRenderEngine_GetRenderDeviceActivity")]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern bool ApiRenderEngine_GetRenderDeviceActivity(UInt32 index);

        /// <summary>
        /// Sets the flag for one device index.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiRenderEngine_SetRenderDeviceActivity")]
        internal static extern void ApiRenderEngine_SetRenderDeviceActivity(UInt32 index, bool active);

        // Whether this device is prioritized over (all) other devices (of same or different architecture).
        // This function should also return True for the render device up with the highest priority (even when it's the only enabled device).
        [DllImport(ExternalApiDll, EntryPoint = "ApiRenderEngine_DeviceUsesPriority")]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern bool ApiRenderEngine_DeviceUsesPriority(UInt32 index);

        /// <summary>
        /// Sets the flag that ApiRenderEngine_DeviceUsesPriority reads for the same index.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiRenderEngine_SetDeviceUsingPriority")]
        internal static extern void ApiRenderEngine_SetDeviceUsingPriority(UInt32 index, bool usePriority);

        /// <summary>
        /// The sleep time is kept per device, keyed by the same index as the other device calls.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiRenderEngine_IntegrationSleepTime")]
        internal static extern UInt32 ApiRenderEngine_IntegrationSleepTime(UInt32 index);

        /// <summary>
        /// Sets that per-device value; the number is passed as given.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiRenderEngine_SetIntegrationSleepTime")]
        internal static extern void ApiRenderEngine_SetIntegrationSleepTime(UInt32 index, UInt32 time);

        /// <summary>
        /// The render priority is global rather than per device, set and read by this pair.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiRenderEngine_RenderPriority")]
        internal static extern RenderPriority ApiRenderEngine_RenderPriority();

        [DllImport(ExternalApiDll, EntryPoint = "ApiRenderEngine_SetRenderPriority")]
        internal static extern void ApiRenderEngine_SetRenderPriority(RenderPriority priority);

        /// <summary>
        /// Takes no arguments and returns nothing, so it reports no success or failure.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiRenderEngine_SaveRenderDeviceConfig")]
        internal static extern void ApiRenderEngine_SaveRenderDeviceConfig();

        /// <summary>
        /// Pausing and continuing form a pair, and ApiRenderEngine_IsRenderingPaused reports the
        /// current state.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiRenderEngine_PauseRendering")]
        internal static extern void ApiRenderEngine_PauseRendering();

        [DllImport(ExternalApiDll, EntryPoint = "ApiRenderEngine_ContinueRendering")]
        internal static extern void ApiRenderEngine_ContinueRendering();

        /// <summary>
        /// Returns the paused state as a one-byte bool.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiRenderEngine_IsRenderingPaused")]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern bool ApiRenderEngine_IsRenderingPaused();

        /// <summary>
        /// Restart and stop take no arguments and report no result.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiRenderEngine_RestartRendering")]
        internal static extern void ApiRenderEngine_RestartRendering();

        [DllImport(ExternalApiDll, EntryPoint = "ApiRenderEngine_StopRendering")]
        internal static extern void ApiRenderEngine_StopRendering();

        /**
        * Parameters:
        *  - x - The x-coordinate in absolute pixels, with top left pixel being (0,0) and the rightmost pixel being (n-1, 0) for an image width of n.
        *  - y - The y-coordinate in absolute pixels, with top left pixel being (0,0) and the bottom pixel being (0,n-1) for an image height of n.
        *  - filterDuplicateMaterialPins - Filter the picked pins so that no pins with the same material node are included resulting in more than one element in the array.
        *  - intersections - Array containing the results of the pick, must be allocated with ApiArray_InitEmpty(sizeof(char) * intersectionsSize, ePODT_CHAR);
        *  - intersectionsSize - Size of the intersections in bytes.
        * Return value: Amount of intersections.
        */
        [DllImport(ExternalApiDll, EntryPoint = "ApiRenderEngine_Pick")]
        internal static extern UInt32 ApiRenderEngine_Pick(UInt32 x, UInt32 y, bool filterDuplicateMaterialPins, IntPtr intersections, UInt32 intersectionsSize);

        /**
        * Pick the whitebalance color at screen coordinates (x, y)
        * Parameters:
        *  - x - The x-coordinate in absolute pixels, with top left pixel being (0,0) and the rightmost pixel being (n-1, 0) for an image width of n.
        *  - y - The y-coordinate in absolute pixels, with top left pixel being (0,0) and the bottom pixel being (0,n-1) for an image height of n.
        * Return value: Was the pick succesful? result param is valid if true.
        */
        [DllImport(ExternalApiDll, EntryPoint = "ApiRenderEngine_PickWhitePoint")]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern bool ApiRenderEngine_PickWhitePoint(UInt32 x, UInt32 y, out OctaneFloat3 whitePoint);


        // Allow plugins to register callbacks to Octane log system. Note that the original log message in the plugin might be split
        // by Octane logging into multiple messages by message length and or different message levels (ffor instance the color tags).
        // Complete logs should contain the LOG_LEVEL_MESSAGE so using it should produce a complete log messages.
        [DllImport(ExternalApiDll, EntryPoint = "ApiLogManager_RegisterLogCallbackProc")]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern bool ApiLogManager_RegisterLogCallbackProc(LogCallback callback);


        /// <summary>
        /// Unregister with the same delegate instance that was registered: marshaling that instance
        /// again yields the same native pointer, and the delegate must stay referenced until it is
        /// unregistered.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiLogManager_UnregisterLogCallbackProc")]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern bool ApiLogManager_UnregisterLogCallbackProc(LogCallback callback);

        /// <summary>
        /// Takes no arguments and returns nothing.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiLogManager_OpenOctaneLogWindow")]
        internal static extern void ApiLogManager_OpenOctaneLogWindow();

        /// <summary>
        /// The text is converted with CharSet.Ansi, so on Windows characters outside the system
        /// code page do not survive.
        /// </summary>
        [DllImport(ExternalApiDll, CharSet = CharSet.Ansi, EntryPoint = "ApiLogManager_Log")]
        internal static extern void ApiLogManager_Log(string text);


        // Modes

        [DllImport(ExternalApiDll, EntryPoint = "ApiMode_Shared_Start")]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern bool ApiMode_Shared_Start(string pluginType, bool runDispatchLoop, out IntPtr errorMessage);

        /// <summary>
        /// Reports as a one-byte bool whether ApiMode_Shared_Start has taken effect.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiMode_Shared_IsStarted")]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern bool ApiMode_Shared_IsStarted();

        /// <summary>
        /// Counterpart of ApiMode_Shared_Start; takes no arguments.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "ApiMode_Shared_Exit")]
        internal static extern void ApiMode_Shared_Exit();

        // PLUGIN-ONLY METHODS //////////////////////////////////////////////////////////

        //PluginDLL exports
        // This should be called when render window is created by the plugin
        #region Plugin-only methods

        [DllImport(ExternalApiDll, EntryPoint = "Plugin_RenderWindowOpened")]
        internal static extern void Plugin_RenderWindowOpened();

        // This should be called when render window is closed
        [DllImport(ExternalApiDll, EntryPoint = "Plugin_RenderWindowClosed")]
        internal static extern void Plugin_RenderWindowClosed();

        // Check if there are unupdated changes. Should be called periodically (e.g. by GUI timer)
        [DllImport(ExternalApiDll, EntryPoint = "Plugin_HasChanges")]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern bool Plugin_HasChanges();

        // Apply changes - if there are unupdated changes calls Plugin_UpdateInProgress(true) -> update -> Plugin_UpdateInProgress(false)
        [DllImport(ExternalApiDll, EntryPoint = "Plugin_ApplyChanges")]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern bool Plugin_ApplyChanges();

        // Called to set/unset changes in progress status bool - only if there were updates
        [DllImport(ExternalApiDll, EntryPoint = "Plugin_UpdateInProgress")]
        internal static extern void Plugin_UpdateInProgress(bool isInProgress);

        // Called right after render target node is changed
        [DllImport(ExternalApiDll, EntryPoint = "Plugin_RenderTargetChanged")]
        internal static extern void Plugin_RenderTargetChanged();

        // Set animation tick and if plugin is playing animation continue playing after time is set
        [DllImport(ExternalApiDll, EntryPoint = "Plugin_SetTime")]
        internal static extern void Plugin_SetTime(int tick, bool isContinuePlaying);

        // Set animation render mode explicitly
        [DllImport(ExternalApiDll, EntryPoint = "Plugin_SetAnimationMode")]
        internal static extern void Plugin_SetAnimationMode(AnimationMode mode);

        // On this call plugins should call ApiProjectManager_ResetProject most likely called from File -> New
        [DllImport(ExternalApiDll, EntryPoint = "Plugin_UnloadScene")]
        internal static extern void Plugin_UnloadScene();

        // This is called when plugin is loading scene after the first load (when animation is changed or through File -> Reload scene)
        [DllImport(ExternalApiDll, EntryPoint = "Plugin_RebuildScene")]
        internal static extern void Plugin_RebuildScene();

        // VR Support method to set the DOF for rendering
        // autoFocus - use distance to ray intersection point as focus distance. If false - use input dof parameter
        [DllImport(ExternalApiDll, EntryPoint = "Plugin_SetDepthOfField")]
        internal static extern void Plugin_SetDepthOfField(float dof, bool autoFocus);

        // VR Support Method to Enable/Disable Free Camera Mode
        // Initially the free camera mode is disabled, but that will change in the Octane4 API, so it is
        // recommended that every plugin call this function to set the proper Free-Camera-Mode
        // For VR Applications the Free Camera Mode should be enabled.
        [DllImport(ExternalApiDll, EntryPoint = "Plugin_FreeCameraMode")]
        internal static extern void Plugin_FreeCameraMode(bool enabled);

        // Plugin interface method to retrieve the names of the cameras
        // Calling with names = NULL will return the count
        // Calling with names passing a nullptr for an element will return the size of the string in nameSizes
        // Names should be allocated with nameSize bytes, and then the same call will fill the name provided
        // Generously limited implementation for testing with a hardcoded get count, first and second element
        [DllImport(ExternalApiDll, EntryPoint = "Plugin_GetCameraNames")]
        internal static extern int Plugin_GetCameraNames(IntPtr names, int count);

        // Plugin interface method to retrieve the name of the current camera
        // Caller owns the string and should release it
        // Generously limited implementation for testing
        [DllImport(ExternalApiDll, EntryPoint = "Plugin_GetCurrentCameraName")]
        internal static extern IntPtr Plugin_GetCurrentCameraName();

        // Plugin interface method to set the current camera by name
        [DllImport(ExternalApiDll, EntryPoint = "Plugin_SetCurrentCamera")]
        internal static extern void Plugin_SetCurrentCamera([In] string cameraName);


        // Picks the material: sets the material type radio button to a corresponding value (or Mix) and emits Plugin_PickedMaterial (in the house.cpp there's an example how to handle it)
        [DllImport(ExternalApiDll, EntryPoint = "Plugin_PickMaterial")]
        internal static extern void Plugin_PickMaterial(IntPtr node, UInt32 pinIx);

        // Sets a material for the chosen object
        [DllImport(ExternalApiDll, EntryPoint = "Plugin_SetMaterial")]
        internal static extern void Plugin_SetMaterial(IntPtr matOutNode, IntPtr node, UInt32 pinIx);

        // Lets the plugin know that it has just updated its data (object name & material types) and method Plugin_PickMaterial can be invoked.
        // Plugin mustn't call Plugin_PickMaterial before Plugin_SafeToPick method's been called, otherwise the behaviour of the plugin is undefined.
        [DllImport(ExternalApiDll, EntryPoint = "Plugin_SafeToPick")]
        internal static extern void Plugin_SafeToPick();

        // Plugin interface method to update the animation settings in the converter, based on our assumption that at this time all the changes applied to the materials
        // in AE and in Occ (but not applied in AE) are being reverted
        [DllImport(ExternalApiDll, CharSet = CharSet.Ansi, EntryPoint = "Plugin_UpdateAnimationSettings")]
        internal static extern void Plugin_UpdateAnimationSettings(SaveFileType fileType, string filePrefix, string imageDirectory, bool cameraMotionBlur, bool objectMotionBlur);

        // Plugin interface method to prepare for animation import from alembic. Returns success or failure
        [DllImport(ExternalApiDll, CharSet = CharSet.Ansi, EntryPoint = "Plugin_PrepareAnimation")]
        [return: MarshalAs(UnmanagedType.I1)]
        internal static extern bool Plugin_PrepareAnimation([In] string alembicFilename);

        #endregion

        #region Facet methods
        /// <summary>
        /// Facet mesh counts and buffers all take the same fmesh handle. The buffer getters return
        /// raw pointers into native memory, with element types named by their trailing comments,
        /// and those buffers are read against these counts.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "FacetMesh_GetVertexCount")]
        internal static extern UInt32 FacetMesh_GetVertexCount(IntPtr fmesh);

        [DllImport(ExternalApiDll, EntryPoint = "FacetMesh_GetFacetCount")]
        internal static extern UInt32 FacetMesh_GetFacetCount(IntPtr fmesh);

        [DllImport(ExternalApiDll, EntryPoint = "FacetMesh_GetPrimitiveIDCount")]
        internal static extern UInt32 FacetMesh_GetPrimitiveIDCount(IntPtr fmesh);

        /// <summary>
        /// Vertices come back as OctaneFloat3 records; element i is at the pointer plus i *
        /// Marshal.SizeOf&lt;OctaneFloat3&gt;().
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "FacetMesh_GetVertices")]
        internal static extern IntPtr FacetMesh_GetVertices(IntPtr fmesh);
        // Float3

        [DllImport(ExternalApiDll, EntryPoint = "FacetMesh_GetNormals")]
        internal static extern IntPtr FacetMesh_GetNormals(IntPtr fmesh); // Float3

        /// <summary>
        /// Normals and UVWs share the vertex buffer's three-float element type.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "FacetMesh_GetUvws")]
        internal static extern IntPtr FacetMesh_GetUvws(IntPtr fmesh);    // Float3

        /// <summary>
        /// Facets are four ints each, read as OctaneInt4 records.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "FacetMesh_GetFacets")]
        internal static extern IntPtr FacetMesh_GetFacets(IntPtr fmesh);  // Int4

        /// <summary>
        /// Both ID buffers hold plain ints, 4 bytes per entry.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "FacetMesh_GetUVSpaceIDs")]
        internal static extern IntPtr FacetMesh_GetUVSpaceIDs(IntPtr fmesh); // int

        [DllImport(ExternalApiDll, EntryPoint = "FacetMesh_GetFacetPrimitiveIDs")]
        internal static extern IntPtr FacetMesh_GetFacetPrimitiveIDs(IntPtr fmesh); // int
        #endregion

        #region Shading json methods
        /// <summary>
        /// The count sets the range of ids for I3DShObject_GetUVSpace.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "I3DShObject_GetUVSpaceCount")]
        internal static extern UInt32 I3DShObject_GetUVSpaceCount(IntPtr @object);

        /// <summary>
        /// id selects the UV space, info points at caller memory the native side writes, and a
        /// UInt32 result comes back alongside it.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "I3DShObject_GetUVSpace")]
        internal static extern UInt32 I3DShObject_GetUVSpace(IntPtr @object, int id, IntPtr info);

        /// <summary>
        /// The name comes back as a managed string through LPStr, so the runtime converts the
        /// native bytes as ANSI during the call.
        /// </summary>
        [DllImport(ExternalApiDll, EntryPoint = "I3DShObject_GetName", CharSet = CharSet.Ansi)]
        [return: MarshalAs(UnmanagedType.LPStr)]
        internal static extern string I3DShObject_GetName(IntPtr @object);
        #endregion
    }
}
