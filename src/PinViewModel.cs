using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using OctaneUIVM;

namespace OctaneUI
{
    /// <summary>
    /// One input pin of a node: the pin's info and the node connected to it. Value changes write
    /// the pin node and tell the plugin that the render target changed.
    /// </summary>
    class PinViewModel : NotificationObject
    {
        internal PinViewModel(OctaneNode node, uint index, NodePinInfo info, OctaneNode pinNode)
        {
            Node = node;
            Index = index;
            PinInfo = info;
            PinNode = pinNode;
        }

        internal OctaneNode Node { get; private set; }

        internal uint Index { get; private set; }

        internal NodePinInfo PinInfo { get; private set; }

        internal OctaneNode PinNode { get; set; }

        public string Label
        {
            get { return PinInfo.StaticLabel; }
        }

        public NodePinType PinType
        {
            get { return PinInfo.Type; }
        }

        /// <summary>
        /// Refreshes every binding, for values the engine changed underneath.
        /// </summary>
        internal virtual void Update()
        {
            // An empty property name tells WPF bindings that every property changed.
            RaisePropertyChanged(string.Empty);
        }

        protected void ValueChanged(string propertyName)
        {
            RaisePropertyChanged(propertyName);
            // The binding refreshes first, then the render target is reported changed.
            OctaneUIManager.RenderTargetChanged();
            OctaneUIManager.ChangesPending(false);
        }
    }

    /// <summary>
    /// A pin shown with the view model of the node connected to it.
    /// </summary>
    class NodePinViewModel : PinViewModel
    {
        PinViewModel _nodeViewModel;

        internal NodePinViewModel(OctaneNode node, uint index, NodePinInfo info, OctaneNode pinNode, PinViewModel nodeViewModel)
            : base(node, index, info, pinNode)
        {
            _nodeViewModel = nodeViewModel;
        }

        public PinViewModel NodeViewModel
        {
            get { return _nodeViewModel; }
            protected set
            {
                _nodeViewModel = value;
                RaisePropertyChanged("NodeViewModel");
            }
        }

        internal override void Update()
        {
            base.Update();
            NodeViewModel.Update();
        }
    }

    /// <summary>
    /// A pin that takes a plain value; its node cannot be replaced.
    /// </summary>
    class FixedPinViewModel : NodePinViewModel
    {
        internal FixedPinViewModel(OctaneNode node, uint index, NodePinInfo info, OctaneNode pinNode, PinViewModel nodeViewModel)
            : base(node, index, info, pinNode, nodeViewModel)
        {
        }
    }

    /// <summary>
    /// A pin whose node can be swapped for another node type the pin accepts.
    /// </summary>
    class SelectablePinViewModel : NodePinViewModel
    {
        NodeType[] _nodeTypes;

        internal SelectablePinViewModel(OctaneNode node, uint index, NodePinInfo info, OctaneNode pinNode, PinViewModel nodeViewModel)
            : base(node, index, info, pinNode, nodeViewModel)
        {
            NodeGraphType[] graphTypes;
            // The graph types are not used. Null node types become an empty list, so the binding
            // always has one.
            OctaneInfo.GetCompatibleTypes(info.Type, out graphTypes, out _nodeTypes);
            if (_nodeTypes == null)
                _nodeTypes = new NodeType[0];
        }

        public IList<NodeType> NodeTypes
        {
            get { return _nodeTypes; }
        }

        public NodeType SelectedNodeType
        {
            // A pin with no node reads as NT_UNKNOWN.
            get { return PinNode != null ? PinNode.Type : NodeType.NT_UNKNOWN; }
            set
            {
                // Reselecting the current type returns here, so no node is created when the
                // binding writes back the same value.
                if (value == SelectedNodeType)
                    return;
                // The new node comes first, because the view model is built from PinNode.
                PinNode = Node.CreateInternal(Index, value);
                NodeViewModel = NodeFactory.Create(Node, Index, PinInfo, PinNode);
                ValueChanged("SelectedNodeType");
            }
        }
    }

    /// <summary>
    /// A node shown as the list of its own pins.
    /// </summary>
    class PinCollectionViewModel : PinViewModel
    {
        ObservableCollection<PinViewModel> _pins = new ObservableCollection<PinViewModel>();

        internal PinCollectionViewModel(OctaneNode node, uint index, NodePinInfo info, OctaneNode pinNode, bool sorted)
            : base(node, index, info, pinNode)
        {
            var pins = new List<PinViewModel>();
            for (uint i = 0; i < pinNode.StaticPinCount; i++)
            {
                var pinInfo = pinNode.PinInfo(i);
                // Pins not valid for this version, and pins PinFactory returns null for, are left
                // out.
                if (pinInfo.IsValidFor(OctaneVersion.OCTANE_VERSION))
                {
                    var pin = PinFactory.Create(pinNode, i, pinInfo);
                    if (pin != null)
                        pins.Add(pin);
                }
            }
            // OrderBy is stable, so pins with the same label keep their pin order.
            foreach (var pin in sorted ? pins.OrderBy(p => p.Label) : (IEnumerable<PinViewModel>)pins)
                _pins.Add(pin);
        }

        public ObservableCollection<PinViewModel> Pins
        {
            get { return _pins; }
        }

        /// <summary>
        /// Only the child pins refresh; this view's own bindings are not raised.
        /// </summary>
        internal override void Update()
        {
            foreach (var pin in _pins)
                pin.Update();
        }
    }

    /// <summary>
    /// One named component of a value, such as the X of a vector; raises PropertyChanged when it
    /// is set.
    /// </summary>
    class DimValueViewModel<T> : NotificationObject
    {
        Func<T> _get;
        Action<T> _set;

        internal DimValueViewModel(string name, T minimum, T maximum, Func<T> get, Action<T> set)
        {
            Name = name;
            Minimum = minimum;
            Maximum = maximum;
            _get = get;
            _set = set;
        }

        public string Name { get; private set; }

        public T Minimum { get; private set; }

        public T Maximum { get; private set; }

        public T Value
        {
            // Not cached: every read goes through to the pin node.
            get { return _get(); }
            set
            {
                _set(value);
                RaisePropertyChanged("Value");
            }
        }

        /// <summary>
        /// Raises Value without setting it, for values the engine changed.
        /// </summary>
        internal void Update()
        {
            RaisePropertyChanged("Value");
        }
    }

    class BooleanNodeViewModel : PinViewModel
    {
        internal BooleanNodeViewModel(OctaneNode node, uint index, NodePinInfo info, OctaneNode pinNode)
            : base(node, index, info, pinNode)
        {
        }

        public bool Value
        {
            get { return PinNode.GetBool(AttributeId.A_VALUE); }
            set
            {
                PinNode.Set(AttributeId.A_VALUE, value, true);
                ValueChanged("Value");
            }
        }
    }

    /// <summary>
    /// Pins of one to three int or float components, one entry in Values for each; a change to
    /// one entry writes them all back to the pin node.
    /// </summary>
    abstract class DimNodeViewModel<T> : PinViewModel
    {
        List<DimValueViewModel<T>> _values = new List<DimValueViewModel<T>>();

        protected DimNodeViewModel(OctaneNode node, uint index, NodePinInfo info, OctaneNode pinNode)
            : base(node, index, info, pinNode)
        {
        }

        public IList<DimValueViewModel<T>> Values
        {
            get { return _values; }
        }

        protected void AddValue(string name, T minimum, T maximum)
        {
            // The component index is fixed when the entry is added, so entries must be added in
            // component order.
            int dim = _values.Count;
            _values.Add(new DimValueViewModel<T>(name, minimum, maximum,
                () => Read()[dim],
                value =>
                {
                    // Reads all components, changes one and writes them all back: setting Y of (1,
                    // 2, 3) to 5 writes (1, 5, 3).
                    var values = Read();
                    values[dim] = value;
                    Write(values);
                    // The entry's own setter raises Value as well after this.
                    ValueChanged("Values");
                }));
        }

        protected abstract T[] Read();

        protected abstract void Write(T[] values);

        internal override void Update()
        {
            foreach (var value in _values)
                value.Update();
        }
    }

    class IntNodeViewModel : DimNodeViewModel<int>
    {
        internal IntNodeViewModel(OctaneNode node, uint index, NodePinInfo info, OctaneNode pinNode)
            : base(node, index, info, pinNode)
        {
            for (int dim = 0; dim < info.IntInfo.DimCount; dim++)
            {
                var dimInfo = info.IntInfo.DimInfos[dim];
                AddValue(dimInfo.Name, dimInfo.SliderMinValue, dimInfo.SliderMaxValue);
            }
        }

        /// <summary>
        /// True for pins whose slider works on a log scale, through LogScaleConverter.
        /// </summary>
        public bool IsLog
        {
            get { return PinInfo.IntInfo.DefaultIsLog; }
        }

        protected override int[] Read()
        {
            // Chosen by entry count: 1 reads an int, 2 an Int2, and any other count an Int3.
            switch (Values.Count)
            {
                case 1:
                    return new[] { PinNode.GetInt(AttributeId.A_VALUE) };
                case 2:
                    var v2 = PinNode.GetInt2(AttributeId.A_VALUE);
                    return new[] { v2.X, v2.Y };
                default:
                    var v3 = PinNode.GetInt3(AttributeId.A_VALUE);
                    return new[] { v3.X, v3.Y, v3.Z };
            }
        }

        protected override void Write(int[] values)
        {
            // Chosen by array length, which matches Read since the arrays come from it.
            switch (values.Length)
            {
                case 1:
                    PinNode.Set(AttributeId.A_VALUE, values[0], true);
                    break;
                case 2:
                    PinNode.Set(AttributeId.A_VALUE, new OctaneInt2 { X = values[0], Y = values[1] }, true);
                    break;
                default:
                    PinNode.Set(AttributeId.A_VALUE, new OctaneInt3 { X = values[0], Y = values[1], Z = values[2] }, true);
                    break;
            }
        }
    }

    class FloatNodeViewModel : DimNodeViewModel<float>
    {
        internal FloatNodeViewModel(OctaneNode node, uint index, NodePinInfo info, OctaneNode pinNode)
            : base(node, index, info, pinNode)
        {
            for (int dim = 0; dim < info.FloatInfo.DimCount; dim++)
            {
                var dimInfo = info.FloatInfo.DimInfos[dim];
                AddValue(dimInfo.Name, dimInfo.SliderMinValue, dimInfo.SliderMaxValue);
            }
        }

        protected override float[] Read()
        {
            // Chosen by entry count: 1 reads a float, 2 a Float2, and any other count a Float3.
            switch (Values.Count)
            {
                case 1:
                    return new[] { PinNode.GetFloat(AttributeId.A_VALUE) };
                case 2:
                    var v2 = PinNode.GetFloat2(AttributeId.A_VALUE);
                    return new[] { v2.X, v2.Y };
                default:
                    var v3 = PinNode.GetFloat3(AttributeId.A_VALUE);
                    return new[] { v3.X, v3.Y, v3.Z };
            }
        }

        protected override void Write(float[] values)
        {
            switch (values.Length)
            {
                case 1:
                    PinNode.Set(AttributeId.A_VALUE, values[0], true);
                    break;
                case 2:
                    PinNode.Set(AttributeId.A_VALUE, new OctaneFloat2(values[0], values[1]), true);
                    break;
                default:
                    PinNode.Set(AttributeId.A_VALUE, new OctaneFloat3(values[0], values[1], values[2]), true);
                    break;
            }
        }
    }

    class EnumNodeViewModel : PinViewModel
    {
        internal EnumNodeViewModel(OctaneNode node, uint index, NodePinInfo info, OctaneNode pinNode)
            : base(node, index, info, pinNode)
        {
        }

        public IList<string> Labels
        {
            // A new list is built on every read.
            get { return PinInfo.EnumInfo.Values.Select(v => v.Label).ToList(); }
        }

        public int SelectedIndex
        {
            get
            {
                int value = PinNode.GetInt(AttributeId.A_VALUE);
                // FindIndex gives -1 when the stored value is not among the enum values, which
                // shows no selection.
                return Array.FindIndex(PinInfo.EnumInfo.Values, v => v.Value == value);
            }
            set
            {
                // The index refers to the Labels order. One outside the values throws
                // IndexOutOfRangeException.
                PinNode.Set(AttributeId.A_VALUE, PinInfo.EnumInfo.Values[value].Value, true);
                ValueChanged("SelectedIndex");
            }
        }
    }

    class FloatTextureNodeViewModel : PinViewModel
    {
        internal FloatTextureNodeViewModel(OctaneNode node, uint index, NodePinInfo info, OctaneNode pinNode)
            : base(node, index, info, pinNode)
        {
        }

        public float Value
        {
            get { return PinNode.GetFloat(AttributeId.A_VALUE); }
            set
            {
                PinNode.Set(AttributeId.A_VALUE, value, true);
                ValueChanged("Value");
            }
        }
    }

    class RgbSpectrumNodeViewModel : PinViewModel
    {
        internal RgbSpectrumNodeViewModel(OctaneNode node, uint index, NodePinInfo info, OctaneNode pinNode)
            : base(node, index, info, pinNode)
        {
        }

        public float R
        {
            get { return PinNode.GetFloat3(AttributeId.A_VALUE).X; }
            // Reads the whole triple so the other two components are kept.
            set { var v = PinNode.GetFloat3(AttributeId.A_VALUE); v.X = value; SetValue(v, "R"); }
        }

        public float G
        {
            get { return PinNode.GetFloat3(AttributeId.A_VALUE).Y; }
            set { var v = PinNode.GetFloat3(AttributeId.A_VALUE); v.Y = value; SetValue(v, "G"); }
        }

        public float B
        {
            get { return PinNode.GetFloat3(AttributeId.A_VALUE).Z; }
            set { var v = PinNode.GetFloat3(AttributeId.A_VALUE); v.Z = value; SetValue(v, "B"); }
        }

        public System.Windows.Media.Color Color
        {
            get { return OctaneColor.ToColor(PinNode.GetFloat3(AttributeId.A_VALUE)); }
        }

        void SetValue(OctaneFloat3 value, string propertyName)
        {
            PinNode.Set(AttributeId.A_VALUE, value, true);
            // Color comes from all three components, so it is raised on every component change.
            RaisePropertyChanged("Color");
            ValueChanged(propertyName);
        }
    }

    class ImageNodeViewModel : PinViewModel
    {
        internal ImageNodeViewModel(OctaneNode node, uint index, NodePinInfo info, OctaneNode pinNode)
            : base(node, index, info, pinNode)
        {
        }

        public string FileName
        {
            get { return PinNode.GetString(AttributeId.A_FILENAME); }
            set
            {
                PinNode.Set(AttributeId.A_FILENAME, value, true);
                ValueChanged("FileName");
            }
        }
    }

    class AlphaImageNodeViewModel : ImageNodeViewModel
    {
        internal AlphaImageNodeViewModel(OctaneNode node, uint index, NodePinInfo info, OctaneNode pinNode)
            : base(node, index, info, pinNode)
        {
        }
    }

    class FloatImageNodeViewModel : ImageNodeViewModel
    {
        internal FloatImageNodeViewModel(OctaneNode node, uint index, NodePinInfo info, OctaneNode pinNode)
            : base(node, index, info, pinNode)
        {
        }
    }

    /// <summary>
    /// Rotation, scale and translation of a transform value node, three components each.
    /// </summary>
    class TransformValueNodeViewModel : PinViewModel
    {
        internal TransformValueNodeViewModel(OctaneNode node, uint index, NodePinInfo info, OctaneNode pinNode)
            : base(node, index, info, pinNode)
        {
            Rotation = Components(AttributeId.A_ROTATION, "Rotation");
            Scale = Components(AttributeId.A_SCALE, "Scale");
            Translation = Components(AttributeId.A_TRANSLATION, "Translation");
        }

        public IList<DimValueViewModel<float>> Rotation { get; private set; }

        public IList<DimValueViewModel<float>> Scale { get; private set; }

        public IList<DimValueViewModel<float>> Translation { get; private set; }

        IList<DimValueViewModel<float>> Components(AttributeId id, string propertyName)
        {
            var names = new[] { "X", "Y", "Z" };
            var components = new List<DimValueViewModel<float>>();
            for (int dim = 0; dim < 3; dim++)
            {
                // A fresh copy per pass: the for variable is shared by all closures and would read
                // 3 once the loop ends.
                int d = dim;
                // No limits: the range is the full float range.
                components.Add(new DimValueViewModel<float>(names[d], float.MinValue, float.MaxValue,
                    () =>
                    {
                        var v = PinNode.GetFloat3(id);
                        return d == 0 ? v.X : d == 1 ? v.Y : v.Z;
                    },
                    value =>
                    {
                        var v = PinNode.GetFloat3(id);
                        if (d == 0) v.X = value;
                        else if (d == 1) v.Y = value;
                        else v.Z = value;
                        PinNode.Set(id, v, true);
                        // Raises the list property (Rotation, Scale or Translation), not the
                        // entry's Value.
                        ValueChanged(propertyName);
                    }));
            }
            return components;
        }

        internal override void Update()
        {
            // Refreshes all nine components.
            foreach (var value in Rotation.Concat(Scale).Concat(Translation))
                value.Update();
        }
    }

    /// <summary>
    /// Any other node: its name, read only.
    /// </summary>
    class DefaultNodeViewModel : PinViewModel
    {
        internal DefaultNodeViewModel(OctaneNode node, uint index, NodePinInfo info, OctaneNode pinNode)
            : base(node, index, info, pinNode)
        {
        }

        public string Name
        {
            // A pin with no node shows an empty name.
            get { return PinNode != null ? PinNode.Name : string.Empty; }
        }
    }
}
