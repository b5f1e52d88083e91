/*
 * Keeps the list of render passes that can be shown and exported. RenderPassManager loads every
 * pass the engine knows once, then rebuilds the visible list from the current render target's pass
 * pin flags. It keeps the beauty pass first and keeps the selected pass if it is still in the
 * list, and selecting a pass tells the engine which pass to tonemap. The export view model holds
 * the same visible list instance, so its commands follow those rebuilds, and it builds file names
 * from a template.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using OctaneUIVM;
using System.Windows.Input;

namespace OctaneUI
{
	class RenderPassManager : NotificationObject
	{
        /// <summary>
        /// Visible passes in display order. This same collection is handed to the export view
        /// model, so it is cleared and refilled and never replaced.
        /// </summary>
        ObservableCollection<RenderPassInfo> _renderPasses = new ObservableCollection<RenderPassInfo>();
        /// <summary>
        /// Every loaded pass by id, used to route statistics; _allPasses keeps the same passes in
        /// engine order for rebuilding.
        /// </summary>
        Dictionary<RenderPassId, RenderPassInfo> _passById = new Dictionary<RenderPassId, RenderPassInfo>();
        List<RenderPassInfo> _allPasses = new List<RenderPassInfo>();

        RenderPassInfo _renderPass;
		RenderPassInfo _beautyPass;
        RenderPassExportViewModel _export;

		internal RenderPassManager()
		{
            LoadRenderPasses();
		}

        public ObservableCollection<RenderPassInfo> RenderPasses
		{
			get { return _renderPasses; }
		}

		public RenderPassInfo RenderPass
		{
			get { return _renderPass; }
			set
			{
				// Setting null only notifies, while a non-null pass is sent to the engine as the
				// single pass to tonemap.
				_renderPass = value;
				RaisePropertyChanged("RenderPass");
				if (_renderPass != null)
					OctaneRenderEngine.SetAsyncTonemapRenderPasses(new[] { _renderPass.RenderPassId });
			}
		}

		public RenderPassExportViewModel Export
		{
			get { return _export; }
		}

		internal void LoadRenderPasses()
		{
            RenderPassId[] ids = OctaneInfo.GetAllRenderPassIds();
            foreach (var id in ids)
            {
                string name =  OctaneInfo.RenderPassName(id);
                string shortName = OctaneInfo.RenderPassShortName(id);
                PinId pinId = OctaneInfo.RenderPassIdToPinId(id);
                var rpInfo = new RenderPassInfo(name, shortName, id, pinId);
                // Dictionary.Add throws if the engine returns the same id twice.
                _passById.Add(id, rpInfo);
                _allPasses.Add(rpInfo);

                if (id == RenderPassId.RENDER_PASS_BEAUTY)
                    _beautyPass = rpInfo;
            }
			// Added even if no id matched the beauty pass, in which case a null entry is
			// added.
			_renderPasses.Add(_beautyPass);
			// Assigned to the field and not the property, so no notification or engine call
			// happens during construction.
			_renderPass = _beautyPass;
			_export = new RenderPassExportViewModel(_renderPasses);
		}

		/// <summary>
		/// Called by Render Target update to indicate the RenderPasses node possibly changed.
		/// </summary>
		internal void UpdateRenderPasses()
		{
			// If there is no render target, or it has no render passes node, the list and
			// selection stay as they are.
			var rtNode = OctaneRenderEngine.RenderTargetNode;
			if (rtNode != null)
			{
				var node = rtNode.InputNode(PinId.P_RENDER_PASSES);
				if (node != null)
				{
                    var prevPass = _renderPass;

					// Rebuilt with beauty first, then each pass that has a known pin whose flag is
					// on in the node, in engine order.
					_renderPasses.Clear();
					_renderPasses.Add(_beautyPass);
					foreach (var info in _allPasses)
					{
						if (info.PinId != PinId.P_UNKNOWN && node.GetPinBool(info.PinId))
							_renderPasses.Add(info);
					}

					// The property setter is used so the UI is notified and the engine tonemaps
					// the kept selection or, failing that, the beauty pass.
					if (_renderPasses.Contains(prevPass))
						this.RenderPass = prevPass;
					else
						this.RenderPass = _beautyPass;
				}
			}
		}

		/// <summary>
		/// Called by renderer to update samples per pixel statistics (SPP).
		/// </summary>
		internal void UpdateStats()
		{
            OctaneUInt2 imageSize;
            ulong time;
            RenderPassStats[] stats;
			OctaneRenderEngine.GetAllRenderPassesStatistics(out imageSize, out time, out stats);
			foreach (var stat in stats)
			{
                // Each returned id must have been loaded by LoadRenderPasses, since the indexer
                // throws otherwise. For example, 128 calculated of 1000 maximum shows as 128/1000.
                _passById[stat.RenderPassId].SamplesPerPixel = string.Format("{0}/{1}",
					stat.CalculatedSamplesPerPixel,
					stat.MaxSamplesPerPixel);
			}
		}
	}

	class RenderPassInfo : NotificationObject
	{
		bool _export;
        string _samplesPerPixel;

        public string Name { get; private set; }
        public string ShortName { get; private set; }
        public RenderPassId RenderPassId { get; private set; }
        public PinId PinId { get; private set; }

        public bool Export
		{
			get { return _export; }
			set
			{
				_export = value;
				RaisePropertyChanged("Export");
			}
		}

        public string SamplesPerPixel
		{
			get { return _samplesPerPixel; }
			set
			{
				_samplesPerPixel = value;
				RaisePropertyChanged("SamplesPerPixel");
			}
		}

		internal RenderPassInfo(string name, string shortName, RenderPassId renderPassId, PinId pinId)
		{
			Name = name;
			ShortName = shortName;
			this.RenderPassId = renderPassId;
			this.PinId = pinId;
			// New passes start marked for export and show 0/0 samples until the first statistics
			// update.
			Export = true;
			SamplesPerPixel = "0/0";
		}

		/// <summary>
		/// Returns Name so a plain string conversion of a pass, such as an item shown without a
		/// template, gives its name.
		/// </summary>
		public override string ToString() { return Name; }
	}

	class RenderPassExportViewModel : NotificationObject
	{
		#region Private Fields ========================================================

        private ObservableCollection<RenderPassInfo> _renderPasses;
		SimpleCommand _selectAllCommand;
		SimpleCommand _unselectAllCommand;
		SimpleCommand _closeCommand;
        SimpleCommand _exportCommand;

        bool _exportAll;
        List<ImageTypeInfo> _imageTypes = new List<ImageTypeInfo>();
		List<CompressionTypeInfo> _compressionTypes = new List<CompressionTypeInfo>();
        /// <summary>
        /// The export panel starts hidden, and Close and Export collapse it again.
        /// </summary>
        System.Windows.Visibility _visibility = System.Windows.Visibility.Collapsed;

		#endregion

		internal RenderPassExportViewModel(ObservableCollection<RenderPassInfo> renderPasses)
		{
			// Kept by reference, so these commands act on whichever passes are visible at the
			// time.
			_renderPasses = renderPasses;

			_imageTypes.Add(new ImageTypeInfo() { Name = "PNG (8-bit, tonemapped)", ImageType = ImageTypeSaving.PNG8, Suffix = "png" });
			_imageTypes.Add(new ImageTypeInfo() { Name = "PNG (16-bit, tonemapped)", ImageType = ImageTypeSaving.PNG16, Suffix = "png" });
			_imageTypes.Add(new ImageTypeInfo() { Name = "EXR (untonemapped)", ImageType = ImageTypeSaving.EXR, Suffix = "exr" });
			// Defaults to 8-bit PNG, the first entry.
			this.ImageType = _imageTypes[0];

			_compressionTypes.Add(new CompressionTypeInfo() { Name = "Uncompressed", CompressionType = ExrCompressionType.NoCompression });
			_compressionTypes.Add(new CompressionTypeInfo() { Name = "RLE (lossless)", CompressionType = ExrCompressionType.Rle });
			_compressionTypes.Add(new CompressionTypeInfo() { Name = "ZIPS (lossless)", CompressionType = ExrCompressionType.Zips });
			_compressionTypes.Add(new CompressionTypeInfo() { Name = "ZIP (lossless)", CompressionType = ExrCompressionType.Zip });
			_compressionTypes.Add(new CompressionTypeInfo() { Name = "PIZ (lossless)", CompressionType = ExrCompressionType.Piz });
			_compressionTypes.Add(new CompressionTypeInfo() { Name = "PXR24 (lossy)", CompressionType = ExrCompressionType.Pxr24 });
			_compressionTypes.Add(new CompressionTypeInfo() { Name = "B44 (lossy)", CompressionType = ExrCompressionType.B44 });
			_compressionTypes.Add(new CompressionTypeInfo() { Name = "B44A (lossy)", CompressionType = ExrCompressionType.B44A });
			// Index 3 makes ZIP the default EXR compression.
			this.CompressionType = _compressionTypes[3];

			// %l becomes the pass name and %e the image suffix; see FormatFilename.
			FileTemplate = "pass_%l.%e";
		}

		#region Commands =============================================================

		public ICommand SelectAllCommand
		{
			get
			{
				if (_selectAllCommand == null)
				{
					_selectAllCommand = new SimpleCommand(
						o =>
						{
							// Only the visible passes change, and passes hidden by the render
							// target keep their flag.
							foreach (var info in _renderPasses)
								info.Export = true;
						});
				}
				return _selectAllCommand;
			}
		}

		public ICommand UnselectAllCommand
		{
			get
			{
				if (_unselectAllCommand == null)
				{
					_unselectAllCommand = new SimpleCommand(
						o =>
						{
							foreach (var info in _renderPasses)
								info.Export = false;
						});
				}
				return _unselectAllCommand;
			}
		}

		public ICommand CloseCommand
		{
			get
			{
				if (_closeCommand == null)
				{
					_closeCommand = new SimpleCommand(
						o => { this.Visibility = System.Windows.Visibility.Collapsed; });
				}
				return _closeCommand;
			}
		}

		public ICommand ExportCommand
		{
			get
			{
				if (_exportCommand == null)
				{
					_exportCommand = new SimpleCommand(
						o =>
						{
							// ExportAll picks ExportIndividualPasses and otherwise
							// ExportRenderPasses; either way the panel is hidden afterwards.
							if (ExportAll)
								ExportIndividualPasses();
							else
								ExportRenderPasses();

							this.Visibility = System.Windows.Visibility.Collapsed;
						});
				}
				return _exportCommand;
			}
		}

		#endregion

		#region Public Properties =====================================================

		public IList<RenderPassInfo> RenderPassExports
		{
			get { return _renderPasses; }
		}

		public bool SmallFloats { get; set; }

        public bool ExportAll
        {
            get { return _exportAll; }
            set
            {
                _exportAll = value;
                RaisePropertyChanged("ExportAll");
            }
        }

		public IList<ImageTypeInfo> ImageTypes
		{
			get { return _imageTypes; }
		}

		/// <summary>
		/// ImageType, CompressionType, FileTemplate and SmallFloats are plain auto-properties that
		/// raise no change notification.
		/// </summary>
		public ImageTypeInfo ImageType { get; set; }

		public IList<CompressionTypeInfo> CompressionTypes
		{
			get { return _compressionTypes; }
		}

		public CompressionTypeInfo CompressionType { get; set; }

		public string FileTemplate { get; set; }

		public System.Windows.Visibility Visibility
		{
			get { return _visibility; }
			set
			{
				_visibility = value;
				RaisePropertyChanged("Visibility");
			}
		}

		public bool ReleaseMode
		{
			get { return false; }
		}

        /// <summary>
        /// Last folder used for pass export, saved to user settings on every set.
        /// </summary>
        private static string LastRenderPassDirectory
        {
            get { return Properties.Settings.Default.LastRenderPassDirectory; }
            set
            {
                Properties.Settings.Default.LastRenderPassDirectory = value;
                Properties.Settings.Default.Save();
            }
        }
		#endregion

		void ExportRenderPasses()
		{
		}

		void ExportIndividualPasses()
		{
		}

		/// <summary>
		/// Each StringBuilder.Replace swaps every occurrence, in the order %l, %e, %t. The template
		/// pass_%l.%e with a pass named Beauty and a PNG type gives pass_Beauty.png, and %t at
		/// 14:05:09 becomes 14_05_09.
		/// </summary>
		private string FormatFilename(string fileTemplate, RenderPassInfo info, DateTime now)
		{
			StringBuilder sb = new StringBuilder(fileTemplate);
			sb.Replace("%l", info.Name);
			sb.Replace("%e", this.ImageType.Suffix);
			sb.Replace("%t", now.ToString("HH_mm_ss"));
			return sb.ToString();
		}
	}

	/// <summary>
	/// Pairs a display name with a save format, and Suffix is the extension put in for %e.
	/// </summary>
	class ImageTypeInfo
	{
		public string Name { get; set; }
		public ImageTypeSaving ImageType { get; set; }
		public string Suffix { get; set; }
	}

	/// <summary>
	/// Pairs a display name with an EXR compression setting.
	/// </summary>
	class CompressionTypeInfo
	{
		public string Name { get; set; }
		public ExrCompressionType CompressionType { get; set; }
	}
}
