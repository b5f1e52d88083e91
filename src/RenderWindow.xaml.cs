using System.Windows;

namespace OctaneUI
{
    /// <summary>
    /// The render: the selected pass over the backdrop, with its pickers and status.
    /// </summary>
    partial class RenderWindow : Window
    {
        public RenderWindow()
        {
            InitializeComponent();
        }
    }
}
