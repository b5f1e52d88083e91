/*
 * Builds the view models that let the UI edit a node's attributes and input pins.
 * OctaneNodeViewModel creates its Parameters and Pins on first access. Each pin goes through
 * PinFactory, which drops camera, environment and geometry pins and asks NodeFactory for a view
 * model that fits the input node's type. PinFactory then wraps it as a fixed pin for bool, float,
 * int and enum values, or as a selectable pin otherwise. GradientNodeViewModel adds control-point
 * pins and mirrors them into a WPF gradient brush through GradientStopViewModel objects, which
 * keep each stop's colour and offset in step with pin changes.
 */
using System;
using System.Collections.ObjectModel;
using OctaneUIVM;

namespace OctaneUI
{
    #region Core ViewModels

    class GradientNodeViewModel : PinCollectionViewModel
    {
        /// <summary>
        /// Start and end sit at mid-height on the left and right edges, so the gradient runs
        /// horizontally from offset 0 to 1.
        /// </summary>
        System.Windows.Media.LinearGradientBrush _gradient = new System.Windows.Media.LinearGradientBrush()
        {
            StartPoint = new System.Windows.Point(0.0, 0.5),
            EndPoint = new System.Windows.Point(1.0, 0.5),
        };

        /// <summary>
        /// Kept parallel to the brush's stop list: the same index in both refers to the same stop.
        /// RemoveControlPoint relies on this when it removes the last entry from each.
        /// </summary>
        System.Collections.ObjectModel.Collection<GradientStopViewModel> _viewModels = new System.Collections.ObjectModel.Collection<GradientStopViewModel>();

        internal GradientNodeViewModel(OctaneNode node, uint index, NodePinInfo info, OctaneNode pinNode)
            : base(node, index, info, pinNode, sorted: true)
        {
            // Pins from StaticPinCount up to PinCount are the dynamic control-point pins; any not
            // valid for the current Octane version are skipped.
            for (uint i = pinNode.StaticPinCount; i < pinNode.PinCount; i++)
            {
                var pinInfo = PinNode.PinInfo(i);
                if (pinInfo.IsValidFor(OctaneVersion.OCTANE_VERSION))
                    Pins.Add(PinFactory.Create(PinNode, i, pinInfo));
            }

            AddControlPoint = new SimpleCommand((o) => 
            {
                // The current pin count is the index the first new pin gets once the control-point
                // count is raised.
                uint pinIndex = pinNode.PinCount;
                int count = PinNode.GetInt(AttributeId.A_NUM_CONTROLPOINTS);
                // Raising the count with evaluation and then configuring empty pins creates the
                // two new pins at pinIndex and pinIndex + 1. That is why PinInfo is read only
                // after these calls.
                PinNode.Set(AttributeId.A_NUM_CONTROLPOINTS, count + 1, evaluate: true);
                PinNode.ConfigureEmptyPins();
                NodePinInfo offsetInfo = PinNode.PinInfo(pinIndex);
                // The first new pin is the offset and the second the colour; pinIndex is
                // incremented here to address the colour pin.
                PinViewModel offsetPin = PinFactory.Create(PinNode, pinIndex++, offsetInfo);
                Pins.Add(offsetPin);
                NodePinInfo colorInfo = PinNode.PinInfo(pinIndex);
                PinViewModel colorPin = PinFactory.Create(PinNode, pinIndex, colorInfo);
                Pins.Add(colorPin);
                var viewModel = new GradientStopViewModel(((NodePinViewModel)offsetPin).NodeViewModel);
                viewModel.ColorPin = ((NodePinViewModel)colorPin).NodeViewModel;
                _viewModels.Add(viewModel);
                _gradient.GradientStops.Add(viewModel.Stop);
                // Tells the plugin the render target changed, after the node and the brush are
                // both updated.
                OctanePlugin.Plugin_RenderTargetChanged();
            });
            RemoveControlPoint = new SimpleCommand((o) => 
            {
                int count = PinNode.GetInt(AttributeId.A_NUM_CONTROLPOINTS);
                // Guarded, so the command does nothing once the count is zero.
                if (count > 0)
                {
                    PinNode.Set(AttributeId.A_NUM_CONTROLPOINTS, count - 1, evaluate: true);
                    // Relies on the last two pins being the newest control point's offset and
                    // colour pins, in the order AddControlPoint appended them.
                    Pins.RemoveAt(Pins.Count - 1); // remove color pin
                    Pins.RemoveAt(Pins.Count - 1); // remove position point
                    _viewModels.RemoveAt(_viewModels.Count - 1);
                    _gradient.GradientStops.RemoveAt(_gradient.GradientStops.Count - 1);
                    OctanePlugin.Plugin_RenderTargetChanged();
                }
            });
            LoadStops();
        }

        /// <summary>
        /// Pairs pins into gradient stops in Pins order. A P_MIN or P_MAX pin forms a stop by
        /// itself, at fixed offset 0 or 1. Unknown-id pins are taken two at a time: the first gives
        /// the offset and the second the colour. For example, pins P_MIN, P_MAX, A, B give stops at
        /// 0, at 1, and at A's value coloured by B. Pins with other ids are ignored, and a trailing
        /// unknown pin with no partner adds no stop.
        /// </summary>
        void LoadStops()
        {
            GradientStopViewModel currentViewModel = null;
            foreach (PinViewModel pin in Pins)
            {
                switch (pin.PinInfo.Id)
                {
                    case PinId.P_UNKNOWN:
                        if (currentViewModel == null)
                        {
                            // First pin of a pair: the stop is built from its offset but is added
                            // only when its colour pin arrives.
                            currentViewModel = new GradientStopViewModel(((NodePinViewModel)pin).NodeViewModel);
                        }
                        else
                        {
                            currentViewModel.ColorPin = ((NodePinViewModel)pin).NodeViewModel;
                            _viewModels.Add(currentViewModel);
                            _gradient.GradientStops.Add(currentViewModel.Stop);
                            currentViewModel = null;
                        }
                        break;
                    case PinId.P_MIN:
                        currentViewModel = new GradientStopViewModel(((NodePinViewModel)pin).NodeViewModel, 0.0f);
                        _viewModels.Add(currentViewModel);
                        _gradient.GradientStops.Add(currentViewModel.Stop);
                        currentViewModel = null;
                        break;
                    case PinId.P_MAX:
                        currentViewModel = new GradientStopViewModel(((NodePinViewModel)pin).NodeViewModel, 1.0f);
                        _viewModels.Add(currentViewModel);
                        _gradient.GradientStops.Add(currentViewModel.Stop);
                        currentViewModel = null;
                        break;
                }
            }
        }

        public System.Windows.Input.ICommand AddControlPoint { get; private set; }
        public System.Windows.Input.ICommand RemoveControlPoint { get; private set; }

        /// <summary>
        /// Gives out the brush itself, so the UI draws the same GradientStop objects that the stop
        /// view models update.
        /// </summary>
        public System.Windows.Media.Brush Gradiant
        {
            get { return _gradient; }
        }

        internal override void Update()
        {
            base.Update();
        }
    }

    /// <summary>
    /// Keeps one WPF GradientStop in step with the node pins behind it. The two-argument
    /// constructor serves P_MIN and P_MAX stops, which have a fixed offset and a colour pin. The
    /// one-argument constructor serves control points: their offset comes from a float pin, and
    /// their colour is attached later through ColorPin.
    /// </summary>
    class GradientStopViewModel
    {
        public GradientStopViewModel(PinViewModel colorPin, float offset)
        {
            _colorPin = colorPin;
            // Any property change on the colour pin reads the colour again from A_VALUE on the
            // pin's node.
            _colorPin.PropertyChanged += _colorPin_PropertyChanged;
            _offset = offset;
            _stop = new System.Windows.Media.GradientStop()
            {
                Color = OctaneColor.ToColor(_colorPin.PinNode.GetFloat3(AttributeId.A_VALUE)),
                Offset = _offset
            };
        }

        public GradientStopViewModel(PinViewModel offsetPin)
        {
            // The offset pin must be a FloatNodeViewModel; the cast throws otherwise.
            _offsetPin = (FloatNodeViewModel)offsetPin;
            // Only the first float value is watched, and on each change the offset is read again
            // from A_VALUE on the pin's node.
            _offsetPin.Values[0].PropertyChanged += _offsetPin_PropertyChanged;

            _stop = new System.Windows.Media.GradientStop()
            {
                Offset = _offsetPin.PinNode.GetFloat(AttributeId.A_VALUE),
            };
        }

        public System.Windows.Media.GradientStop Stop
        {
            get { return _stop; }
        }

        public PinViewModel ColorPin
        {
            get { return _colorPin; }
            set
            {
                _colorPin = value;
                // Subscribes so later edits to the colour pin also update the stop, and applies
                // the current colour at once.
                _colorPin.PropertyChanged += _colorPin_PropertyChanged;
                _stop.Color = OctaneColor.ToColor(_colorPin.PinNode.GetFloat3(AttributeId.A_VALUE));
            }
        }

        void _colorPin_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            _stop.Color = OctaneColor.ToColor(_colorPin.PinNode.GetFloat3(AttributeId.A_VALUE));
        }

        void _offsetPin_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            _stop.Offset = _offsetPin.PinNode.GetFloat(AttributeId.A_VALUE);
        }

        PinViewModel _colorPin;
        FloatNodeViewModel _offsetPin;
        float _offset;
        System.Windows.Media.GradientStop _stop;
    }

    static class PinFactory
    {
        /// <summary>
        /// Camera, environment and geometry pins are never valid; any other pin is valid unless
        /// NodeFactory rejects its input node.
        /// </summary>
        internal static bool IsValid(OctaneNode node, uint index, NodePinInfo info)
        {
            switch (node.PinType(index))
            {
                case NodePinType.Camera:
                case NodePinType.Environment:
                case NodePinType.Geometry:
                    return false;
                default:
                    OctaneNode pinNode = node.InputNode(index);
                    return NodeFactory.IsValid(node, index, info, pinNode);
            }
        }

        internal static PinViewModel Create(OctaneNode node, uint index, NodePinInfo info)
        {
            switch (node.PinType(index))
            {
                case NodePinType.Camera:
                case NodePinType.Environment:
                case NodePinType.Geometry:
                    return null;
                default:
                    OctaneNode pinNode = node.InputNode(index);
                    var nodeViewModel = NodeFactory.Create(node, index, info, pinNode);
                    // NodeFactory returns null for image-resolution input nodes, and then no pin
                    // is created.
                    if (nodeViewModel == null)
                        return null;
                    // Bool, float, int and enum values get a FixedPinViewModel; every other pin
                    // type gets a SelectablePinViewModel.
                    switch (nodeViewModel.PinType)
                    {
                        case NodePinType.Bool:
                        case NodePinType.Float:
                        case NodePinType.Int:
                        case NodePinType.Enum:
                            return new FixedPinViewModel(node, index, info, pinNode, nodeViewModel);
                        default:
                            return new SelectablePinViewModel(node, index, info, pinNode, nodeViewModel);
                    }
            }
        }
    }

    static class NodeFactory
    {
        /// <summary>
        /// Only image-resolution input nodes are rejected; a null input node counts as valid.
        /// </summary>
        public static bool IsValid(OctaneNode node, uint index, NodePinInfo info, OctaneNode pinNode)
        {
            if (pinNode != null)
            {
                switch (pinNode.Type)
                {
                    // Skip nodes that can't return anything on their own.
                    case NodeType.NT_IMAGE_RESOLUTION:
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Chooses the view model by the input node's type. An unlisted type that has pins of its
        /// own becomes an unsorted PinCollectionViewModel. Anything else, including a null input
        /// node, becomes a DefaultNodeViewModel.
        /// </summary>
        public static PinViewModel Create(OctaneNode node, uint index, NodePinInfo info, OctaneNode pinNode)
        {
            if (pinNode != null)
            {
                switch (pinNode.Type)
                {
                    case NodeType.NT_BOOL:
                        return new BooleanNodeViewModel(node, index, info, pinNode);
                    case NodeType.NT_ENUM:
                        return new EnumNodeViewModel(node, index, info, pinNode); 
                    case NodeType.NT_FLOAT:
                        return new FloatNodeViewModel(node, index, info, pinNode);
                    case NodeType.NT_IMAGE_RESOLUTION:
                        return null;
                    case NodeType.NT_INT:
                        return new IntNodeViewModel(node, index, info, pinNode);
                    case NodeType.NT_TEX_ALPHAIMAGE:
                        return new AlphaImageNodeViewModel(node, index, info, pinNode);
                    case NodeType.NT_TEX_FLOAT:
                        return new FloatTextureNodeViewModel(node, index, info, pinNode);
                    case NodeType.NT_TEX_FLOATIMAGE:
                        return new FloatImageNodeViewModel(node, index, info, pinNode);
                    case NodeType.NT_TEX_GRADIENT:
                        // Gradient textures get the view model that also manages control-point
                        // pins.
                        return new GradientNodeViewModel(node, index, info, pinNode);
                    case NodeType.NT_TEX_IMAGE:
                        return new ImageNodeViewModel(node, index, info, pinNode);
                    case NodeType.NT_TEX_RGB:
                        return new RgbSpectrumNodeViewModel(node, index, info, pinNode);
                    case NodeType.NT_TRANSFORM_VALUE:
                        return new TransformValueNodeViewModel(node, index, info, pinNode);
                }
            }

            if (pinNode != null && pinNode.PinCount > 0)
            {
                return new PinCollectionViewModel(node, index, info, pinNode, sorted: false);
            }

            return new DefaultNodeViewModel(node, index, info, pinNode);
        }
    }

    /// <summary>
    /// Wraps an OctaneNode for display. Without a node, Name is empty, Type is NT_UNKNOWN and both
    /// collections stay empty.
    /// </summary>
    class OctaneNodeViewModel : NotificationObject
    {
        OctaneNode _node;
        ObservableCollection<AttributeViewModel> _params;
        ObservableCollection<PinViewModel> _pins;

        public OctaneNodeViewModel()
        {
        }

        internal OctaneNodeViewModel(OctaneNode node)
        {
            _node = node;
        }

        internal OctaneNode Node
        {
            get { return _node; }
        }

        public string Name
        {
            get
            {
                if (_node != null)
                    return _node.Name;
                return "";
            }
        }

        public NodeType Type
        {
            get
            {
                if (_node != null)
                    return _node.Type;
                return NodeType.NT_UNKNOWN;
            }
        }

        public string TypeName
        {
            get { return "<TODO>"; }
        }

        public ObservableCollection<AttributeViewModel> Parameters
        {
            get
            {
                // Built once, on first access. Attributes not valid for the current Octane version
                // are left out.
                if (_params == null)
                {
                    _params = new ObservableCollection<AttributeViewModel>();
                    if (_node != null)
                    {
                        for (uint i = 0; i < _node.AttrCount; i++)
                        {
                            AttributeInfo info = AttributeInfo.Get(_node.Type, i);
                            if (info.IsValidFor(OctaneVersion.OCTANE_VERSION))
                            {
                                _params.Add(new AttributeViewModel(_node, info));
                            }
                        }
                    }
                }
                return _params;
            }
        }

        public ObservableCollection<PinViewModel> Pins
        {
            get
            {
                // Built once, on first access, from the node type's pin descriptions. Pins not
                // valid for this version and pins for which PinFactory returns null are skipped.
                if (_pins == null)
                {
                    _pins = new ObservableCollection<PinViewModel>();
                    if (_node != null)
                    {
                        for (uint i = 0; i < _node.PinCount; i++)
                        {
                            NodePinInfo info = NodePinInfo.Get(_node.Type, i);
                            if (info.IsValidFor(OctaneVersion.OCTANE_VERSION))
                            {
                                var viewModel = PinFactory.Create(_node, i, info);
                                if (viewModel != null)
                                    _pins.Add(viewModel);
                            }
                        }
                    }
                }
                return _pins;
            }
        }

        /// <summary>
        /// Refreshes only collections that have already been built, so a call before the UI reads
        /// Parameters or Pins does nothing.
        /// </summary>
        public void Update()
        {
            if (_params != null)
            {
                foreach (var p in _params)
                    p.Update();
            }
            if (_pins != null)
            {
                foreach (var p in _pins)
                    p.Update();
            }
        }
    }

    class RenderTargetViewModel : OctaneNodeViewModel
    {
        /// <summary>
        /// Creates a new render-target node in the project's root node graph for this view model to
        /// wrap.
        /// </summary>
        internal RenderTargetViewModel()
            : base(OctaneNode.Create(NodeType.NT_RENDERTARGET, OctaneProjectManager.RootNodeGraph(), true))
        {
        }
    }

    #endregion
}
