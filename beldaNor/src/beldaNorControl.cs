using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace beldaNor
{
    /// <summary>
    /// Base user control whose only setting is font-based autoscaling.
    /// </summary>
    public class beldaNorControl : System.Windows.Forms.UserControl
    {
        private System.ComponentModel.Container components = null;   // Required designer variable.

        public beldaNorControl()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        /// <summary>
        /// AutoScaleMode.Font scales children with the font size, not with the DPI.
        /// </summary>
        private void InitializeComponent()
        {
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font; 
        }

        // Clean up any resources being used.
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
    }
}
