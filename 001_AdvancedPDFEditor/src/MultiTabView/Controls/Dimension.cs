/*
 * Holds a height and a width with their limits; maximums start at positive infinity and minimums
 * at zero.
 */
using System.Windows;
using System.Windows.Controls;

namespace MultiTabView.Controls
{
    class Dimension
    {
        public double Height;
        public double MaxHeight = double.PositiveInfinity;
        public double MinHeight;
        public double Width;
        public double MaxWidth = double.PositiveInfinity;
        public double MinWidth;
    }
}
