/*
 * Shows a small topmost dialog that asks for one line of text below an instruction label. Callers
 * set Instructions and optionally UserText, show the form, then read Ok and UserText. OK, or
 * Return in the box, copies the box text and sets Ok. Cancel empties the text and leaves Ok false.
 * The foreground switches between black and white by background brightness, and the box follows
 * the form's BackColor. If the cursor file exists in the working directory, it serves as both the
 * caret image and the mouse cursor over the box.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace WMR100WxStation
{
    public class SimpleTextEntry : Form
    {
        /// <summary>
        /// Relative path, so it is looked up in the current working directory.
        /// </summary>
        const string mCursorFilename = "Black-I-Beam-Cursor.cur";

        private string mText = "";
        /// <summary>
        /// Set by both buttons; only OK sets mOk as well.
        /// </summary>
        private bool mClosed = false;
        private bool mOk = false;

        private Cursor mBlackCursor = null;

        /// <summary>
        /// Win32 caret functions. The cursor's handle is passed where a caret bitmap handle is
        /// expected.
        /// </summary>
        [DllImport("User32.dll", SetLastError = true)]
        protected static extern bool CreateCaret(IntPtr hWnd, IntPtr hBitmap, int Width, int Height);

        [DllImport("User32.dll", SetLastError = true)]
        protected static extern bool ShowCaret(IntPtr hWnd);

        public SimpleTextEntry()
        {
            InitializeComponent();

            // The designer already applied SlateGray before this subscription, so SetForeColor is
            // called directly for the initial color.
            this.BackColorChanged += new EventHandler(NewBackColor);
            SetForeColor();

            if (System.IO.File.Exists(mCursorFilename))
            {
                mBlackCursor = new Cursor(mCursorFilename);

                // Reading this.Handle creates the form's window if needed; the caret is created on
                // the form's window, not on the text box.
                CreateCaret(this.Handle, mBlackCursor.Handle, mBlackCursor.Size.Width, mBlackCursor.Size.Height);
                ShowCaret(this.Handle);

                tbText.Cursor = mBlackCursor;
            }
        }

        public bool Ok { get { return mOk; } }
        public string Instructions { set { lbInstructions.Text = value; } }

        public string UserText
        {
            get
            {
                return mText;
            }
            set
            {
                // Fills the box and mText together; later typing reaches mText only through OK.
                tbText.Text = mText = value;
            }
        }

        public bool IsClosed { get { return mClosed; } }

        private void SetForeColor()
        {
            // Channel sums range from 0 to 765. SlateGray (112,128,144) sums to exactly 384, which
            // is not above the boundary, so it gets white text.
            int darkVsLightColorBoundary = 256 + 128; // adding components
            // if sum of Red, Green, Blue <= 384, use white on top, else use black

            int colorValue = BackColor.R + BackColor.G + BackColor.B;
            ForeColor = colorValue > darkVsLightColorBoundary ? Color.Black : Color.White;
            tbText.ForeColor = ForeColor;
        }

        private void NewBackColor(object sender, EventArgs args)
        {
            // The box background tracks the form so the dialog stays one color.
            tbText.BackColor = BackColor;

            SetForeColor();

            // The custom cursor is put back on the box after the color change.
            if (mBlackCursor != null)
                tbText.Cursor = mBlackCursor;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // The text is captured before Close, while the box still holds it.
            mText = tbText.Text;
            mOk = true;
            mClosed = true;
            this.Close();
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // After Cancel, UserText reads empty even if a starting value was set.
            mText = "";
            mClosed = true;
            this.Close();
            this.DialogResult = DialogResult.Cancel;
        }

        private void tbText_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter is handled on key release and acts exactly like the OK button.
            if (e.KeyCode == Keys.Return)
                btnOk_Click(sender, new EventArgs());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SimpleTextEntry));
            this.lbInstructions = new System.Windows.Forms.Label();
            this.tbText = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbInstructions
            // 
            this.lbInstructions.Font = new System.Drawing.Font("Tahoma", 10F);
            this.lbInstructions.Location = new System.Drawing.Point(10, 8);
            this.lbInstructions.Name = "lbInstructions";
            this.lbInstructions.Size = new System.Drawing.Size(236, 51);
            this.lbInstructions.TabIndex = 0;
            this.lbInstructions.Text = "Instructions go here...\r\nLine two\r\nLine three";
            // 
            // tbText
            // 
            this.tbText.BackColor = System.Drawing.Color.SlateGray;
            this.tbText.Location = new System.Drawing.Point(12, 67);
            this.tbText.Name = "tbText";
            this.tbText.Size = new System.Drawing.Size(232, 24);
            this.tbText.TabIndex = 1;
            this.tbText.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tbText_KeyUp);
            // 
            // btnOk
            // 
            this.btnOk.AutoSize = true;
            this.btnOk.Location = new System.Drawing.Point(12, 97);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(46, 27);
            this.btnOk.TabIndex = 2;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.AutoSize = true;
            this.btnCancel.Location = new System.Drawing.Point(186, 97);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(58, 27);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // SimpleTextEntry
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.SlateGray;
            this.ClientSize = new System.Drawing.Size(256, 132);
            this.ControlBox = false;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.tbText);
            this.Controls.Add(this.lbInstructions);
            this.Font = new System.Drawing.Font("Tahoma", 10F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SimpleTextEntry";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "Title goes here...";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lbInstructions;
        private System.Windows.Forms.TextBox tbText;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
    }
}
