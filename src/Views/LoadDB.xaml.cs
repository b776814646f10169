using System.Windows;
using System.Windows.Controls;

namespace Free_Movies_Box.Views
{
    /// <summary>
    /// Interaction logic for LoadDB.xaml
    /// </summary>
    public partial class LoadDB : UserControl
    {
        /// <summary>
        /// Shows only a centred "Loading..." label and holds no logic of its own.
        /// </summary>
        public LoadDB()
        {
            InitializeComponent();
        }
    }
}
