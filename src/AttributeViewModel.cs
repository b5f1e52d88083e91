using System.Globalization;
using OctaneUIVM;

namespace OctaneUI
{
    /// <summary>
    /// Name and current value of one attribute of a node, for display.
    /// </summary>
    class AttributeViewModel : NotificationObject
    {
        OctaneNode _node;
        AttributeInfo _info;

        internal AttributeViewModel(OctaneNode node, AttributeInfo info)
        {
            _node = node;
            _info = info;
        }

        public string Name
        {
            get { return OctaneInfo.GetAttributeName(_info.Id); }
        }

        /// <summary>
        /// Scalar and string values as text; arrays and the other types show nothing.
        /// </summary>
        public string Value
        {
            get
            {
                if (_info.IsArray)
                    return string.Empty;
                switch (_info.Type)
                {
                    case AttributeType.Bool:
                        return _node.GetBool(_info.Id).ToString();
                    case AttributeType.Int:
                        return _node.GetInt(_info.Id).ToString(CultureInfo.CurrentCulture);
                    case AttributeType.Float:
                        return _node.GetFloat(_info.Id).ToString(CultureInfo.CurrentCulture);
                    case AttributeType.String:
                    case AttributeType.Filename:
                        return _node.GetString(_info.Id);
                    default:
                        return string.Empty;
                }
            }
        }

        internal void Update()
        {
            RaisePropertyChanged("Value");
        }
    }
}
