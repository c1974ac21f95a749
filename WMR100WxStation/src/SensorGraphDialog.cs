/*
 * Builds one checkbox per available sensor name by copying the layout of the designer's single
 * template checkbox, then resizes the group box, the form and the Close button around them and
 * pre-checks the indices it was given. Each checkbox change raises NewSensorList with the owner's
 * ClientID and the ascending indices of the checked boxes, and the last checked box cannot be
 * cleared. Close raises the event once more and then closes the form, and IsClosed lets the owner
 * poll for that. SensorIdInfo is a separate struct of an RF id, measurement-type flags and model
 * names, where equality means sharing a measurement type.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace WMR100WxStation
{
    /// <summary>
    /// Allows user to select which temperature sensors are to be included in the graph.
    /// </summary>
    public partial class SensorGraphDialog : Form
    {
        #region Private members
        private System.Collections.Specialized.StringCollection mAvailable;
        private CheckBox[] mSensorBoxes;
        private bool mGuiUpdating;
        private bool mClosed;
        private int mClientIndex;
        private bool mWarningIssued;
        #endregion

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="AvailableSensors">The sensors that are available.</param>
        /// <param name="CurrentlySelectedSensors">An array of sensors that are currently graphed.</param>
        public SensorGraphDialog(StringCollection AvailableSensors, int[] CurrentlySelectedSensors)
        {
            InitializeComponent();

            this.Visible = false;               // Avoid mysterious flicker while loading data.

            mAvailable = AvailableSensors;

            // The flag stays set while ConfigureForm pre-checks boxes, so SensorCheckedChanged
            // ignores those changes and raises no NewSensorList during construction.
            mGuiUpdating = true;
            ConfigureForm(CurrentlySelectedSensors);
            mGuiUpdating = false;
        }

        #region Event Handlers
        /// <summary>
        /// Read-only access to CLOSED state flag.
        /// </summary>
        public bool IsClosed
        {
            get { return mClosed; }
        }
        /// <summary>
        /// New sensor list event.
        /// </summary>
        /// <remarks>
        /// Sent when user changes checkbox state.
        /// </remarks>
        /// <param name="sender">Sender of the event</param>
        /// <param name="clientId">Owner identifier</param>
        /// <param name="sensorIndex">Array of selected sensor indices</param>
        public event NewSensorListHandler NewSensorList;

        /// <summary>
        /// Read/write access to owner identifier.
        /// </summary>
        public int ClientID
        {
            get { return mClientIndex; }
            set { mClientIndex = value; }
        }
        #endregion

        #region Private Functions
        /// <summary>
        /// The layout keeps the designer's gaps and grows the group box by one checkbox pitch per
        /// sensor. With the designer values and default margins of 3: defaultPanelY = 13+100+3 =
        /// 116, buttonOffset = 129-116+6+3 = 22, cbHeight = 22+3+3 = 28. For 3 sensors, panelHeight
        /// = 23+84+3 = 110 and the button moves to Y 132.
        /// </summary>
        private void ConfigureForm(int[] CurrentSelections)
        {
            int currY, currHeight, defaultPanelY, defaultPanelHeight, panelY, cbHeight, cbCount, panelHeight, formHeight, i, cbOffset;
            int clIndex, buttonOffset;

            currY = btnClose.Location.Y;                                // Close button location
            currHeight = this.Size.Height;
            defaultPanelY = gbSensors.Location.Y + gbSensors.Size.Height + gbSensors.Margin.Bottom;
            buttonOffset = currY - defaultPanelY + 6 + gbSensors.Margin.Bottom;
            defaultPanelHeight = currHeight - defaultPanelY + gbSensors.Margin.Bottom;
            cbCount = mAvailable.Count;                              // Number of checkboxes required
            cbHeight = cbSensor.Size.Height + cbSensor.Margin.Top + cbSensor.Margin.Bottom;
            panelHeight = cbSensor.Location.Y + (cbCount * cbHeight) + gbSensors.Margin.Bottom;
            panelY = panelHeight + buttonOffset;
            // The form grows by the new panel height plus whatever space the designer left below
            // the group box.
            formHeight = panelHeight + defaultPanelHeight;

            SuspendLayout();

            gbSensors.Size = new Size(gbSensors.Width, panelHeight);
            this.Size = new Size(Width, formHeight);
            btnClose.Location = new Point(btnClose.Location.X, panelY);

            mSensorBoxes = new CheckBox[cbCount];
            // The template checkbox becomes entry 0, so at least one available sensor is required.
            // An empty collection makes this index throw.
            mSensorBoxes[0] = cbSensor;
            cbSensor.Text = mAvailable[0];
            cbSensor.Name = "0";
            // Extra boxes copy the template's X position and size, and are stacked one cbHeight
            // apart.
            for (i = 1; i < mSensorBoxes.Length; i++)
            {
                cbOffset = cbSensor.Location.Y + (i * cbHeight);
                mSensorBoxes[i] = new CheckBox();
                mSensorBoxes[i].Text = mAvailable[i];
                mSensorBoxes[i].Location = new Point(cbSensor.Location.X, cbOffset);
                mSensorBoxes[i].Size = cbSensor.Size;
                // Each Name is its index as an invariant string. BuildList still reports array
                // positions, not names.
                mSensorBoxes[i].Name = i.ToString(CultureInfo.InvariantCulture);
                mSensorBoxes[i].CheckedChanged += new EventHandler(SensorCheckedChanged);
            }

            if (CurrentSelections != null)
            {
                for (i = 0; i < CurrentSelections.Length; i++)
                {
                    clIndex = CurrentSelections[i];
                    // Indices outside the available range are skipped. A duplicate index only
                    // checks the same box twice.
                    if (clIndex >= 0 && clIndex < mSensorBoxes.Length)
                    {
                        mSensorBoxes[clIndex].Checked = true;
                    }
                }
            }

            // Removes the template, which is the group box's only control, so that AddRange puts
            // every box back in array order.
            gbSensors.Controls.RemoveAt(0);
            gbSensors.Controls.AddRange(mSensorBoxes);

            ResumeLayout();
        }

        private void SensorCheckedChanged(object sender, EventArgs e)
        {
            if (mGuiUpdating) return;

            CheckBox cb = (CheckBox)sender;
            // SelectedSensorCount already reflects this uncheck, so a count below 1 means this was
            // the last checked box. Setting Checked back re-enters this handler, which raises
            // NewSensorList for the restored state before this call raises it again.
            if (cb.Checked == false && SelectedSensorCount < 1)
            {
                cb.Checked = true;
                // The message box appears at most once for each dialog instance.
                if (!mWarningIssued)
                {
                    MessageBox.Show("At least one sensor must be selected for graphing.", "Ooops!", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    mWarningIssued = true;
                }
            }

            if (NewSensorList != null)
            {
                NewSensorList(this, mClientIndex, BuildList());
            }
        }

        /// <summary>
        /// Counts the checked boxes first to size the array, then fills it in a second pass with
        /// indices in ascending order. For example, with boxes 0 and 2 of 3 checked, the result is
        /// {0, 2}.
        /// </summary>
        private int[] BuildList()
        {
            int arrayElementCount = 0;

            foreach (CheckBox cb in mSensorBoxes)
            {
                if (cb.Checked)
                    arrayElementCount++;
            }

            int[] retVal = new int[arrayElementCount];

            int x = 0;
            for (int i = 0; i < this.mSensorBoxes.Length; i++)
            {
                if (mSensorBoxes[i].Checked)
                    retVal[x++] = i;
            }

            return retVal;
        }

        private int SelectedSensorCount
        {
            get
            {
                // Returns 0 before ConfigureForm has created the boxes.
                if (mSensorBoxes == null) return 0;
                int retVal = 0;
                foreach (CheckBox cb in mSensorBoxes)
                {
                    if (cb.Checked) retVal++;
                }
                return retVal;
            }
        }
        #endregion

        private void SensorGraphDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Set when closing starts, whether the close comes from the Close button or from the
            // window frame.
            mClosed = true;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // The current selection is sent again on close, even if it is unchanged.
            if (NewSensorList != null)
            {
                NewSensorList(this, mClientIndex, BuildList());
            }
            this.Close();
        }

    }

    /// <summary>
    /// Holds information about each sensor that was detected
    /// </summary>
    public struct SensorIdInfo
    {
        public int RfId;
        public bool Temp;
        public bool Rh;
        public bool Wind;
        public bool Rain;
        public bool UV;
        public bool Baro;
        /// <summary>
        /// Init clears this along with every other field, so a reused instance starts out empty.
        /// </summary>
        public string[] Models;

        public void Init()
        {
            RfId = 0;
            Temp = Rh = Wind = Rain = UV = Baro = false;
            Models = null;
        }

        /// <summary>
        /// Two values are equal when both have at least one measurement flag in common. RfId and
        /// Models are never compared.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || obj.GetType() != typeof(SensorIdInfo))
                return false;

            SensorIdInfo sii = (SensorIdInfo)obj;

            if (sii.Temp && this.Temp) return true;
            if (sii.Rain && this.Rain) return true;
            if (sii.UV && this.UV) return true;
            if (sii.Wind && this.Wind) return true;
            if (sii.Baro && this.Baro) return true;
            if (sii.Rh && this.Rh) return true;

            return false;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

    }

}
