using System.Windows.Forms;

namespace Support
{
    internal partial class ProgressPanel : UserControl
    {
        internal ProgressPanel()
        {
            InitializeComponent();
        }
        internal ProgressPanel(string Error,int Position,int Length ) : this()
        {
            // Anything below 20 is raised to 23, just above the Minimum; then the position is
            // clamped into the bar's range, so Value never exceeds Maximum.
            if (Position < 20)
                Position = 23;
            if (Position > Length)
                Position = Length;
            label1.Text = Error;
            // Minimum is set before Maximum and Value so the clamped position always lies inside
            // the range; a Length below 20 is not handled here.
            progressBar1.Minimum = 20;
            progressBar1.Maximum = Length;
            progressBar1.Value = Position;
        }
    }
}
