/*
 * Declares the handler signatures for events raised by two ActiveX tree controls, one listing
 * information resources and one listing modules. Each handler takes the sender plus an event
 * object named after the same event. CViewInfoRes subscribes handlers of the three info-resource
 * types in its InitializeComponent.
 */
namespace AxTWTSHELM
{
    public delegate void __TWTShellInfoResTreeCtrl_LastSelectionChangedEventHandler(object sender, __TWTShellInfoResTreeCtrl_LastSelectionChangedEvent e);
    public delegate void __TWTShellInfoResTreeCtrl_OkEnabledChangedEventHandler(object sender, __TWTShellInfoResTreeCtrl_OkEnabledChangedEvent e);
    public delegate void __TWTShellInfoResTreeCtrl_SetStatusTextEventHandler(object sender, __TWTShellInfoResTreeCtrl_SetStatusTextEvent e);
    public delegate void __TWTShellModulesTreeCtrl_BeforeRescanEventHandler(object sender, __TWTShellModulesTreeCtrl_BeforeRescanEvent e);
    public delegate void __TWTShellModulesTreeCtrl_ScanEventHandler(object sender, __TWTShellModulesTreeCtrl_ScanEvent e);
    /// <summary>
    /// The numbered status-text variants are distinct delegate types, so a handler must take the
    /// event object whose name matches the delegate it is subscribed through.
    /// </summary>
    public delegate void __TWTShellModulesTreeCtrl_SetStatusText2EventHandler(object sender, __TWTShellModulesTreeCtrl_SetStatusText2Event e);
    public delegate void __TWTShellModulesTreeCtrl_SetStatusText3EventHandler(object sender, __TWTShellModulesTreeCtrl_SetStatusText3Event e);
    public delegate void __TWTShellModulesTreeCtrl_SetStatusText4EventHandler(object sender, __TWTShellModulesTreeCtrl_SetStatusText4Event e);
    public delegate void __TWTShellModulesTreeCtrl_SetStatusTextEventHandler(object sender, __TWTShellModulesTreeCtrl_SetStatusTextEvent e);
}
