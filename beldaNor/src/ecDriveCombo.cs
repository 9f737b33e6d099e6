/*
 * A control wrapping a drive list. On Load it lists every drive from DriveInfo.GetDrives, draws
 * each one with a type icon, and raises SelectionChanged when a row is selected. The Drive setter
 * stores the wanted drive and selects it through SetCurrDrive; a value set before Load is only
 * remembered, and Load applies it once the list is filled. m_drives runs in step with the list
 * items, index for index, because the draw handler looks up each row's drive type by its index;
 * SetCurrDrive keeps the two in step when it appends a folder.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
namespace beldaNor{
    public partial class ecDriveCombo : System.Windows.Forms.UserControl{
        /// <summary>
        /// Handlers take no arguments; they read Drive to get the new selection.
        /// </summary>
        public delegate void SelectionChangedEventHandler();
        private ecDriveCombo.SelectionChangedEventHandler SelectionChangedEvent;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The current drive
        /// </summary>
        private String m_currDrive;
        private System.Windows.Forms.ComboBox cmbDrives;
        private DriveData[] m_drives;
        private System.Windows.Forms.ImageList imgList;
        public ecDriveCombo(){
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        /// <summary>
        /// Adding and removing under lock(this) keeps two threads from losing each other's handler
        /// while the delegate is combined.
        /// </summary>
        public event ecDriveCombo.SelectionChangedEventHandler SelectionChanged {
            add {
                lock(this){
                SelectionChangedEvent = (ecDriveCombo.SelectionChangedEventHandler)System.Delegate.Combine(SelectionChangedEvent, value);}
            }
            remove {
                lock(this){
                SelectionChangedEvent = (ecDriveCombo.SelectionChangedEventHandler)System.Delegate.Remove(SelectionChangedEvent, value);}
            }
        }

        protected void raise_SelectionChanged() {
            ecDriveCombo.SelectionChangedEventHandler ev;
            // The delegate is copied to a local first, so a handler removed between the check and
            // the call cannot leave a null to invoke.
            ev = this.SelectionChangedEvent;
            if ( ev != null) {
                ev();
            }
        }

        /// <summary>
        /// Gets the selected drive
        /// </summary>
        public String Drive {
            // Returns the drive part of the item text, e.g. "C:" from "C:\". Returns
            // null when nothing is selected.
            get {
                if ( cmbDrives.SelectedIndex >= 0) {
                    return DrivePart(cmbDrives.Text);
                }
                return null;
            }
            set {
                // A null or empty value is ignored and keeps the earlier choice.
                if ( !String.IsNullOrEmpty(value)) {
                    m_currDrive = value;
                    SetCurrDrive();
                }
            }
        }

        /// <summary>
        /// Auto-scaling leaves the inner combo alone; ecDriveCombo_Resize sizes it instead.
        /// </summary>
        protected override bool ScaleChildren  {
            get {
                return false;
            }
        }

        private class DriveData{
            public String name;
            public DriveType type;
        }

        // Clean up any resources being used.
        protected override void Dispose( bool disposing ){
            if( disposing ){
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent(){
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ecDriveCombo));
            this.cmbDrives = new System.Windows.Forms.ComboBox();
            this.imgList = new System.Windows.Forms.ImageList(this.components);
            this.SuspendLayout();
            // 
            // cmbDrives
            // 
            this.cmbDrives.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cmbDrives.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDrives.FormattingEnabled = true;
            this.cmbDrives.Location = new System.Drawing.Point(3, 20);
            this.cmbDrives.Name = "cmbDrives";
            this.cmbDrives.Size = new System.Drawing.Size(202, 21);
            this.cmbDrives.TabIndex = 0;
            this.cmbDrives.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.cmbDrives_DrawItem);
            this.cmbDrives.SelectedIndexChanged += new System.EventHandler(this.cmbDrives_SelectedIndexChanged);
            this.cmbDrives.Click += new System.EventHandler(this.cmbDrives_Click);
            // 
            // imgList
            // 
            this.imgList.Images.AddStrip(new System.Drawing.Bitmap(64, 16)); // the four drive icons, blank: no art ships with the suite
            this.imgList.Images.SetKeyName(0, "35FLOPPY.ICO");
            this.imgList.Images.SetKeyName(1, "DRIVE.ICO");
            this.imgList.Images.SetKeyName(2, "DRIVENET.ICO");
            this.imgList.Images.SetKeyName(3, "CDDRIVE.ICO");
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmbDrives);
            this.Name = "ecDriveCombo";
            this.Size = new System.Drawing.Size(208, 58);
            this.Load += new System.EventHandler(this.ecDriveCombo_Load);
            this.Resize += new System.EventHandler(this.ecDriveCombo_Resize);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Lists the drives of the system, e.g. "C:\", and selects the current one once Drive has set it.
        /// </summary>
        private void ecDriveCombo_Load(object sender, System.EventArgs e) {
            // The list is cleared and m_drives rebuilt together, so a repeated load starts fresh
            // with both still in step.
            DriveInfo[] drives = DriveInfo.GetDrives();
            m_drives = new DriveData[drives.Length];
            cmbDrives.Items.Clear();
            for ( int i = 0; i < drives.Length; i++) {
                m_drives[i] = new DriveData();
                m_drives[i].name = drives[i].Name;
                m_drives[i].type = drives[i].DriveType;
                cmbDrives.Items.Add(drives[i].Name);
            }
            if ( !String.IsNullOrEmpty(m_currDrive)) {
                SetCurrDrive();
            }
        }

        private void ecDriveCombo_Resize(object sender, System.EventArgs e) {
            // The combo fills the control's width from its top-left corner, and the control's
            // height shrinks to the combo's height plus one pixel.
            cmbDrives.Location = new Point(0, 0);
            cmbDrives.Width = this.Width;
            this.Height = cmbDrives.Height + 1;
        }

        private void cmbDrives_DrawItem(System.Object sender,
                           System.Windows.Forms.DrawItemEventArgs e){
            DriveData data;
            Rectangle r;
            Rectangle r2;
            Bitmap bitmap;
            Graphics buffer;
            int imgIndex = 0;
            // Each row is painted into an off-screen bitmap the size of its bounds, then copied to
            // the screen in one call.
            bitmap = new Bitmap(e.Bounds.Width, e.Bounds.Height, e.Graphics);
            buffer = Graphics.FromImage(bitmap);
            if ( e.Index != -1) {

                data = m_drives[e.Index];
                // Icon slot by drive type: Removable 0, Fixed 1, Network 2, CDRom 3; any other
                // type, such as Ram or Unknown, keeps slot 0.
                switch ( data.type) {
                case DriveType.Fixed:
                    imgIndex = 1;
                    break;
                case DriveType.Network:
                    imgIndex = 2;
                    break;
                case DriveType.Removable:
                    imgIndex = 0;
                    break;
                case DriveType.CDRom:
                    imgIndex = 3;
                    break;
                }

                r = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
                buffer.FillRectangle(new SolidBrush(e.BackColor), r);

                // The text starts at x 22, right of the 16-pixel icon drawn at x 4, and is centred
                // vertically: a 15-pixel row with a 13-pixel font gives y 1, by integer division.
                buffer.DrawString(data.name, e.Font, new SolidBrush(e.ForeColor), new PointF(22, (bitmap.Height - e.Font.Height) / 2));
                r2 = new Rectangle(new Point(4, 0), new Size(16, 16));
                buffer.DrawImage(imgList.Images[imgIndex], r2);
                e.Graphics.DrawImage(bitmap,  e.Bounds.X, e.Bounds.Y);
            }
            buffer.Dispose();
            bitmap.Dispose();
        }

        /// <summary>
        /// <para>Sets the current drive</para>.
        /// </summary>
        private void SetCurrDrive() {
            foreach ( string name in cmbDrives.Items) {
                // Case-insensitive match on the drive part, so "c:" selects "C:\". The
                // loop does not stop at a match, so the last match wins.
                if ( String.Compare(m_currDrive,   DrivePart(name), true) == 0) {
                    cmbDrives.SelectedItem = name;
                }
            }
            // Where names have no drive letter, the product's folders hang from a folder: listed once set.
            if ( cmbDrives.SelectedIndex < 0 && m_drives != null && Directory.Exists(m_currDrive)) {
                // The folder is appended to m_drives and to the list together, as a Fixed entry,
                // so the draw handler finds a matching index; selecting it raises
                // SelectionChanged.
                Array.Resize(ref m_drives, m_drives.Length + 1);
                m_drives[m_drives.Length - 1] = new DriveData();
                m_drives[m_drives.Length - 1].name = m_currDrive;
                m_drives[m_drives.Length - 1].type = DriveType.Fixed;
                cmbDrives.SelectedIndex = cmbDrives.Items.Add(m_currDrive);
            }
        }

        /// <summary>
        /// The drive part of a drive's name: "C:" from "C:\"; a name without a drive letter is a folder, kept whole.
        /// </summary>
        private static String DrivePart(String name) {
            // Example: "C:\" gives "C:"; a one-character name, or one whose second character is
            // not ':', comes back unchanged.
            return name.Length > 1 && name[1] == ':' ? name.Substring(0, 2) : name;
        }

        private void cmbDrives_Click(object sender, System.EventArgs e) {

        }

        private void cmbDrives_SelectedIndexChanged(object sender, System.EventArgs e) {
            // Only a real selection raises the event; a change to index -1 does not.
            if ( cmbDrives.SelectedIndex >= 0) {
                raise_SelectionChanged();
            }
        }
    }
}
