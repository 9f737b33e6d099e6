namespace beldaTo
{
    /// <summary>
    /// The rights a security group can be given on the system configuration's group page, each
    /// one of the user right bits of EUserRights.
    /// </summary>
    enum ESecurityRights
    {
        ESR_EDIT_PROGRAM = EUserRights.EditPrograms,
        ESR_PLAY_PROGRAM = EUserRights.CommandWindow,
        ESR_SYSTEM_CONFIG = EUserRights.SysConfig,
        ESR_VAR_LIST_EDIT = EUserRights.EditPoints,
        ESR_VAR_SCREEN_EDIT = EUserRights.EditGUIBuilder,
        ESR_FORCE_GUIDE_CONFIG = EUserRights.EditForce,
        ESR_FEEDER_CONTROL = EUserRights.EditPartFeeding,
        ESR_GENERATE_FAULT = EUserRights.DeleteAudit,
        ESR_MANUAL_CONTROL = EUserRights.JogAndTeach,
        ESR_CONTROL = EUserRights.ChangeOutputs,
        ESR_TEACH = EUserRights.TeachPoints,
        ESR_HANDLING = EUserRights.ChangeMemIO,
        ESR_EDIT = EUserRights.ConfigureOptions,
        ESR_PLAY = EUserRights.ViewAudit,
        ESR_FILE = EUserRights.EditProject,
        ESR_ROBOT_CONFIG = EUserRights.EditRobotParameters,
        ESR_EDIT_USER_VAR = EUserRights.EditSecurity,
        ESR_WATCH_VISION_WND = EUserRights.EditVision
    }
}
