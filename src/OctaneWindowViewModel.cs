using System;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using OctaneUIVM;

namespace OctaneUI
{
    /// <summary>
    /// Data context of the render window and the render settings window: the render target, the
    /// image of the selected pass and the sub-models of both windows.
    /// </summary>
    class OctaneWindowViewModel : NotificationObject
    {
        OctaneNodeViewModel _renderTarget;
        OctaneItem _defaultRenderTarget;
        BitmapSource _renderImage;
        Brush _backdrop;
        string _updateText;
        bool _isUpdating;
        bool _renderLocked;
        bool _autoFocus;

        /// <summary>
        /// The engine holds only the pointers of these delegates, so they are kept here.
        /// </summary>
        NewImageAvailableCallback _newImageAvailableCallback;
        RenderFailureCallback _renderFailureCallback;

        internal OctaneWindowViewModel()
        {
            RenderPassManager = new RenderPassManager();
            DeviceSettings = new DeviceSettingsViewModel();
            MemoryUsage = new MemoryUsageViewModel();
            Preferences = new PreferencesViewModel();
            OctaneLive = new OctaneLiveViewModel();
            NetRenderManager = new OctaneNetRenderManager();
            AnimationModel = new AnimationModel();
            CameraManager = new CameraManager();
        }

        public RenderPassManager RenderPassManager { get; private set; }

        public DeviceSettingsViewModel DeviceSettings { get; private set; }

        public MemoryUsageViewModel MemoryUsage { get; private set; }

        public PreferencesViewModel Preferences { get; private set; }

        public OctaneLiveViewModel OctaneLive { get; private set; }

        public OctaneNetRenderManager NetRenderManager { get; private set; }

        public AnimationModel AnimationModel { get; private set; }

        public CameraManager CameraManager { get; private set; }

        public OctaneNodeViewModel RenderTarget
        {
            get { return _renderTarget; }
        }

        public BitmapSource RenderImage
        {
            get { return _renderImage; }
            private set
            {
                _renderImage = value;
                RaisePropertyChanged("RenderImage");
            }
        }

        public Brush Backdrop
        {
            get { return _backdrop; }
            private set
            {
                _backdrop = value;
                RaisePropertyChanged("Backdrop");
            }
        }

        public string UpdateText
        {
            get { return _updateText; }
            set
            {
                _updateText = value;
                RaisePropertyChanged("UpdateText");
            }
        }

        public bool IsUpdating
        {
            get { return _isUpdating; }
            set
            {
                _isUpdating = value;
                RaisePropertyChanged("IsUpdating");
            }
        }

        /// <summary>
        /// While locked the update timer stays stopped; unlocking starts it for the changes that
        /// waited.
        /// </summary>
        public bool RenderLocked
        {
            get { return _renderLocked; }
            set
            {
                _renderLocked = value;
                RaisePropertyChanged("RenderLocked");
                // Every set to false starts the timer, even when the value was already false.
                if (!value)
                    OctaneUIManager.StartUpdateTimer();
            }
        }

        public bool AutoFocus
        {
            get { return _autoFocus; }
            set
            {
                _autoFocus = value;
                RaisePropertyChanged("AutoFocus");
                // Without a render target or a camera node, only the flag changes and nothing is
                // rerendered.
                var camera = _renderTarget != null ? _renderTarget.Node.InputNode(PinId.P_CAMERA) : null;
                if (camera != null)
                {
                    camera.SetPinValue(PinId.P_AUTOFOCUS, value);
                    OctaneUIManager.RenderTargetChanged();
                }
            }
        }

        /// <summary>
        /// Shows the engine's render target; without one, the copy saved when the window last
        /// closed, else a new render target, becomes the engine's.
        /// </summary>
        internal void ReloadRenderTarget()
        {
            var node = OctaneRenderEngine.RenderTargetNode;
            if (node != null)
            {
                _renderTarget = new OctaneNodeViewModel(node);
            }
            else if (_defaultRenderTarget != null)
            {
                // The saved copy is used once. After this the engine holds the node, so later
                // reloads take the first branch.
                node = _defaultRenderTarget.ToNode();
                _defaultRenderTarget = null;
                _renderTarget = new OctaneNodeViewModel(node);
                OctaneRenderEngine.RenderTargetNode = node;
            }
            else
            {
                _renderTarget = new RenderTargetViewModel();
                OctaneRenderEngine.RenderTargetNode = _renderTarget.Node;
            }
            RaisePropertyChanged("RenderTarget");
            RenderPassManager.UpdateRenderPasses();
        }

        internal void UpdateRenderTarget()
        {
            if (_renderTarget != null)
                _renderTarget.Update();
        }

        /// <summary>
        /// Keeps a copy of the render target's item tree in the project's root graph, in place of
        /// the copy kept before.
        /// </summary>
        internal void SaveDefaultRenderTarget()
        {
            if (_renderTarget == null)
                return;
            // The new copy is taken before the old one is destroyed.
            var copy = OctaneProjectManager.RootNodeGraph().CopyItemTree(_renderTarget.Node);
            if (_defaultRenderTarget != null)
                _defaultRenderTarget.Destroy();
            _defaultRenderTarget = copy;
        }

        internal void Activate()
        {
            DeviceSettings.Activate();
            MemoryUsage.Activate();
            // Both callbacks are registered before the plugin hears that the window opened and
            // before the render target loads.
            _newImageAvailableCallback = userData => OctaneUIManager.NewImageAvailable();
            OctaneRenderEngine.SetNewImageAvailableCallback(_newImageAvailableCallback, IntPtr.Zero);
            _renderFailureCallback = userData => OctaneUIManager.RenderFailure();
            OctaneRenderEngine.SetRenderFailureCallback(_renderFailureCallback, IntPtr.Zero);
            OctanePlugin.Plugin_RenderWindowOpened();
            ReloadRenderTarget();
            CameraManager.UpdateCameraList();
            if (Preferences.AutoStartRender)
                OctaneUIManager.StartUpdateTimer();
        }

        internal void Deactivate()
        {
            OctaneRenderEngine.StopRendering();
            MemoryUsage.Reset();
        }

        internal void NewImageAvailable()
        {
            OctaneRenderImage[] images;
            // When the engine has no images, stats, memory and recording are left as they were.
            if (!OctaneRenderEngine.GetAllRenderImages(out images))
                return;

            bool finished = false;
            foreach (var image in images)
            {
                // Only the selected pass is shown. If several images match, the last one wins.
                // With no pass selected, finished stays false.
                if (RenderPassManager.RenderPass != null && image.RenderPassId == RenderPassManager.RenderPass.RenderPassId)
                {
                    RenderImage = ToBitmap(image);
                    finished = image.Finished();
                }
            }
            RenderPassManager.UpdateStats();
            MemoryUsage.Update();
            // Called for every new image, but recording moves on only when the shown pass is
            // finished.
            AnimationModel.ImageAvailable(finished);
        }

        internal void RenderFailure()
        {
            MessageBox.Show("The render engine could not render the scene.", "Render failure");
        }

        public void UpdateMapBackdrop(BitmapSource bitmap, bool tiled, bool seamless, int tileX, int tileY, bool flipX, bool flipY, short rotate90)
        {
            var brush = new ImageBrush(bitmap);
            if (tiled)
            {
                // Seamless tiling mirrors every other tile so the edges meet.
                brush.TileMode = seamless ? TileMode.FlipXY : TileMode.Tile;
                // Relative units: tileX 4 makes each tile a quarter of the backdrop's width.
                brush.Viewport = new Rect(0, 0, 1.0 / tileX, 1.0 / tileY);
                brush.ViewportUnits = BrushMappingMode.RelativeToBoundingBox;
            }
            var transform = new TransformGroup();
            // Both transforms turn about the centre. Flipping comes first, then rotate90 quarter
            // turns, so 3 is 270 degrees.
            transform.Children.Add(new ScaleTransform(flipX ? -1 : 1, flipY ? -1 : 1, 0.5, 0.5));
            transform.Children.Add(new RotateTransform(90 * rotate90, 0.5, 0.5));
            brush.RelativeTransform = transform;
            Backdrop = brush;
        }

        public void UpdateColorBackdrop(Color color)
        {
            Backdrop = new SolidColorBrush(color);
        }

        /// <summary>
        /// Sky from the top down to the horizon, ground from the horizon to the bottom.
        /// </summary>
        public void UpdateGradientBackdrop(Color skyStart, Color skyEnd, Color groundStart, Color groundEnd, float horizon)
        {
            // The two stops at the horizon make a hard edge instead of a blend. A horizon of 0.4
            // gives the sky the top 40%.
            var stops = new GradientStopCollection
            {
                new GradientStop(skyStart, 0),
                new GradientStop(skyEnd, horizon),
                new GradientStop(groundStart, horizon),
                new GradientStop(groundEnd, 1),
            };
            // From top centre to bottom centre, so the gradient runs vertically.
            Backdrop = new LinearGradientBrush(stops, new Point(0.5, 0), new Point(0.5, 1));
        }

        public void ClearBackdrop()
        {
            Backdrop = null;
        }

        /// <summary>
        /// Tonemaps the selected pass for the file type and writes it.
        /// </summary>
        internal void SaveImage(string filePath, SaveFileType fileType)
        {
            TonemapType tonemapType;
            // PNG16 and tonemapped EXR take HDR tonemapped floats, EXR takes linear HDR, and all
            // others take LDR bytes.
            switch (fileType)
            {
                case SaveFileType.PNG16:
                case SaveFileType.EXRTONEMAPPED:
                    tonemapType = TonemapType.HDR_TONEMAP;
                    break;
                case SaveFileType.EXR:
                    tonemapType = TonemapType.HDR_TONEMAP_LINEAR;
                    break;
                default:
                    tonemapType = TonemapType.LDR_TONEMAP;
                    break;
            }

            // A render pass must be selected, since its id is read without a check.
            var image = OctaneRenderEngine.SynchronousTonemap(RenderPassManager.RenderPass.RenderPassId, tonemapType);
            // Returning before File.Create means a failed tonemap leaves no file.
            if (image == null)
                return;

            using (var stream = File.Create(filePath))
            {
                if (fileType == SaveFileType.EXR || fileType == SaveFileType.EXRTONEMAPPED)
                {
                    // ExrWriter reads RGBA floats, which both HDR tonemap types give. The return
                    // still disposes the stream.
                    ExrWriter.Write(stream, (int)image.SizeX, (int)image.SizeY, (int)image.Pitch, image.Buffer);
                    return;
                }

                BitmapEncoder encoder;
                switch (fileType)
                {
                    case SaveFileType.JPEG:
                        encoder = new JpegBitmapEncoder();
                        break;
                    case SaveFileType.BMP:
                        encoder = new BmpBitmapEncoder();
                        break;
                    case SaveFileType.GIF:
                        encoder = new GifBitmapEncoder();
                        break;
                    case SaveFileType.TIFF:
                        encoder = new TiffBitmapEncoder();
                        break;
                    default:
                        encoder = new PngBitmapEncoder();
                        break;
                }
                // PNG16 converts floats to 16 bits a channel; every other type uses the 8-bit or
                // HDR bitmap.
                encoder.Frames.Add(BitmapFrame.Create(fileType == SaveFileType.PNG16 ? ToRgba64(image) : ToBitmap(image)));
                encoder.Save(stream);
            }
        }

        /// <summary>
        /// LDR images come as RGBA bytes and are shown as BGRA; HDR images as RGBA floats.
        /// </summary>
        static BitmapSource ToBitmap(OctaneRenderImage image)
        {
            if (image.Type == ImageType.IMAGE_TYPE_HDR_RGBA)
                return BitmapSource.Create((int)image.SizeX, (int)image.SizeY, 96, 96, PixelFormats.Rgba128Float, null, image.Buffer, (int)image.Pitch);

            // The clone keeps green and alpha. Red and blue are read from the untouched source, so
            // swapping in place cannot overwrite one before it is copied.
            var bgra = (byte[])image.Buffer.Clone();
            for (int i = 0; i + 3 < bgra.Length; i += 4)
            {
                bgra[i] = image.Buffer[i + 2];
                bgra[i + 2] = image.Buffer[i];
            }
            return BitmapSource.Create((int)image.SizeX, (int)image.SizeY, 96, 96, PixelFormats.Bgra32, null, bgra, (int)image.Pitch);
        }

        /// <summary>
        /// 16 bits a channel from an HDR image, clamped to the 0 to 1 range.
        /// </summary>
        static BitmapSource ToRgba64(OctaneRenderImage image)
        {
            int width = (int)image.SizeX;
            int height = (int)image.SizeY;
            // The output rows are packed at width * 8 bytes, while the source rows are read at its
            // own pitch.
            var pixels = new ushort[width * height * 4];
            for (int y = 0; y < height; y++)
            {
                for (int i = 0; i < width * 4; i++)
                {
                    float value = BitConverter.ToSingle(image.Buffer, y * (int)image.Pitch + i * 4);
                    // The value is clamped, then truncated: 0.5 gives 32767, 2.0 gives 65535, and
                    // -1 gives 0.
                    pixels[y * width * 4 + i] = (ushort)(Math.Max(0.0f, Math.Min(1.0f, value)) * ushort.MaxValue);
                }
            }
            return BitmapSource.Create(width, height, 96, 96, PixelFormats.Rgba64, null, pixels, width * 8);
        }
    }
}
