// Stand-in for Janus.Windows.GridEX.EditControls.NumericEditBox (and GridEX.TriState): only the members the client uses.
using System;
using System.Globalization;
using System.Windows.Forms;

namespace Janus.Windows.GridEX
{
	/// <summary>A three-state flag of the GridEX controls.</summary>
	public enum TriState { Empty, True, False }
}


namespace Janus.Windows.GridEX.EditControls
{
	/// <summary>
	/// A text box for a number: typing is limited to what a number needs, and <see cref="Value"/> reads and writes
	/// the text as a decimal.
	/// </summary>
	public class NumericEditBox : TextBox
	{
		/// <summary>Creates the box, right-aligned like a number.</summary>
		public NumericEditBox()
		{
			this.TextAlign = HorizontalAlignment.Right;
		}

		#region Overrides
		/// <summary>Lets through digits, a sign, the decimal separator (with decimals) and parentheses (when allowed).</summary>
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			string separator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
			bool allowed = char.IsDigit(e.KeyChar) || char.IsControl(e.KeyChar) || (e.KeyChar == '-')
						   || ((this.DecimalDigits > 0) && (separator.IndexOf(e.KeyChar) >= 0))
						   || ((this.AllowParentheses == TriState.True) && ((e.KeyChar == '(') || (e.KeyChar == ')')));
			e.Handled = !allowed;
			base.OnKeyPress(e);
		}
		#endregion

		#region Properties
		/// <summary>Gets or sets the value as a decimal; text that is no number reads as 0.</summary>
		public object Value
		{
			get
			{
				NumberStyles styles = NumberStyles.Number | ((this.AllowParentheses == TriState.True) ? NumberStyles.AllowParentheses : NumberStyles.None);
				decimal value;
				return decimal.TryParse(this.Text, styles, CultureInfo.CurrentCulture, out value) ? value : 0m;
			}
			set
			{
				this.Text = (value == null) ? string.Empty : Convert.ToDecimal(value).ToString("F" + this.DecimalDigits, CultureInfo.CurrentCulture);
			}
		}

		/// <summary>Gets or sets whether a negative number may be written in parentheses.</summary>
		public TriState AllowParentheses { get; set; }
		/// <summary>Gets or sets the number of decimals shown.</summary>
		public int DecimalDigits { get; set; }
		#endregion
	}
}
