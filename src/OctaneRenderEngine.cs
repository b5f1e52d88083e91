/*
 * Wraps the plugin's render-engine entry points and copies native render results into managed
 * objects. OctaneRenderImage and RenderPassStats are built from marshalled structs and keep their
 * own copies, so they stay usable after the native memory they came from is released.
 * OctaneRenderEngine mostly forwards settings and commands one to one. Its image, statistics,
 * tonemap-pass and pick members instead walk unmanaged arrays by marshalled struct size, convert
 * each element, and then unlock or free the native side. Properties read or write engine state on
 * every access and cache nothing.
 */
using System;
using System.Runtime.InteropServices;

namespace OctaneUI
{
    /// <summary>
    /// Managed snapshot of one rendered image: the pixel bytes and the statistics are copied out of
    /// a native image struct at construction, and every property is read-only afterwards.
    /// </summary>
    internal class OctaneRenderImage
    {
        internal OctaneRenderImage(OctanePlugin.ApiRenderImage image)
        {
            if (Buffer == null)
            {
                // The copy size is bytes per row times rows, for example Pitch 7680 and SizeY 1080
                // give 8,294,400 bytes. Copying into a managed array lets the image outlive the
                // native buffer, which callers such as SynchronousTonemap free right after
                // construction.
                uint buffSize = image.mPitch * image.mSizeY;
                Buffer = new byte[buffSize];
                Marshal.Copy(image.mBuffer, Buffer, 0, (int)buffSize);
            }
            Type = image.mType;
            IsLinear = image.mIsLinear;
            SizeX = image.mSizeX;
            SizeY = image.mSizeY;
            Pitch = image.mPitch;
            RenderPassId = image.mRenderPassId;
            BlendedSamplesPerPixel = image.mBlendedSamplesPerPixel;
            CalculatedSamplesPerPixel = image.mCalculatedSamplesPerPixel;
            MaxSamplesPerPixel = image.mMaxSamplesPerPixel;
            SamplesPerSecond = image.mSamplesPerSecond;
            RenderTime = image.mRenderTime;
            ChangeLevel = image.mChangeLevel;
            SubSampling = image.mSubSampling;
            HasAlpha = image.mHasAlpha;
            PremultipliedAlpha = image.mPremultipliedAlpha;
            KeepEnvironment = image.mKeepEnvironment;
        }

        internal ImageType Type { get; private set; }

        internal bool IsLinear { get; private set; }

        internal uint SizeX { get; private set; }

        internal uint SizeY { get; private set; }

        internal uint Pitch { get; private set; }

        /// <summary>
        /// Holds Pitch * SizeY bytes copied from the native buffer at construction.
        /// </summary>
        internal byte[] Buffer { get; private set; }

        internal RenderPassId RenderPassId { get; private set; }

        internal float BlendedSamplesPerPixel { get; private set; }

        internal float CalculatedSamplesPerPixel { get; private set; }

        internal float MaxSamplesPerPixel { get; private set; }

        internal float SamplesPerSecond { get; private set; }

        internal float RenderTime { get; private set; }

        internal UInt64 ChangeLevel { get; private set; }

        internal SubSampleMode SubSampling { get; private set; }

        internal bool HasAlpha { get; private set; }

        internal bool PremultipliedAlpha { get; private set; }

        internal bool KeepEnvironment { get; private set; }

        /// <summary>
        /// Compares calculated samples against the maximum, so when MaxSamplesPerPixel is 0 any
        /// count, including 0, reports finished.
        /// </summary>
        internal bool Finished()
        {
            return(CalculatedSamplesPerPixel >= MaxSamplesPerPixel);
        }

        /// <summary>
        /// True as soon as any sample has been calculated, and both Started and Finished can be
        /// true at once.
        /// </summary>
        internal bool Started()
        {
            return (CalculatedSamplesPerPixel > 0.0f);
        }
    }

    /// <summary>
    /// Pairs a render pass with an export name, and both properties can be set freely.
    /// </summary>
    internal class RenderPassExport
    {
        public RenderPassId RenderPassId { get; set; }
        public string       ExportName   { get; set; }
    };

    /// <summary>
    /// Copy of one pass's sampling statistics taken from a native struct, which only Reset changes
    /// after construction.
    /// </summary>
    internal class RenderPassStats
    {
        public RenderPassId RenderPassId { get; private set; }
        public float CalculatedSamplesPerPixel { get; private set; }
        public float BlendedSamplesPerPixel { get; private set; }
        public float MaxSamplesPerPixel { get; private set; }
        public float SamplesPerSecond { get; private set; }
        public float RenderTime { get; private set; }

        public RenderPassStats(OctanePlugin.ApiRenderPassStats stats)
        {
            RenderPassId = stats.mRenderPassId;
            CalculatedSamplesPerPixel = stats.mCalculatedSamplesPerPixel;
            BlendedSamplesPerPixel = stats.mBlendedSamplesPerPixel;
            MaxSamplesPerPixel = stats.mMaxSamplesPerPixel;
            SamplesPerSecond = stats.mSamplesPerSecond;
            RenderTime = stats.mRenderTime;
        }

        /// <summary>
        /// After Reset the pass is the beauty pass and every count is 0, so Started returns false
        /// while Finished returns true because 0 &gt;= 0.
        /// </summary>
        public void Reset()
        {
            RenderPassId = RenderPassId.RENDER_PASS_BEAUTY;
            CalculatedSamplesPerPixel = 0;
            BlendedSamplesPerPixel = 0;
            MaxSamplesPerPixel = 0;
            SamplesPerSecond = 0;
            RenderTime = 0;
        }

        public bool Finished()
        {
            return (CalculatedSamplesPerPixel >= MaxSamplesPerPixel);
        }

        public bool Started()
        {
            return (CalculatedSamplesPerPixel > 0.0f);
        }
        /// <summary>
        /// Fraction of the maximum that has been calculated, clamped to 1 and reported as 0 when no
        /// maximum is set. For example, 250 of 1000 gives 0.25 and 1200 of 1000 gives 1.
        /// </summary>
        public float CalculatedProgress()
        {
            float progress = (MaxSamplesPerPixel > 0.0f) ? CalculatedSamplesPerPixel / MaxSamplesPerPixel : 0.0f;
            return progress > 1.0f ? 1.0f : progress;
        }

        /// <summary>
        /// Uses the same zero guard and clamping as CalculatedProgress but divides
        /// BlendedSamplesPerPixel instead.
        /// </summary>
        public float BlendedProgress()
        {
            float progress = (MaxSamplesPerPixel > 0.0f) ? BlendedSamplesPerPixel / MaxSamplesPerPixel : 0.0f;
            return progress > 1.0f ? 1.0f : progress;
        }
    };

    /// <summary>
    /// Static facade over the engine's native calls. Most members forward directly, while the
    /// array-based ones handle marshalling and the lifetime of native memory.
    /// </summary>
    internal static class OctaneRenderEngine
    {
        internal static OctaneNode RenderTargetNode
        {
            get
            {
                IntPtr ptr = OctanePlugin.ApiRenderEngine_GetRenderTargetNode();
                return ptr == IntPtr.Zero ? null : new OctaneNode(ptr);
            }
            set
            {
                // The setter reads value.IntPtr, so assigning null throws a NullReferenceException
                // before any native call is made.
                OctanePlugin.ApiRenderEngine_SetRenderTargetNode(value.IntPtr);
            }
        }

        internal static void SetRenderRegion(bool active, OctaneUInt2 regionMin, OctaneUInt2 regionMax)
        {
            OctanePlugin.ApiRenderEngine_SetRenderRegion(active, regionMin, regionMax); 
        }

        internal static void GetRenderRegion(out bool active, out OctaneUInt2 regionMin, out OctaneUInt2 regionMax)
        {
            OctanePlugin.ApiRenderEngine_GetRenderRegion(out active, out regionMin, out regionMax);
        }

        internal static float ShutterTime
        {
            get
            {
                return OctanePlugin.ApiRenderEngine_ShutterTime();
            }
            set
            {
                OctanePlugin.ApiRenderEngine_SetShutterTime(value);
            }
        }

        internal static ShutterIntervalAlignment ShutterTimeAlignment
        {
            get
            {
                return OctanePlugin.ApiRenderEngine_ShutterTimeAlignment();
            }
            set
            {
                OctanePlugin.ApiRenderEngine_SetShutterTimeAlignment(value);
            }
        }

        internal static TonemapType AsyncTonemapType
        {
            get
            {
                return OctanePlugin.ApiRenderEngine_AsyncTonemapType();
            }
            set
            {
                OctanePlugin.ApiRenderEngine_SetAsyncTonemapType(value);
            }
        }

        internal static bool SetAsyncTonemapRenderPasses(RenderPassId[] tonemapPasses)
        {
            OctanePlugin.ApiArray apiArray = new OctanePlugin.ApiArray();
            
            // Each pass id is widened to a 32-bit int because the unmanaged array holds ints and
            // Marshal.Copy takes primitive arrays, so three passes need 12 bytes.
            int buffSize = tonemapPasses.Length * Marshal.SizeOf(typeof(int));
            apiArray.mData = Marshal.AllocHGlobal(buffSize);
            try
            {
                int[] passes = new int[tonemapPasses.Length];
                for (int i = 0; i < passes.Length; i++)
                    passes[i] = (int)tonemapPasses[i];

                Marshal.Copy(passes, 0, apiArray.mData, passes.Length);
                // mSize counts elements, not bytes.
                apiArray.mSize = new UIntPtr((uint)tonemapPasses.Length);

                return OctanePlugin.ApiRenderEngine_SetAsyncTonemapRenderPasses(ref apiArray);
            }
            finally
            {
                // The unmanaged buffer is freed in finally, so it is only valid for the duration
                // of the native call and is released even if that call throws.
                Marshal.FreeHGlobal(apiArray.mData);
            }
        }


        internal static RenderPassId[] AsyncTonemapRenderPasses
        {
            get
            {
                OctanePlugin.ApiArray apiArray = new OctanePlugin.ApiArray();
                // The native call fills in both the data pointer and the element count, and the
                // ints are then copied out and cast back to RenderPassId one by one.
                OctanePlugin.ApiRenderEngine_AsyncTonemapRenderPasses(ref apiArray); 

                var integerArray = new Int32[apiArray.mSize.ToUInt32()];
                Marshal.Copy(apiArray.mData, integerArray, 0, integerArray.Length);

                var passIdArray = new RenderPassId[integerArray.Length];
                for (int i = 0; i < integerArray.Length; i++)
                {
                    passIdArray[i] = (RenderPassId)integerArray[i];
                }
                return passIdArray;
            }
        }

        internal static SubSampleMode SubSampleMode
        {
            get
            {
                return OctanePlugin.ApiRenderEngine_GetSubSampleMode();
            }
            set
            {
                OctanePlugin.ApiRenderEngine_SetSubSampleMode(value);
            }
        }

        internal static ClayMode ClayMode
        {
            get
            {
                return OctanePlugin.ApiRenderEngine_ClayMode();
            }
            set
            {
               OctanePlugin.ApiRenderEngine_SetClayMode(value); 
            }
        }

        internal static uint CurrentChangeLevel
        {
            get
            {
               return OctanePlugin.ApiRenderEngine_GetCurrentChangeLevel();
            }
        }

        internal static uint RenderImageChangeLevel
        {
            get
            {
                return OctanePlugin.ApiRenderEngine_GetRenderImageChangeLevel();
            }
        }

        /// <summary>
        /// Only the function pointer reaches native code, and it does not keep the delegate alive.
        /// The caller must hold a reference to callback for as long as the engine may invoke it, or
        /// the garbage collector can reclaim it.
        /// </summary>
        internal static void SetNewImageAvailableCallback(NewImageAvailableCallback callback, IntPtr userData)
        {
            IntPtr function = Marshal.GetFunctionPointerForDelegate(callback);
            OctanePlugin.ApiRenderEngine_SetOnNewImageAvailableCallback(function, userData);
        }

        /// <summary>
        /// The same delegate lifetime rule as in SetNewImageAvailableCallback applies here.
        /// </summary>
        internal static void SetRenderFailureCallback(RenderFailureCallback callback, IntPtr userData)
        {
            IntPtr function = Marshal.GetFunctionPointerForDelegate(callback);
            OctanePlugin.ApiRenderEngine_SetOnRenderFailureCallback(function, userData);
        }

        internal static bool GetAllRenderImages(out OctaneRenderImage[] renderImages)
        {
            var apiArray = new OctanePlugin.ApiArray();
            try
            {
                // On success the native images stay locked while each struct is read and its
                // pixels copied into an OctaneRenderImage, and the lock is released only after
                // every copy has been made.
                if (OctanePlugin.ApiRenderEngine_GetAndLockAllRenderImages(ref apiArray))
                {
                    renderImages = new OctaneRenderImage[apiArray.mSize.ToUInt32()];
                    IntPtr ptr = apiArray.mData;
                    for (int i = 0; i < apiArray.mSize.ToUInt32(); i++)
                    {
                        OctanePlugin.ApiRenderImage image = (OctanePlugin.ApiRenderImage)Marshal.PtrToStructure(ptr, typeof(OctanePlugin.ApiRenderImage));
                        // The pointer advances by the marshalled struct size, so element i is read
                        // at mData + i * SizeOf(ApiRenderImage).
                        ptr += Marshal.SizeOf(typeof(OctanePlugin.ApiRenderImage));
                        renderImages[i] = new OctaneRenderImage(image);
                    }
                    OctanePlugin.ApiRenderEngine_UnlockRenderImages();
                    return true;
                }
            }
            finally
            {
                // The native array is freed whether the lock call succeeded, failed or copying
                // threw. After a failed lock the out array is set to null and false is returned.
                OctanePlugin.ApiRenderEngine_FreeRenderImages(ref apiArray);
            }
            renderImages = null;
            return false;
        }

        /// <summary>
        /// Tonemaps one pass now and copies the result; null when the engine has no image for it.
        /// </summary>
        internal static OctaneRenderImage SynchronousTonemap(RenderPassId renderPassId, TonemapType type)
        {
            var apiImage = new OctanePlugin.ApiRenderImage();
            if (!OctanePlugin.ApiRenderEngine_SynchronousTonemap(renderPassId, type, ref apiImage))
                return null;
            try
            {
                // The constructor copies the pixels before finally frees the native image, so the
                // returned object holds its own copy of the data.
                return new OctaneRenderImage(apiImage);
            }
            finally
            {
                OctanePlugin.ApiRenderEngine_FreeRenderImage(ref apiImage);
            }
        }

        internal static void GetAllRenderPassesStatistics(out OctaneUInt2 size, out UInt64 changeLevel, out RenderPassStats[] stats)
        {
            var apiArray = new OctanePlugin.ApiArray();
            // size and changeLevel come straight from the native call. The per-pass stats are then
            // unpacked from the returned array with the same stride walk as GetAllRenderImages,
            // after which the native array is released.
            OctanePlugin.ApiRenderEngine_GetAllRenderPassesStatistics(out size, out changeLevel, ref apiArray);
            stats = new RenderPassStats[apiArray.mSize.ToUInt32()];
            IntPtr ptr = apiArray.mData;
            for (int i = 0; i < apiArray.mSize.ToUInt32(); i++)
            {
                OctanePlugin.ApiRenderPassStats statistics = (OctanePlugin.ApiRenderPassStats)Marshal.PtrToStructure(ptr, typeof(OctanePlugin.ApiRenderPassStats));
                ptr += Marshal.SizeOf(typeof(OctanePlugin.ApiRenderPassStats));
                stats[i] = new RenderPassStats(statistics);
            }
            OctanePlugin.ApiRenderEngine_FreeRenderPassStatistics(ref apiArray);
        }

        internal static void GetTexturesStatistic(out uint rgb32, out uint rgb64, out uint grey8, out uint grey16)
        {
            UIntPtr rgb32Uint, rgb64Uint, grey8Uint, grey16Uint;

            // The native counts are pointer-sized UIntPtr values and are narrowed to uint with
            // ToUInt32.
            OctanePlugin.ApiRenderEngine_GetTexturesStatistic(out rgb32Uint, out rgb64Uint, out grey8Uint, out grey16Uint);
            rgb32 = rgb32Uint.ToUInt32();
            rgb64 = rgb64Uint.ToUInt32();
            grey8 = grey8Uint.ToUInt32();
            grey16 = grey16Uint.ToUInt32();
        }

        internal static bool PreviewMaterial(OctaneNode node, uint sizeX, uint sizeY, uint maxSamples, float objectSize, PreviewType type, byte[] buffer)
        {
            // node must be non-null because its IntPtr is read. buffer is handed to the native
            // call without a length, so its size is not checked here.
            return OctanePlugin.ApiRenderEngine_PreviewMaterial(node.IntPtr, sizeX, sizeY, maxSamples, objectSize, type, buffer);    
        }

        internal static void GetMemoryUsage(out UInt64 usedMem, out UInt64 freeMem, out UInt64 totalMem, out uint triCount, out uint displTriangleCount, out uint hairCount, out uint meshCount)
        {
            OctanePlugin.ApiRenderEngine_GetMemoryUsage(out usedMem, out freeMem, out totalMem, out triCount, out displTriangleCount, out hairCount, out meshCount);
        }

        /// <summary>
        /// The per-device members below take an index that is passed through unchecked, and
        /// GetDeviceCount gives the number of devices.
        /// </summary>
        internal static uint GetDeviceCount()
        {
            return OctanePlugin.ApiRenderEngine_GetDeviceCount();
        }

        internal static int GetDeviceComputeModel(uint index)
        {
            return OctanePlugin.ApiRenderEngine_GetDeviceComputeModel(index);
        }

        internal static string GetDeviceName(uint index)
        {
            // There is no explicit zero check here as in GetCurrentProject, and PtrToStringAnsi
            // returns null for a zero pointer.
            return Marshal.PtrToStringAnsi(OctanePlugin.ApiRenderEngine_GetDeviceName(index));
        }

        internal static bool IsSupportedDevice(uint index)
        {
            return OctanePlugin.ApiRenderEngine_IsSupportedDevice(index);
        }

        internal static bool GetRenderDeviceActivity(uint index)
        {
            return OctanePlugin.ApiRenderEngine_GetRenderDeviceActivity(index);
        }

        internal static void SetRenderDeviceActivity(uint index, bool active)
        {
            OctanePlugin.ApiRenderEngine_SetRenderDeviceActivity(index, active);
        }

        internal static bool DeviceUsesPriority(uint index)
        {
            return OctanePlugin.ApiRenderEngine_DeviceUsesPriority(index);
        }

        internal static void SetDeviceUsingPriority(uint index, bool usePriority)
        {
            OctanePlugin.ApiRenderEngine_SetDeviceUsingPriority(index, usePriority);
        }

        internal static uint IntegrationSleepTime(uint index)
        {
            return OctanePlugin.ApiRenderEngine_IntegrationSleepTime(index);
        }

        internal static void SetIntegrationSleepTime(uint index, uint time)
        {
            OctanePlugin.ApiRenderEngine_SetIntegrationSleepTime(index , time);
        }

        internal static RenderPriority RenderPriority
        {
            get
            {
                return OctanePlugin.ApiRenderEngine_RenderPriority();
            }
            set
            {
                OctanePlugin.ApiRenderEngine_SetRenderPriority(value);
            }
        }

        internal static void SaveRenderDeviceConfig()
        {
            OctanePlugin.ApiRenderEngine_SaveRenderDeviceConfig();
        }

        internal static void PauseRendering()
        {
            OctanePlugin.ApiRenderEngine_PauseRendering();
        }

        internal static void ContinueRendering()
        {
            OctanePlugin.ApiRenderEngine_ContinueRendering();
        }

        internal static bool IsRenderingPaused()
        {
            return OctanePlugin.ApiRenderEngine_IsRenderingPaused();
        }

        internal static void RestartRendering()
        {
            OctanePlugin.ApiRenderEngine_RestartRendering();
        }

        internal static void StopRendering()
        {
            OctanePlugin.ApiRenderEngine_StopRendering();
        }

        internal static uint Pick(uint x, uint y, bool filterDuplicateMaterialPins, PickIntersection[] intersections)
        {
            Type picType = typeof(OctanePlugin.ApiPickIntersection);
            int picTypeSize = Marshal.SizeOf(picType);
            // The native side gets a CoTaskMem buffer sized for intersections.Length structs,
            // together with that capacity, and the count it returns decides how many entries are
            // read back.
            IntPtr buffer = Marshal.AllocCoTaskMem(picTypeSize * intersections.Length);
            uint count = OctanePlugin.ApiRenderEngine_Pick(x, y, filterDuplicateMaterialPins, buffer, (uint)intersections.Length);
            if (count > 0)
            {
                IntPtr bufferPtr = buffer;
                // Each of the first count entries is overwritten field by field and gets a new
                // OctaneNode around the picked node handle, while later entries keep their
                // previous values. For example, with an array of 8 and count 2, only entries 0 and
                // 1 change.
                for (uint i = 0; i < count; i++)
                {
                    var pickIntersection = (OctanePlugin.ApiPickIntersection)Marshal.PtrToStructure(bufferPtr, picType);
                    intersections[i].Depth            = pickIntersection.Depth;
                    intersections[i].MaterialPinIx    = pickIntersection.MaterialPinIx;
                    intersections[i].Node             = new OctaneNode(pickIntersection.Node);
                    intersections[i].Position         = pickIntersection.Position;
                    intersections[i].GeometricNormal  = pickIntersection.GeometricNormal;
                    intersections[i].ShadingNormal    = pickIntersection.ShadingNormal;
                    bufferPtr += picTypeSize;
                }
                
            }
            // The buffer is freed once the results are copied out, including when count is 0.
            Marshal.FreeCoTaskMem(buffer);
            return count;
        }

        internal static bool PickWhitePoint(uint x, uint y, out OctaneFloat3 whitePoint)
        {
            // whitePoint is filled in by the native call, and its bool result is returned
            // unchanged.
            return OctanePlugin.ApiRenderEngine_PickWhitePoint(x, y, out whitePoint);
        }
    }
}
