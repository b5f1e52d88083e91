/*
 * Turns the native description structs for node graphs, nodes, attributes and pins into managed
 * objects, copying each field once and reading ANSI string pointers into strings, with null where
 * a guarded pointer is zero. The per-type pin options (bool, float, int, enum, texture, transform
 * and string) hang off NodePinInfo and are built only when their native pointer is set. NodeInfo,
 * AttributeInfo and NodePinInfo keep static caches keyed by NodeType and fill them lazily through
 * OctaneInfo on first request; in the indexed caches, a null result is fetched again on a later
 * call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace OctaneUI
{
    using static OctanePlugin;

    /// <summary>
    /// Read-only snapshot of an ApiNodeGraphInfo; the setters are private, so values only come from
    /// the constructor.
    /// </summary>
    internal class NodeGraphInfo
    {
        internal NodeGraphType Type { get; private set; }
        internal NodePinType OutType { get; private set; }
        internal string Category { get; private set; }
        internal string DefaultName { get; private set; }
        internal bool IsInspectable { get; private set; }
        internal uint AttrCount { get; private set; }

        internal NodeGraphInfo(ApiNodeGraphInfo info)
        {
            Type = info.mType;
            OutType = info.mOutType;
            // A zero pointer becomes null instead of being read, so Category and DefaultName may
            // be null.
            Category = info.mCategory == IntPtr.Zero ? null : Marshal.PtrToStringAnsi(info.mCategory);
            DefaultName = info.mDefaultName == IntPtr.Zero ? null : Marshal.PtrToStringAnsi(info.mDefaultName);
            IsInspectable = info.mIsInspectable;
            AttrCount = info.mAttrCount;
        }
    }

    /// <summary>
    /// Read-only snapshot of an ApiNodeInfo; Get hands out one cached instance per node type.
    /// </summary>
    internal class NodeInfo
    {
        internal NodeType Type { get; private set; }
        internal NodePinType OutType { get; private set; }
        internal bool IsLinker { get; private set; }
        internal bool IsOutputLinker { get; private set; }
        internal bool TakesPinDefaultValue { get; private set; }
        internal bool EvaluatesPins { get; private set; }
        internal string Category { get; private set; }
        public string DefaultName { get; private set; }
        internal uint AttrCount { get; private set; }
        internal uint StaticPinCount { get; private set; }
        
        internal NodeInfo(ApiNodeInfo info)
        {
            Type = info.mType;
            OutType = info.mOutType;
            IsLinker = info.mIsLinker;
            IsOutputLinker = info.mIsOutputLinker;
            TakesPinDefaultValue = info.mTakesPinDefaultValue;
            EvaluatesPins = info.mEvaluatesPins;
            Category = info.mCategory == IntPtr.Zero ? null : Marshal.PtrToStringAnsi(info.mCategory);
            DefaultName = info.mDefaultName == IntPtr.Zero ? null : Marshal.PtrToStringAnsi(info.mDefaultName);
            AttrCount = info.mAttrCount;
            StaticPinCount = info.mStaticPinCount;
        }

        /// <summary>
        /// Shared by all callers, and entries are never removed.
        /// </summary>
        private static Dictionary<NodeType, NodeInfo> _cache = new Dictionary<NodeType, NodeInfo>();

        /// <summary>
        /// The first call for a type asks OctaneInfo and stores the result, even a null one, so
        /// later calls return the same object without a native query.
        /// </summary>
        internal static NodeInfo Get(NodeType nodeType)
        {
            if (!_cache.TryGetValue(nodeType, out var nodeInfo))
            {
                nodeInfo = OctaneInfo.NodeInfo(nodeType);
                // Add cannot throw for a duplicate key here, because TryGetValue has just found
                // the key missing.
                _cache.Add(nodeType, nodeInfo);
            }

            return nodeInfo;
        }
    }

    /// <summary>
    /// Snapshot of one attribute description; Get caches instances per node type and attribute
    /// index.
    /// </summary>
    internal class AttributeInfo
    {
        internal AttributeId Id { get; private set; }
        internal AttributeType Type { get; private set; }
        internal bool IsArray { get; private set; }
        internal string Description { get; private set; }
        internal OctaneInt4 DefaultInts { get; private set; }
        internal OctaneFloat4 DefaultFloats { get; private set; }
        internal string DefaultString { get; private set; }
        internal uint MinVersion { get; private set; }
        internal uint EndVersion { get; private set; }

        internal AttributeInfo(ApiAttributeInfo info)
        {
            Id = info.mId;
            Type = info.mType;
            IsArray = info.mIsArray;
            Description = info.mDescription == IntPtr.Zero ? null : Marshal.PtrToStringAnsi(info.mDescription);
            DefaultInts = info.mDefaultInts;
            DefaultFloats = info.mDefaultFloats;
            DefaultString = info.mDefaultString == IntPtr.Zero ? null : Marshal.PtrToStringAnsi(info.mDefaultString);
            MinVersion = info.mMinVersion;
            EndVersion = info.mEndVersion;
        }

        /// <summary>
        /// Half-open range: the attribute is valid when MinVersion &lt;= version &lt; EndVersion.
        /// With MinVersion 100 and EndVersion 200, version 199 is valid and 200 is not. The default
        /// argument checks against the constant OctaneVersion.OCTANE_VERSION.
        /// </summary>
        internal bool IsValidFor(uint version = OctaneVersion.OCTANE_VERSION)
        {
            return version >= MinVersion && version < EndVersion;
        }

        /// <summary>
        /// For each node type, a list indexed by attribute index, in which a null slot means the
        /// entry has not been fetched yet.
        /// </summary>
        private static Dictionary<NodeType, List<AttributeInfo>> _cache = new Dictionary<NodeType, List<AttributeInfo>>();

        internal static AttributeInfo Get(NodeType nodeType, uint index)
        {
            if (!_cache.TryGetValue(nodeType, out var attributeInfos))
            {
                attributeInfos = new List<AttributeInfo>();
                _cache.Add(nodeType, attributeInfos);
            }

            // Grows the list with null placeholders up to index so that the slot can be indexed
            // directly. With 2 entries and index 5, four nulls are added for slots 2 to 5, giving
            // a count of 6.
            if (index >= attributeInfos.Count)
            {
                for (var i = attributeInfos.Count; i < index + 1; i++)
                {
                    attributeInfos.Add(null);
                }
            }

            // Placeholders and earlier null results are both filled here, so a null from
            // OctaneInfo is requested again on the next call.
            if (attributeInfos[(int) index] == null)
            {
                attributeInfos[(int) index] = OctaneInfo.AttributeInfo(nodeType, index);
            }

            return attributeInfos[(int) index];
        }
    }

    /// <summary>
    /// Options for how a node pin should be validated.
    /// </summary>
    internal class BoolPinInfo
    {
        internal BoolPinInfo(ApiBoolPinInfo info)
        {
            DefaultValue = info.mDefaultValue;
        }

        internal bool DefaultValue { get; private set; }
    }

    /// <summary>
    /// Options for how a node pin should be validated.
    /// </summary>
    internal class FloatPinInfo
    {
        /// <summary>
        /// The native struct exposes exactly three fixed dimension slots, mDimInfo0 to mDimInfo2.
        /// </summary>
        internal const byte MAX_DIMS = 3;

        internal byte DimCount { get; private set; }
        internal DimInfo[] DimInfos { get; private set; }
        internal OctaneFloat3 DefaultValue { get; private set; }
        internal bool UseSliders { get; private set; }
        internal bool AllowLog { get; private set; }
        internal bool DefaultIsLog { get; private set; }
        internal bool UseAspectRatio { get; private set; }

        internal FloatPinInfo(ApiFloatPinInfo info)
        {
            DimCount = info.mDimCount;
            // Always three entries built from the three native slots, whatever DimCount holds;
            // each entry's index matches its native slot.
            DimInfos = new[]
            {
                new DimInfo(info.mDimInfo0),
                new DimInfo(info.mDimInfo1),
                new DimInfo(info.mDimInfo2)
            };
            DefaultValue = info.mDefaultValue;
            UseSliders = info.mUseSliders;
            AllowLog = info.mAllowLog;
            DefaultIsLog = info.mDefaultIsLog;
            UseAspectRatio = info.mUseAspectRatio;
        }

        /// <summary>
        /// Per-dimension limits; the hard MinValue/MaxValue pair and the slider range are kept
        /// separately.
        /// </summary>
        internal class DimInfo
        {
            public string Name { get; private set; }
            public float MinValue { get; private set; }
            public float MaxValue { get; private set; }
            public float SliderMinValue { get; private set; }
            public float SliderMaxValue { get; private set; }
            public float SliderStep { get; private set; }

            internal DimInfo(ApiFloatPinInfo.DimInfo info)
            {
                Name = info.mName == IntPtr.Zero ? null : Marshal.PtrToStringAnsi(info.mName);
                MinValue = info.mMinValue;
                MaxValue = info.mMaxValue;
                SliderMinValue = info.mSliderMinValue;
                SliderMaxValue = info.mSliderMaxValue;
                SliderStep = info.mSliderStep;
            }
        }
    }

    /// <summary>
    /// Options for how a node pin should be validated.
    /// </summary>
    internal class IntPinInfo
    {
        internal const byte MAX_DIMS = 3;

        internal byte DimCount { get; private set; }
        internal DimInfo[] DimInfos { get; private set; }
        internal OctaneInt3 DefaultValue { get; private set; }
        internal bool UseSliders { get; private set; }
        internal bool AllowLog { get; private set; }
        internal bool DefaultIsLog { get; private set; }

        internal IntPinInfo(ApiIntPinInfo info)
        {
            DimCount = info.mDimCount;
            // As in FloatPinInfo, all three native slots are copied regardless of DimCount.
            DimInfos = new[] { new DimInfo(info.mDimInfo0), new DimInfo(info.mDimInfo1), new DimInfo(info.mDimInfo2), };
            DefaultValue = info.mDefaultValue;
            UseSliders = info.mUseSliders;
            AllowLog = info.mAllowLog;
            DefaultIsLog = info.mDefaultIsLog;
        }

        internal class DimInfo
        {
            internal string Name { get; private set; }
            internal int MinValue { get; private set; }
            internal int MaxValue { get; private set; }
            internal int SliderMinValue { get; private set; }
            internal int SliderMaxValue { get; private set; }
            /// <summary>
            /// A float step even though the limits here are ints, copied as the native struct gives
            /// it.
            /// </summary>
            internal float SliderStep { get; private set; }

            internal DimInfo(ApiIntPinInfo.DimInfo info)
            {
                Name = info.mName == IntPtr.Zero ? null : Marshal.PtrToStringAnsi(info.mName);
                MinValue = info.mMinValue;
                MaxValue = info.mMaxValue;
                SliderMinValue = info.mSliderMinValue;
                SliderMaxValue = info.mSliderMaxValue;
                SliderStep = info.mSliderStep;
            }
        }
    }

    /// <summary>
    /// Contains the valid values for an enum pin.
    /// </summary>
    internal class EnumPinInfo
    {
        internal EnumValue[] Values { get; private set; }
        internal int DefaultValue { get; private set; }

        internal EnumPinInfo(ApiEnumPinInfo info)
        {
            // The array is sized from mValueCount, so a count of zero yields an empty array and no
            // pointer reads.
            Values = new EnumValue[info.mValueCount];
            var valuePtr = info.mValues;

            for (var i = 0; i < info.mValueCount; i++)
            {
                Values[i] = new EnumValue((ApiEnumPinInfo.Value) Marshal.PtrToStructure(valuePtr, typeof(ApiEnumPinInfo.Value)));
                // Steps to the next element of the native array by the marshalled size of one
                // Value; if that size were 16 bytes, three values would be read at offsets 0, 16
                // and 32.
                valuePtr += Marshal.SizeOf(typeof(ApiEnumPinInfo.Value));
            }
            DefaultValue = info.mDefaultValue;
        }

        internal class EnumValue
        {
            internal int Value { get; private set; }
            internal string Label { get; private set; }

            /// <summary>
            /// Label stays null when the native label pointer is zero.
            /// </summary>
            internal EnumValue(ApiEnumPinInfo.Value info)
            {
                Value = info.mValue;
                Label = info.mLabel == IntPtr.Zero ? null : Marshal.PtrToStringAnsi(info.mLabel);
            }
        }
    }

    /// <summary>
    /// Contains the valid values for an RGB texture pin.
    /// </summary>
    internal class TexturePinInfo
    {
        /// <summary>
        /// Plain fields, unlike the properties below, so these four can be changed after
        /// construction.
        /// </summary>
        internal float MinValue;
        internal float MaxValue;
        internal float SliderMinValue;
        internal float SliderMaxValue;

        internal TexturePinInfo(ApiTexturePinInfo info)
        {
            MinValue = info.mMinValue;
            MaxValue = info.mMaxValue;
            SliderMinValue = info.mSliderMinValue;
            SliderMaxValue = info.mSliderMaxValue;
            DefaultValue = info.mDefaultValue;
            UsesSpectrum = info.mUsesSpectrum;
            UseAlphaUi = info.mUseAlphaUi;
        }

        internal OctaneFloat3 DefaultValue { get; private set; }
        internal bool UsesSpectrum { get; private set; }
        internal bool UseAlphaUi { get; private set; }
    }

    /// <summary>
    /// Contains the valid bounds for a transform pin.
    /// </summary>
    internal class TransformPinInfo
    {
        /// <summary>
        /// Public fields holding three independent Bounds: one each for scale, rotation and
        /// translation.
        /// </summary>
        internal byte DimCount;
        internal Bounds ScaleBounds;
        internal Bounds RotationBounds;
        internal Bounds TranslationBounds;

        internal TransformPinInfo(ApiTransformPinInfo info)
        {
            DimCount = info.mDimCount;
            ScaleBounds = new Bounds(info.mScaleBounds);
            RotationBounds = new Bounds(info.mRotationBounds);
            TranslationBounds = new Bounds(info.mTranslationBounds);
        }

        internal class Bounds
        {
            internal double DefaultValue { get; private set; }
            internal double MinValue { get; private set; }
            internal double MaxValue { get; private set; }

            /// <summary>
            /// Doubles, unlike the float limits of the other pin infos, copied unchanged.
            /// </summary>
            internal Bounds(ApiTransformPinInfo.Bounds info)
            {
                DefaultValue = info.mDefaultValue;
                MinValue = info.mMinValue;
                MaxValue = info.mMaxValue;
            }
        }
    }
    
    /// <summary>
    /// Options for how a string pin should be validated.
    /// </summary>
    internal class StringPinInfo
    {
        internal string DefaultValue;
        internal string FilePatterns;
        internal bool MultiLine;
        internal bool IsFile;
        internal bool IsNewFile;

        internal StringPinInfo(ApiStringPinInfo info)
        {
            DefaultValue = Marshal.PtrToStringAnsi(info.mDefaultValue);
            FilePatterns = Marshal.PtrToStringAnsi(info.mFilePatterns);
            MultiLine = info.mMultiLine;
            IsFile = info.mIsFile;
            IsNewFile = info.mIsNewFile;
        }
    }

    /// <summary>
    /// Full description of one pin of a node type, together with any per-type option blocks that
    /// the native description supplies.
    /// </summary>
    internal class NodePinInfo
    {
        internal PinId Id;
        internal NodePinType Type;
        internal string StaticName;
        internal string StaticLabel;
        internal string Description;
        internal string GroupName;
        internal uint PinColour;
        internal NodeType DefaultNodeType;
        internal uint MinVersion;
        internal uint EndVersion;

        internal BoolPinInfo BoolInfo;
        internal FloatPinInfo FloatInfo;
        internal IntPinInfo IntInfo;
        internal EnumPinInfo EnumInfo;
        internal TexturePinInfo TexInfo;
        internal TransformPinInfo TransformInfo;
        internal StringPinInfo StringInfo;

        /// <summary>
        /// Same lazy layout as the AttributeInfo cache: for each node type, a list indexed by pin
        /// index, where null means the entry has not been fetched.
        /// </summary>
        private static Dictionary<NodeType, List<NodePinInfo>> _cache = new Dictionary<NodeType, List<NodePinInfo>>();

        internal static NodePinInfo Get(NodeType nodeType, uint index)
        {
            if (!_cache.TryGetValue(nodeType, out var pinInfos))
            {
                pinInfos = new List<NodePinInfo>();
                _cache.Add(nodeType, pinInfos);
            }

            // Pads with nulls up to index; with an empty list and index 2, slots 0, 1 and 2 are
            // added.
            if (index >= pinInfos.Count)
            {
                for (var i = pinInfos.Count; i < index + 1; i++)
                {
                    pinInfos.Add(null);
                }
            }

            if (pinInfos[(int) index] == null)
            {
                // A null result leaves the slot empty, so it is fetched again next time.
                pinInfos[(int) index] = OctaneInfo.NodePinInfo(nodeType, index);
            }

            return pinInfos[(int) index];
        }

        internal NodePinInfo(ApiNodePinInfo info)
        {
            Id = info.mId;
            Type = info.mType;
            StaticName = Marshal.PtrToStringAnsi(info.mStaticName);
            StaticLabel = Marshal.PtrToStringAnsi(info.mStaticLabel);
            Description = Marshal.PtrToStringAnsi(info.mDescription);
            GroupName = Marshal.PtrToStringAnsi(info.mGroupName);
            PinColour = info.mPinColour;
            DefaultNodeType = info.mDefaultNodeType;
            MinVersion = info.mMinVersion;
            EndVersion = info.mEndVersion;

            // Each option block is null when its native pointer is zero; otherwise the pointed-to
            // struct is copied and wrapped, so callers must null-check the block they need.
            BoolInfo = info.mBoolInfo == IntPtr.Zero ? null : new BoolPinInfo((ApiBoolPinInfo) Marshal.PtrToStructure(info.mBoolInfo, typeof(ApiBoolPinInfo)));
            FloatInfo = info.mFloatInfo == IntPtr.Zero ? null : new FloatPinInfo((ApiFloatPinInfo) Marshal.PtrToStructure(info.mFloatInfo, typeof(ApiFloatPinInfo)));
            IntInfo = info.mIntInfo == IntPtr.Zero ? null : new IntPinInfo((ApiIntPinInfo) Marshal.PtrToStructure(info.mIntInfo, typeof(ApiIntPinInfo)));
            EnumInfo = info.mEnumInfo == IntPtr.Zero ? null : new EnumPinInfo((ApiEnumPinInfo) Marshal.PtrToStructure(info.mEnumInfo, typeof(ApiEnumPinInfo)));
            TexInfo = info.mTexInfo == IntPtr.Zero ? null : new TexturePinInfo((ApiTexturePinInfo) Marshal.PtrToStructure(info.mTexInfo, typeof(ApiTexturePinInfo)));
            TransformInfo = info.mTransformInfo == IntPtr.Zero ? null : new TransformPinInfo((ApiTransformPinInfo) Marshal.PtrToStructure(info.mTransformInfo, typeof(ApiTransformPinInfo)));
            StringInfo = info.mStringInfo == IntPtr.Zero ? null : new StringPinInfo((ApiStringPinInfo) Marshal.PtrToStructure(info.mStringInfo, typeof(ApiStringPinInfo)));
        }

        /// <summary>
        /// Same half-open rule as AttributeInfo.IsValidFor: MinVersion is inclusive and EndVersion
        /// is exclusive.
        /// </summary>
        internal bool IsValidFor(uint version = OctaneVersion.OCTANE_VERSION)
        {
            return version >= MinVersion && version < EndVersion;
        }
    }
}
