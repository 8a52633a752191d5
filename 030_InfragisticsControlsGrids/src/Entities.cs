using System;

namespace Infragistics.Controls.Grids
{
    /// <summary>
    /// Flags so anchors can be combined; values map one-to-one to Windows Forms AnchorStyles.
    /// </summary>
    [Flags]
    enum AnchorStyle
    {
        None = 0,
        Top = 1,
        Bottom = 2,
        Left = 4,
        Right = 8
    }

    enum AxisGroupType
    {
        PrimaryX,
        PrimaryY,
        SecondaryX,
        SecondaryY
    }

    enum DockingStyle
    {
        None = 0,
        Top,
        Bottom,
        Left,
        Right,
        Fill
    }

    enum HAlign
    {
        Left,
        Center,
        Right,
        Stretch
    }

    /// <summary>
    /// Auto sizes to content, Pixel is absolute, Star shares the rest by weight.
    /// </summary>
    enum RowColUnitType
    {
        Auto,
        Pixel,
        Star // This can be greater than one, for example a value of 3 = take up 3/5 of remaining area.
    }

    enum VAlign
    {
        Top,
        Center,
        Bottom,
        Stretch
    }
}
