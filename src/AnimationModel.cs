using System.IO;
using System.Windows.Input;
using OctaneUIVM;

namespace OctaneUI
{
    /// <summary>
    /// The host's animation time and the recording of an image sequence: while recording, each
    /// finished frame is saved and the next frame is asked for, until the last.
    /// </summary>
    class AnimationModel : NotificationObject
    {
        /// <summary>
        /// The current frame in whole frames, as the host's tick divided by its ticks per frame.
        /// </summary>
        int _frame;
        int _frameCount;
        int _ticksPerFrame;
        bool _rendering;
        SaveFileType _fileType;
        string _filePrefix = string.Empty;
        string _imageDirectory = string.Empty;
        SimpleCommand _recordCommand;
        SimpleCommand _stopCommand;

        public int Frame
        {
            get { return _frame; }
            private set
            {
                _frame = value;
                RaisePropertyChanged("Frame");
            }
        }

        public int FrameCount
        {
            get { return _frameCount; }
            private set
            {
                _frameCount = value;
                RaisePropertyChanged("FrameCount");
            }
        }

        public bool Rendering
        {
            get { return _rendering; }
            private set
            {
                _rendering = value;
                RaisePropertyChanged("Rendering");
            }
        }

        public ICommand RecordCommand
        {
            get
            {
                if (_recordCommand == null)
                {
                    _recordCommand = new SimpleCommand(o =>
                    {
                        Rendering = true;
                        OctanePlugin.Plugin_SetAnimationMode(AnimationMode.Record);
                        // Recording always restarts at tick 0, whatever frame was shown before.
                        OctanePlugin.Plugin_SetTime(0, true);
                    });
                }
                return _recordCommand;
            }
        }

        public ICommand StopCommand
        {
            get
            {
                if (_stopCommand == null)
                    _stopCommand = new SimpleCommand(o => Stop());
                return _stopCommand;
            }
        }

        internal void SetTime(int tick, int totalTicks, int ticksPerFrame)
        {
            _ticksPerFrame = ticksPerFrame;
            // Integer division drops partial frames: tick 250 at 100 ticks per frame is frame 2,
            // and 1000 total ticks give 10 frames. A ticksPerFrame of zero throws
            // DivideByZeroException.
            Frame = tick / ticksPerFrame;
            FrameCount = totalTicks / ticksPerFrame;
        }

        internal void LoadSettings(SaveFileType fileType, string filePrefix, string imageDirectory, bool cameraMotionBlur, bool objectMotionBlur)
        {
            _fileType = fileType;
            // Null settings become empty, so the file name concatenation and Path.Combine below
            // never see null.
            _filePrefix = filePrefix ?? string.Empty;
            _imageDirectory = imageDirectory ?? string.Empty;
        }

        /// <summary>
        /// Called with each new image of the shown pass.
        /// </summary>
        internal void ImageAvailable(bool finished)
        {
            if (finished)
                FrameFinished();
        }

        /// <summary>
        /// The new time changed nothing in the scene, so the image already shown is the frame.
        /// </summary>
        internal void NoChanges()
        {
            FrameFinished();
        }

        void FrameFinished()
        {
            // Images that finish outside a recording are ignored.
            if (!Rendering)
                return;

            // An empty image directory saves straight into the base directory. CreateDirectory
            // does nothing when the directory exists.
            string directory = Path.Combine(Preferences.BaseVideoDirectory, _imageDirectory);
            Directory.CreateDirectory(directory);
            // The frame number is not padded: prefix "shot", frame 7 and JPEG give "shot7.jpg".
            OctaneUIManager.SaveImage(Path.Combine(directory, _filePrefix + Frame + "." + Suffix(_fileType)), _fileType);

            // The last frame saved is FrameCount - 1. With FrameCount 3, frames 0, 1 and 2 are
            // written. With 0 or 1, recording stops after the first save.
            if (Frame + 1 < FrameCount)
                OctanePlugin.Plugin_SetTime((Frame + 1) * _ticksPerFrame, true);
            else
                Stop();
        }

        void Stop()
        {
            Rendering = false;
            OctanePlugin.Plugin_SetAnimationMode(AnimationMode.None);
        }

        /// <summary>
        /// EXRTONEMAPPED shares "exr" with EXR. PNG16 and every unlisted type fall to "png".
        /// </summary>
        static string Suffix(SaveFileType fileType)
        {
            switch (fileType)
            {
                case SaveFileType.EXR:
                case SaveFileType.EXRTONEMAPPED:
                    return "exr";
                case SaveFileType.JPEG:
                    return "jpg";
                case SaveFileType.BMP:
                    return "bmp";
                case SaveFileType.GIF:
                    return "gif";
                case SaveFileType.TIFF:
                    return "tif";
                default:
                    return "png";
            }
        }
    }
}
