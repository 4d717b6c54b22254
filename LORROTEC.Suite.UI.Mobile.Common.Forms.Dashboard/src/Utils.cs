/*
 * Places a view on a 12-column grid, turning a percentage width into a column span and wrapping to
 * a new row on overflow.
 */
using System;
using Xamarin.Forms;
namespace LORROTEC.Suite.UI.Mobile.Common.Forms.Dashboard
{
    /// <summary>
    /// Control By Grid Col Span
    /// </summary>
    public static class Utils
    {
        public static View ToViewColumnRow(this View control, int width, int previousControlColumn, int previousControlColumnSpan, int previousControlRow, out int controlColumn, out int controlColumnSpan, out int controlRow)
        {   
            controlColumnSpan = GetGridColumnSpan(width);
            // Example: previous column 6, span 6, width 50 gives span 6; 6+6+6=18 exceeds 12, so
            // column 0.
            controlColumn = (previousControlColumn + previousControlColumnSpan + controlColumnSpan) > 12 ? 0 : (previousControlColumn + previousControlColumnSpan);
            // Column 0 always advances the row, even for a first control.
            controlRow = controlColumn == 0 ? previousControlRow + 1 : previousControlRow;
            
            control.Margin = new Thickness(10);
            Grid.SetColumn(control, controlColumn);
            Grid.SetColumnSpan(control, controlColumnSpan);
            Grid.SetRow(control, controlRow);

            return control;
        }

        private static int GetGridColumnSpan(double width)
        {
            
            // Convert.ToInt32 rounds halves to even: width 37.5 gives 4.5, then 4.
            return Convert.ToInt32((12D * (width / 100D)));
        }
    }
}
