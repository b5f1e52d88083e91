namespace OctaneUI
{
    enum ShutterIntervalAlignment
    {
        /// <summary>
        /// Values start at 1, so zero matches no alignment; the three cover before, around and
        /// after the frame boundary.
        /// </summary>
        SHUTTER_INTERVAL_BEFORE = 1, // shutter opens/closes before current frame boundary
        SHUTTER_INTERVAL_SYMMETRIC = 2, // shutter opens/closes symmetric between current frame boundary
        SHUTTER_INTERVAL_AFTER = 3, // shutter opens/closes when frame starts
    };
}
