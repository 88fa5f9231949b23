/*
 * Shows a small modal form for entering one distance, pre-filled from the constructor and returned
 * through Distance. The key filter lets through only digits, backspace, one leading minus and one
 * decimal separator, and rewrites that separator to the current culture's so the OK handler's
 * TryParse can read it. OK rounds the value and closes the form, while invalid text keeps it open.
 */
using TORLATIX.Core;
using TORLATIX.ValvaRia.Database;
using TORLATIXCommon = TORLATIX.ValvaRia.Database.TORLATIXCommon;
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX.DIALOGS {
    public partial class DistanceDialog : Form {
        #region private members
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX.DIALOGS.DistanceDialogV2";
        #endregion
        #region properties
        /// <summary>
        /// Null until btnOk_Click parses the text, so it holds a value only when the form closes
        /// with DialogResult.OK.
        /// </summary>
        public decimal? Distance { get; private set; }
        #endregion
        #region constructor
        public DistanceDialog(decimal initDistance) {

            InitializeComponent();

            InitializeApp();

            // Formatted in the current culture with two decimals, e.g. 5 becomes "5.00" or "5,00".
            txtBoxDistance.Text = initDistance.ToString("0.00");
        }
        #endregion

        #region initialize
        void InitializeApp() {
            Icon icon = global::ValvaRia.SharedResources.Resources.ConvertImageToIcon(global::ValvaRia.SharedResources.Resources.Icon16x16("valvaria_vx"));
            this.Icon = icon;
            
            this.btnCancel.ImageAlign = ContentAlignment.MiddleCenter;            
            this.btnCancel.Image = global::ValvaRia.SharedResources.Resources.ButtonIcon32x32("Cancel");

            this.btnOk.ImageAlign = ContentAlignment.MiddleCenter;            
            this.btnOk.Image = global::ValvaRia.SharedResources.Resources.ButtonIcon32x32("Ok");

            this.Text = Translation.Txt(CLASS_NAME, "lblDistance", "Distance");
            
        }

        private char GetDecimalDelimiter() {
            return char.Parse(CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator);
        }
        #endregion

        #region events
        private void btnCancel_Click(object sender, EventArgs e) {
            this.DialogResult = DialogResult.Cancel;

        }

        private void btnOk_Click(object sender, EventArgs e) {
            decimal distance;
            // TryParse uses the current culture, which is why the key filter rewrites '.' and ','
            // to that culture's separator.
            if (decimal.TryParse(txtBoxDistance.Text, out distance)) {
                // Uses the configured decimals, 3 when unset; Math.Round rounds halves to even, so
                // 1.2345 becomes 1.234.
                int decimals = ((BaseConfig)TORLATIXCommon.Application.Configuration).GetFirstSettingInt("GeneralSettings_RoundMeasurementValues", 3);
                distance = Math.Round(distance, decimals);

                Distance = distance;
                // Setting DialogResult closes the form; btnOk itself has DialogResult.None, so a
                // failed parse leaves it open.
                DialogResult = DialogResult.OK;
            } else {
                this.txtBoxDistance.Focus();
                this.txtBoxDistance.SelectionStart = 0;
                this.txtBoxDistance.SelectionLength = this.txtBoxDistance.Text.Length;
            }

        }
        #endregion

        private void txtBoxDistance_KeyPress(object sender, KeyPressEventArgs e) {

            switch (e.KeyChar) {
                case ',':
                case '-':
                case '.':
                    if (e.KeyChar == '-') {
                        // A minus is accepted only with the caret at position 0 and only once.
                        if (this.txtBoxDistance.SelectionStart != 0 || this.txtBoxDistance.Text.Contains("-")) {
                            e.Handled = true;
                            return;
                        }
                    }
                    else if (e.KeyChar == ',' || e.KeyChar == '.') {
                        // A separator needs existing text, no separator of either kind yet, and a
                        // digit just before the caret; "12" accepts it, "12." and "-" do not.
                        if (this.txtBoxDistance.TextLength == 0 || this.txtBoxDistance.Text.Contains(",") || this.txtBoxDistance.Text.Contains(".")) {
                            e.Handled = true;
                        }
                        else if (this.txtBoxDistance.SelectionStart <= 0 || !Char.IsDigit(this.txtBoxDistance.Text[this.txtBoxDistance.SelectionStart - 1])) {
                            e.Handled = true;
                        }
                        e.KeyChar = GetDecimalDelimiter();
                    }
                    break;
                // (char)8 is backspace, allowed alongside the digits so editing still works.
                case (char)8:
                case '1':
                case '2':
                case '3':
                case '0':
                case '4':
                case '5':
                case '6':
                case '7':
                case '8':
                case '9':
                    break;
                default:
                    e.Handled = true;
                    break;

            }

        }
    }
}
