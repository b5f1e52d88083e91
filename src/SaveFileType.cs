namespace OctaneUI
{
    /// <summary>
    /// Determines save file type.
    /// </summary>
    public enum SaveFileType : int
    {
        /// <summary>
        /// Implicit values 0 to 8 set the int stored or passed for each format, so append new
        /// formats at the end.
        /// </summary>
        PNG8, // save file as png 8-bit
        PNG16, // save file as png 16-bit
        /// <summary>
        /// EXR is written linear while EXRTONEMAPPED is written tonemapped, so pick by whether the
        /// tone curve should be applied.
        /// </summary>
        EXR, // save file as linear compressed exr
        EXRTONEMAPPED, // save file as tonemapped compressed exr
        PNG, // save file as LDR tonemapped png
        JPEG, // save file as LDR tonemapped jpeg
        BMP, // save file as LDR tonemapped bmp
        GIF, // save file as LDR tonemapped gif
        TIFF // save file as LDR tonemapped tiff
    };
}
