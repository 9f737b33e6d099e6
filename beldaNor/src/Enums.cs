using System;

namespace beldaNor
{
    /// <summary>
    /// The numbering starts at 1, so 0 is not a valid connection type.
    /// </summary>
    public enum ECtrlrConnectType
    {
        USB = 1,            // Controller is connect with USB
        Ethernet = 2,       // Controller is connect with Ethernet cable
        Virtual = 3,        // Controller is virtual
    };

    //*************************************************
    public enum EGUIMode
    {
        Standard = 0,   // Standard mode with full featurea
        EZ = 1,         // EZ Mode with less specific function
    };
    /// <summary>
    /// Specific Robot family
    /// </summary>
    public enum SolneLinFamily
    {
        None = 0,
        Joint = 1,      // Horizontal Articulated,
        Cartesian = 2,  // Cartesian 
        Scara = 3,      // SCARA
        Cylindrical = 4,// Cylindrical
        SixAxis = 5,    // 6-Axis articulated 
    };

    /// <summary>
    /// Supported robot type 
    /// </summary>
    public enum SolneLinType
    {
        None = 0,
        Joint = 1,
        Cartesian = 2,
        Scara = 3,
        Cylindrical = 4,
        SixAxis = 5,
        RS = 6,
        N = 7,
        SevenAxis = 8,
    };

    /// <summary>
    /// Supported robot sub-type
    /// </summary>
    public enum SolneLinSubType
    {
        None = 0,
        C4,
        C4R,
        C8,
        C8R,
        C8W,
        N2,
        N2R,
        N6
    };

    /// <summary>
    /// The mounting types available
    /// </summary>
    public enum SolneLinMountType
    {
        Standard = 0,
        Reverse = 1,
        Wall = 2,
    };

    /// <summary>
    /// Property Grid editing style for specific variable type
    /// </summary>
    public enum EPropEditStyle
    {
        AlphaNumeric = 0,      // Use character
        PosInteger = 1,        // Use only positive integer
        PosNegInteger = 2,     // Use both positive and negative integer
        PosFloat = 3,          // Use only positive float
        PosNegFloat = 4,       // Use both positive and negative float ( Real )
    };

    /// <summary>
    /// Property Grid variable driven ui type
    /// </summary>
    public enum EPropValueStyle
    {
        ReadOnly = 0,               // Read only 
        /// <summary>
        /// When a width is specified, Edit is shown as a NumericUpDown control.
        /// </summary>
        Edit = 1,                   // Use edit box. If width is specified, the property grid will try to create 
                                    // NumericlUpDown control. This would work well for long, integer, and double type variable.
        DropDown = 2,               // Use ComboBox Select the drop down list if types are available
        EllipsesButton = 3,          // Use Ellipses Button Dialog box will be opened.

        NumericUpDown = 4,
        EllipsesWithEdit = 5         // Use Ellipses with editable field. Newly implemented for strig type for Modbus

    };

    /// <summary>
    /// The variable data type
    /// </summary>
    public enum EDataType
    {
        UShort = 65483,
        UByte = 65482,
        String = 65414,
        Real = 65411,
        Long = 65474,
        Integer = 65410,
        Short = 65473,
        UInt64 = 65487,
        Int64 = 65486,
        UInt32 = 65485,
        Int32 = 65484,
        Double = 65412,
        Byte = 65409,
        Boolean = 65471
    };

    public enum EPropRelation
    {
        None = 0,       // Not a child or Parent
        Parent = 1,     // Parent property with child properties
        Child = 2       // Child property which has parent property
    };

    public enum EBreakpointType 
    {
        Program = 1,
        ForceGuide = 2
    };

    ////////////////////////////////////////////////////
    // Values of GUIB SPEL Windows
    // Values are negative
    public enum EGUIBSpelWins
    {
        IOMonitor = -1,
        TaskManager = -2,
        ForceMonitor = -3,
        Simulator = -4
    };

    //////////////////////////////////////////////////////
    public enum EStartMode
    {
        Program = 0,     // Start by pressing Program panel Run button 
        Auto = 1,           // Start by automatically
        API = 2,        // Start by API
    };

    //////////////////////////////////////////////////////
    // Errors of the link to a network camera
    public enum EECErrorCode
    {
        ecTransportError = 7519,          // The connection failed or a reply never came
        ecConnectionTimeout = 7520,       // No connection could be made in time
        ecBadCmdResult = 7530,            // The reply to a command could not be read
        ecStandardCommandFailed = 7531,   // A standard command reported failure
    };

}
