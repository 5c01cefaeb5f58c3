using System.Runtime.InteropServices;

namespace ReqViewAddin
{
    // This is the GUID that is used in the registry to register this object to the COM subsystem
    [GuidAttribute("C01012C6-B7DE-4361-AC86-F7A0BB1A802A")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMain
    {
        /// <summary>
        /// This is an IUnknown interface, so the member order and signatures fix its COM layout.
        /// Reordering or changing any of them breaks callers bound to this layout.
        /// </summary>
        string EA_Connect(EA.Repository repo);
        void EA_ShowHelp(EA.Repository repo, string Location, string MenuName, string ItemName);
        object EA_GetMenuItems(EA.Repository repo, string Location, string MenuName);
        void EA_GetMenuState(EA.Repository repo, string Location, string MenuName, string ItemName, ref bool IsEnabled, ref bool IsChecked);
        void EA_MenuClick(EA.Repository repo, string Location, string MenuName, string ItemName);
        void EA_OnElementTagEdit(EA.Repository repo, long id, string tagName, ref string tagValue, ref string tagNotes);
        void EA_Disconnect();
    }
}
