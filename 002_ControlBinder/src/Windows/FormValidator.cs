using System;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace ControlBinder.Windows
{
    /// <summary>
    /// Validation and keystroke filters for data entry forms.
    /// </summary>
    public static class FormValidator
    {
        /// <summary>
        /// This function is to validate Rad group box. pass Group box object and tag the inner control as R for required field.
        /// </summary>
        public static int IsValidGroup(RadGroupBox gbCheck)
        {
            // Returns 1 when every required control is filled. Returns 0 at the first empty one,
            // after showing a message and moving focus there.
            int flag = 1;
            foreach (Control c in gbCheck.Controls)
            {
                if (c is RadComboBox)
                {
                    // Names shorter than three characters make Substring throw.
                    if (c.Name.Substring(0, 3) == "cmb")
                    {
                        // This compares object references, so it only matches when Tag holds the
                        // interned literal "R", such as a value set in the designer or in code.
                        if (c.Tag == "R")
                        {
                            // Text starting with "Select" counts as empty, which matches the
                            // prompt rows the combo binders insert at the top, such as "Select
                            // City".
                            if (c.Text == "" || (c.Text.Length >= 6 && c.Text.Substring(0, 6) == "Select"))
                            {
                                // The message uses the control name with its three-letter prefix
                                // removed, so "cmbCity" becomes "Please Select City".
                                MessageBox.Show("Please Select " + c.Name.Substring(3));
                                c.Focus();
                                flag = 0;
                                return flag;
                            }
                        }

                    }
                }
                // Only direct children are checked, and only standard TextBox controls. Controls
                // inside nested panels are skipped.
                if (c is TextBox)
                {
                    if (c.Name.Substring(0, 3) == "txt")
                    {
                        if (c.Tag == "R")
                        {
                            // Whitespace alone counts as filled.
                            if (c.Text == "")
                            {
                                MessageBox.Show("Please Enter value for " + c.Name.Substring(3));
                                c.Focus();
                                flag = 0;
                                return flag;
                            }
                        }

                    }
                }
            }
            return flag;
        }

        /// <summary>
        /// This function is to validate group box. pass Group box object and tag the inner control as R for required field.
        /// </summary>
        public static int IsValidGroupWindows(GroupBox gbCheck)
        {
            int flag = 1;
            foreach (Control c in gbCheck.Controls)
            {
                // The Windows GroupBox variant still checks RadComboBox children, using the same
                // rules as above.
                if (c is RadComboBox)
                {
                    if (c.Name.Substring(0, 3) == "cmb")
                    {
                        if (c.Tag == "R")
                        {
                            if (c.Text == "" || (c.Text.Length >= 6 && c.Text.Substring(0, 6) == "Select"))
                            {
                                MessageBox.Show("Please Select " + c.Name.Substring(3));
                                c.Focus();
                                flag = 0;
                                return flag;
                            }
                        }

                    }
                }
                if (c is TextBox)
                {
                    if (c.Name.Substring(0, 3) == "txt")
                    {
                        if (c.Tag == "R")
                        {
                            if (c.Text == "")
                            {
                                MessageBox.Show("Please Enter value for " + c.Name.Substring(3));
                                c.Focus();
                                flag = 0;
                                return flag;
                            }
                        }

                    }
                }
            }
            return flag;
        }

        /// <summary>
        /// This function is to restrict user to enter only numbers in textbox
        /// </summary>
        public static void AllowNumeric(KeyPressEventArgs e)
        {
            // Lets through the digits 0 to 9, backspace (8) and '.'. Several dots can be typed, so
            // IsDecimal is still needed on the whole text.
            if ((e.KeyChar >= 48 && e.KeyChar <= 57) || e.KeyChar == 8 || e.KeyChar == '.')
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// This function is to restrict user to enter only characters in textbox
        /// </summary>
        public static void AllowCharacters(KeyPressEventArgs e)
        {
            // Lets through the letters A to Z and a to z, space (32) and backspace (8). All other
            // keys are blocked.
            if ((e.KeyChar >= 65 && e.KeyChar <= 90) || (e.KeyChar >= 97 && e.KeyChar <= 122) || e.KeyChar == 32 || e.KeyChar == 8)
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// It will return true if the value given is decimal. otherwise false
        /// </summary>
        public static bool IsDecimal(string value)
        {
            decimal test = 0;
            // Parsing uses the current culture, so the decimal separator and group separators
            // depend on the machine settings.
            if (decimal.TryParse(value, out test))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// It will return true if the value given is number. otherwise false
        /// </summary>
        public static bool IsNumber(string value)
        {
            Int32 test = 0;
            // Accepts a sign and values within the Int32 range, so "2147483648" returns false.
            if (Int32.TryParse(value, out test))
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
