// Stands in for the PropGrid70 type library of the ActiveX property grid: the value and edit
// styles of a row. The values follow the order of beldaNor's EPropValueStyle/EPropEditStyle,
// which the callers pass through to the grid.
namespace PropGrid70
{
    public enum pgValueStyle
    {
        pgVSTextOnly = 0,           // read only text
        pgValueText = 1,            // edit box
        pgTextBox = 1,
        pgValueList = 2,            // drop-down list of choices
        pgValueButton = 3,          // ellipsis button
        pgValueNumeric = 4,         // edit box for numbers
        pgValueButtonText = 5,      // edit box with ellipsis button
        pgValueStylePassword = 6,   // edit box showing '*'
        pgValueStyleLocked = 7,     // shown, but can not be changed
    }

    public enum pgEditStyle
    {
        pgEditText = 0,             // any character
        pgEditPosInteger = 1,
        pgEditInteger = 2,
        pgEditPosFloat = 3,
        pgEditFloat = 4,
    }
}
