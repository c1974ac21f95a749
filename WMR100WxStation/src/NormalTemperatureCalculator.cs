/*
 * Reads station elevation, altimeter setting, sea level pressure, current and 12-hour-old
 * temperature and dew point, then solves for the normal temperature and shows it in both F and C.
 * Every input is passed as its secondary-unit value (degC, mb or m, as the designer sets them),
 * with the two temperatures averaged first.
 */
using System;
using System.Text;
using System.Windows.Forms;
using WMR100WxStationUserControls;

namespace WMR100WxStation
{
    public partial class NormalTemperatureCalculator : Form
    {
        public NormalTemperatureCalculator()
        {
            InitializeComponent();

            Refresh(); //to draw screen background, otherwise it doesn't show right on first showing
        }

        private void btnCalculate_Click(object sender, EventArgs e)
        {
            Atmosphere atmo = new Atmosphere();

            // determine the mean temperature
            double Tmean = ((double)dnudTemp.SecondaryValue + (double)dnudTemp12HrsAgo.SecondaryValue) / 2.0;

            // ***** SOLVE FOR NORMAL TEMPERATURE *****
            double normalTempC;
            double normalTempK;
            // Both outputs are filled by the solver; only the Celsius one is used below.
            atmo.SolveForNormalTemperature((double)dnudElevation.SecondaryValue, (double)dnudQnh.SecondaryValue, (double)dnudSlp.SecondaryValue, Tmean, (double)dnudTemp.SecondaryValue, (double)dnudDewPt.SecondaryValue, out normalTempC, out normalTempK);

            double normalTempF = WxTemperatureUnit.Convert(normalTempC, TemperatureUnit.degC, TemperatureUnit.degF);
            lbAnswer.Text = "Tnorm = " + normalTempF.ToString("0.0", System.Globalization.CultureInfo.CurrentCulture) +
                "F = " + normalTempC.ToString("0.0", System.Globalization.CultureInfo.CurrentCulture) + "C";
            lbAnswer.Visible = true;

            // double check the result
            double altimeter_mb = Atmosphere.QFE((double)dnudQnh.Value, (double)dnudElevation.Value) * 33.8639;
            // Running the solved temperature back through SLP should reproduce the entered sea
            // level pressure, giving a millibar residual.
            double calcSLP = atmo.SLP(altimeter_mb, (double)dnudElevation.SecondaryValue, normalTempC, Tmean, (double)dnudTemp.SecondaryValue, (double)dnudDewPt.SecondaryValue);
            double error = calcSLP - (double)dnudSlp.SecondaryValue;
            const double ok = 0.01;
            // A 0.02 mb residual (1013.21 computed against 1013.19 entered) shows the error box,
            // but the answer label stays visible.
            if (Math.Abs(error) > ok)
            {
                string err = "ERROR: The calculation of normal temperature failed to verify.\n" +
                             "The error is " + error.ToString("0.00", System.Globalization.CultureInfo.CurrentCulture) + " millibars.";
                WxMessageBox.Show(err, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
