/*
 * Numbers twelve options from 1 to 12; no member is zero, so a default EOptions value matches no
 * name.
 */
namespace beldaTo
{
    enum EOptions
    {
        EasyGUI = 12,
        PartFeeding = 11,
        LegacyForceSensing = 9,
        FieldbusMaster = 8,
        OCR = 7,
        GUIBuilder = 6,
        ConveyorTracking = 5,
        PCVision = 3,
        API = 2,
        ECP = 1,
        Security = 4,
        VRT = 10
    }
}
