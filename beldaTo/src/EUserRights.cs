/*
 * Gives each user right its own single bit, so rights combine with bitwise OR and are tested with
 * AND.
 */
namespace beldaTo
{
    enum EUserRights
    {
        EditProject = 0x00000400,
        CommandWindow = 0x00000040,
        None = 0x00000000,
        /// <summary>
        /// All is -1, which sets every bit of the int, so it passes any single-right test; None
        /// passes no test.
        /// </summary>
        All = -1,
        TeachForce = 0x00040000,
        EditPartFeeding = 0x00020000,
        EditForce = 0x00010000,
        EditGUIBuilder = 0x00008000,
        ChangeMemIO = 0x00004000,
        ChangeOutputs = 0x00002000,
        TeachPoints = 0x00001000,
        DeleteAudit = 0x00000800,
        ViewAudit = 0x00000200,
        ConfigureOptions = 0x00000100,
        EditRobotParameters = 0x00000080,
        JogAndTeach = 0x00000020,
        EditVision = 0x00000010,
        EditPoints = 0x00000008,
        EditPrograms = 0x00000004,
        SysConfig = 0x00000002,
        EditSecurity = 0x00000001
    }
}
