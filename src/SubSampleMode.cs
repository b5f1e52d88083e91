namespace OctaneUI
{
    enum SubSampleMode
    {
        /// <summary>
        /// Each value equals the grid side length, e.g. 4 means a 4x4 grid, so the value can be
        /// used directly as the per-axis count.
        /// </summary>
        SUBSAMPLE_NONE = 1,       // no subsampling
        SUBSAMPLE_2X2 = 2,        // 2x2 grid per pixel
        SUBSAMPLE_4X4 = 4,        // 4x4 grid per pixel
    };
}
